using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using GRPCServices.Models;
using TConfig = Dravovik.Queue.V1.TConfig;

namespace GRPCClient.Utilities
{
    /// <summary>
    /// Helper Class that populates Protobuf Messages for the appliance configuration using the WCF Service Models
    /// </summary>
    public class SetupApplianceConfig : ISetupApplianceConfig
    {
        public Dravovik.Queue.V1.GetApplianceConfigRequest GenerateGRPCApplianceGetConfigRequest(ApplianceGetConfigRequest applianceGetConfigRequest)
        {
            if (applianceGetConfigRequest == null)
            {
                return null;
            }

            var grpcApplianceGetConfigRequest = new Dravovik.Queue.V1.GetApplianceConfigRequest()
            {
                ApplianceId = applianceGetConfigRequest.ApplianceId
            };

            if (applianceGetConfigRequest.ConfigTypes != null)
            {
                grpcApplianceGetConfigRequest.ConfigTypes.AddRange(applianceGetConfigRequest.ConfigTypes.Select(configType => configType ?? ""));
            }
            grpcApplianceGetConfigRequest.InputParameters.AddRange(GenerateGRPCConfigs(applianceGetConfigRequest.InputParameters));

            return grpcApplianceGetConfigRequest;
        }

        public ApplianceGetConfigResponse GenerateModelApplianceGetConfigResponse(Dravovik.Queue.V1.GetApplianceConfigResponse grpcApplianceGetConfigResponse)
        {
            if (grpcApplianceGetConfigResponse == null)
            {
                return new ApplianceGetConfigResponse();
            }

            var applianceGetConfigResponse = new ApplianceGetConfigResponse()
            {
                RequestID = grpcApplianceGetConfigResponse.RequestID
            };
            applianceGetConfigResponse.Configs.AddRange(GenerateModelConfigs(grpcApplianceGetConfigResponse.Configs));

            return applianceGetConfigResponse;
        }

        public Dravovik.Queue.V1.CheckApplianceConfigRequest GenerateGRPCApplianceCheckConfigRequest(ApplianceCheckConfigRequest applianceCheckConfigRequest)
        {
            if (applianceCheckConfigRequest == null)
            {
                return null;
            }

            return new Dravovik.Queue.V1.CheckApplianceConfigRequest()
            {
                ApplianceId = applianceCheckConfigRequest.ApplianceId,
                SessionId = applianceCheckConfigRequest.SessionId
            };
        }

        public ApplianceCheckConfigResponse GenerateModelApplianceCheckConfigResponse(Dravovik.Queue.V1.CheckApplianceConfigResponse grpcApplianceCheckConfigResponse)
        {
            if (grpcApplianceCheckConfigResponse == null)
            {
                return new ApplianceCheckConfigResponse();
            }

            var applianceCheckConfigResponse = new ApplianceCheckConfigResponse()
            {
                RequestID = grpcApplianceCheckConfigResponse.RequestID
            };

            foreach (var grpcCheckConfig in grpcApplianceCheckConfigResponse.CheckConfigs)
            {
                var checkConfig = new CheckConfig()
                {
                    ConfigTypes = grpcCheckConfig.ConfigTypes,
                    Signature = grpcCheckConfig.Signature
                };
                checkConfig.ComplexValues.AddRange(GenerateModelConfigs(grpcCheckConfig.ComplexValues));
                applianceCheckConfigResponse.CheckConfigs.Add(checkConfig);
            }

            return applianceCheckConfigResponse;
        }

        /// <summary>
        /// Null strings become "" because protobuf string fields cannot hold null.
        /// </summary>
        private RepeatedField<TConfig> GenerateGRPCConfigs(List<GRPCServices.Models.TConfig> configs)
        {
            var grpcConfigs = new RepeatedField<TConfig>();
            if (configs == null)
            {
                return grpcConfigs;
            }

            foreach (var config in configs)
            {
                var grpcConfig = new TConfig()
                {
                    AgentType = config.AgentType ?? "",
                    ItemType = config.ItemType ?? "",
                    Key1 = config.Key1 ?? "",
                    Key2 = config.Key2 ?? "",
                    ValueType = config.ValueType ?? ""
                };
                if (config.Values != null)
                {
                    grpcConfig.Values.AddRange(config.Values.Select(value => value ?? ""));
                }
                grpcConfigs.Add(grpcConfig);
            }

            return grpcConfigs;
        }

        private List<GRPCServices.Models.TConfig> GenerateModelConfigs(RepeatedField<TConfig> grpcConfigs)
        {
            return grpcConfigs.Select(grpcConfig => new GRPCServices.Models.TConfig()
            {
                AgentType = grpcConfig.AgentType,
                ItemType = grpcConfig.ItemType,
                Key1 = grpcConfig.Key1,
                Key2 = grpcConfig.Key2,
                Values = grpcConfig.Values.ToList(),
                ValueType = grpcConfig.ValueType
            }).ToList();
        }
    }
}
