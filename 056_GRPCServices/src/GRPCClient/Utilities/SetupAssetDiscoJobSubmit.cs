/*
 * Translates between the service's model objects and the protobuf messages for an asset discovery
 * job submission. The request path runs top-down: the job maps its scalar fields, then each asset,
 * whose CIM data and extra details map through their own helpers, and the CIM data in turn maps
 * its records. Each helper turns a null or empty list into an empty collection, and null strings
 * become empty strings except where a NullableString keeps the null explicit. The response path
 * maps the reply back into a model, including its resend lists and a converted error code.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using GRPCServices.Models;
using Dravovik.Queue.V1;
using System.Collections.Generic;
using System.Linq;
using AssetDiscoJobSubmitWithIDRequest = Dravovik.Queue.V1.AssetDiscoJobSubmitWithIDRequest;
using AssetDiscoJobSubmitWithIDResponse = Dravovik.Queue.V1.AssetDiscoJobSubmitWithIDResponse;
using AssetData = Dravovik.Queue.V1.AssetData;
using CimData = Dravovik.Queue.V1.CimData;
using CimRecord = Dravovik.Queue.V1.CimRecord;
using AssetResendList = Dravovik.Queue.V1.AssetResendList;

namespace GRPCClient.Utilities
{
    /// <summary>
    /// Helper Class that populates  Protobuf Messages for Asset Discovery using the WCF Service Models
    /// </summary>
    public class SetupAssetDiscoJobSubmit : ISetupAssetDiscoJobSubmit
    {
        /// <summary>
        /// Generates the gRPC asset disco job submit with identifier request.
        /// </summary>
        /// <param name="assetDiscoJobSubmitWithIDRequest">The asset disco job submit with identifier request.</param>
        /// <returns></returns>
        public AssetDiscoJobSubmitWithIDRequest GenerateGRPCAssetDiscoJobSubmitWithIDRequest(GRPCServices.Models.AssetDiscoJobSubmitWithIDRequest assetDiscoJobSubmitWithIDRequest)
        {
            // A null request maps to null rather than to an empty message.
            if (assetDiscoJobSubmitWithIDRequest == null)
            {
                return null;
            }

            // Null model strings are coalesced to "" because Google.Protobuf string setters throw
            // on null; RequestID is always sent empty.
            AssetDiscoJobSubmitWithIDRequest grpcAssetDiscoJobSubmitWithIDRequest = new AssetDiscoJobSubmitWithIDRequest()
            {
                RequestID = "",
                ApplianceId = assetDiscoJobSubmitWithIDRequest.ApplianceId,
                ErrorMessage = assetDiscoJobSubmitWithIDRequest.ErrorMessage ?? "",
                JobComplete = assetDiscoJobSubmitWithIDRequest.JobComplete,
                JobID = assetDiscoJobSubmitWithIDRequest.JobId
            };

            // Repeated fields on a generated protobuf message are get-only, so the converted
            // assets are appended with AddRange rather than assigned.
            grpcAssetDiscoJobSubmitWithIDRequest.AssetData.AddRange(GenerateGRPCAssetData(assetDiscoJobSubmitWithIDRequest.AssetData));

            return grpcAssetDiscoJobSubmitWithIDRequest;
        }

        /// <summary>
        /// Generates the gRPC asset data.
        /// </summary>
        /// <param name="assetDatas">The asset datas.</param>
        /// <returns></returns>
        private RepeatedField<AssetData> GenerateGRPCAssetData(List<GRPCServices.Models.AssetData> assetDatas)
        {
            RepeatedField<AssetData> grpcAssetDatas = new RepeatedField<AssetData>();
            // Returning an empty collection instead of null lets every caller pass the result
            // straight to AddRange.
            if(assetDatas == null || !assetDatas.Any())
            {
                return grpcAssetDatas;
            }

            foreach (var assetData in assetDatas)
            {
                AssetData grpcAssetData = new AssetData()
                {
                    Fqdn = assetData.fqdn ?? "",
                    Name = assetData.Name ?? "",
                    PrimaryIP = assetData.PrimaryIP ?? ""
                };

                grpcAssetData.CimData.AddRange(GenerateGRPCCimData(assetData.CimData));
                grpcAssetData.ExtraDetails.AddRange(GenerateGRPCKeyValuePair(assetData.ExtraDetails));

                grpcAssetDatas.Add(grpcAssetData);
            }

            return grpcAssetDatas;
        }


        /// <summary>
        /// Generates the grpc key value pair.
        /// </summary>
        /// <param name="keyValuePairs">The key value pairs.</param>
        /// <returns></returns>
        private RepeatedField<Dravovik.Queue.V1.KeyValuePair> GenerateGRPCKeyValuePair(List<GRPCServices.Models.KeyValuePair> keyValuePairs)
        {
            RepeatedField<Dravovik.Queue.V1.KeyValuePair> grpcKeyValuePairs = new RepeatedField<Dravovik.Queue.V1.KeyValuePair>();
            if (keyValuePairs == null || !keyValuePairs.Any())
            {
                return grpcKeyValuePairs;
            }

            foreach(var kvp in keyValuePairs)
            {
                // Null keys become "", but values keep their nullness through NullableString.
                var grpcKVP = new Dravovik.Queue.V1.KeyValuePair()
                {
                    Key = kvp.Key ?? ""
                };
                NullableString nullableString = new NullableString();
                // Example: Key "os" with Value null becomes Key "os" with the Null marker set,
                // while a Value of "" is sent as an empty string, so the two cases are sent
                // differently.
                if (kvp.Value == null)
                {
                    nullableString.Null = NullValue.NullValue;
                }
                else
                {
                    nullableString.Value = kvp.Value;
                }
                grpcKVP.Value = nullableString;
                grpcKeyValuePairs.Add(grpcKVP);
            }

            return grpcKeyValuePairs;
        }

        /// <summary>
        /// Generates the grpc cim data.
        /// </summary>
        /// <param name="cimDatas">The cim datas.</param>
        /// <returns></returns>
        private RepeatedField<CimData> GenerateGRPCCimData(List<GRPCServices.Models.CimData> cimDatas)
        {
            RepeatedField<CimData> grpcCimDatas = new RepeatedField<CimData>();
            if (cimDatas == null || !cimDatas.Any())
            {
                return grpcCimDatas;
            }

            foreach(var cimData in cimDatas)
            {
                var grpcCimData = new CimData()
                {
                    CimTableName = cimData.CimTableName ?? "",
                    ContentHash = cimData.ContentHash ?? "",
                    Delta = cimData.Delta,
                    LastContentHash = cimData.LastContentHash ?? ""
                };

                // Null field names and deleted IDs are sent as "" instead of being skipped, so
                // each list keeps its length and order.
                foreach (string fieldName in cimData.CimFieldNames)
                {
                    string s = fieldName;
                    grpcCimData.CimFieldNames.Add(s ?? "");
                }

                foreach (string recordID in cimData.DeletedRecordIDs)
                {
                    string d = recordID;
                    grpcCimData.DeletedRecordIDs.Add(d ?? "");
                }

                grpcCimData.CimRecords.AddRange(GenerateGRPCCimRecords(cimData.CimRecords));
                grpcCimDatas.Add(grpcCimData);
            }

            return grpcCimDatas;
        }

        /// <summary>
        /// Generates the grpc cim records.
        /// </summary>
        /// <param name="cimRecords">The cim records.</param>
        /// <returns></returns>
        private RepeatedField<CimRecord> GenerateGRPCCimRecords(List<GRPCServices.Models.CimRecord> cimRecords)
        {
            RepeatedField<CimRecord> grpcCimRecords = new RepeatedField<CimRecord>();
            if (cimRecords == null || !cimRecords.Any())
            {
                return grpcCimRecords;
            }

            foreach (var cimRecord in cimRecords)
            {
                var grpcCimRecord = new CimRecord()
                {
                    ContentHash = cimRecord.ContentHash ?? "",
                    RecordID = cimRecord.RecordID ?? ""
                };

                // Each value becomes a NullableString in the same order, so a null field is sent
                // as the Null marker instead of turning into "" as RecordID and ContentHash do.
                foreach (string cimStringValue in cimRecord.CimValueFields)
                {
                    NullableString nullableString = new NullableString();
                    if (cimStringValue == null )
                    {
                        nullableString.Null = NullValue.NullValue;
                    }
                    else
                    {
                        nullableString.Value = cimStringValue;
                    }
                    grpcCimRecord.CimValueFields.Add(nullableString);
                }
                grpcCimRecords.Add(grpcCimRecord);
            }

            return grpcCimRecords;
        }


        /// <summary>
        /// Generates the asset disco job submit with identifier response.
        /// </summary>
        /// <param name="grpcAssetDiscoJobSubmitWithIDResponse">The grpc asset disco job submit with identifier response.</param>
        /// <returns></returns>
        public GRPCServices.Models.AssetDiscoJobSubmitWithIDResponse GenerateAssetDiscoJobSubmitWithIDResponse(AssetDiscoJobSubmitWithIDResponse grpcAssetDiscoJobSubmitWithIDResponse)
        {
            // Unlike the request mapper, a null response yields an empty model instead of null, so
            // callers always get an object.
            if (grpcAssetDiscoJobSubmitWithIDResponse == null)
            {
                return new GRPCServices.Models.AssetDiscoJobSubmitWithIDResponse();
            }

            GRPCServices.Models.AssetDiscoJobSubmitWithIDResponse assetDiscoJobSubmitWithIDResponse = new GRPCServices.Models.AssetDiscoJobSubmitWithIDResponse()
            {
                InvalidJob = grpcAssetDiscoJobSubmitWithIDResponse.InvalidJob,
                RequestID = grpcAssetDiscoJobSubmitWithIDResponse.RequestID,
                ErrorCode = MapErrorCodes.ConvertConnectionErrorCode(grpcAssetDiscoJobSubmitWithIDResponse.Error)
            };

            // The converted lists are appended to the list the new model already holds.
            assetDiscoJobSubmitWithIDResponse.AssetResendList.AddRange(GenerateAssetResendList(grpcAssetDiscoJobSubmitWithIDResponse.AssetResendList));

            return assetDiscoJobSubmitWithIDResponse;
        }

        /// <summary>
        /// Generates the asset resend list.
        /// </summary>
        /// <param name="grpcAssetResendLists">The grpc asset resend lists.</param>
        /// <returns></returns>
        private List<GRPCServices.Models.AssetResendList> GenerateAssetResendList(RepeatedField<AssetResendList> grpcAssetResendLists)
        {
            List<GRPCServices.Models.AssetResendList> assetResendLists = new List<GRPCServices.Models.AssetResendList>();
            // Null or empty input yields an empty list.
            if(grpcAssetResendLists == null || !grpcAssetResendLists.Any())
            {
                return assetResendLists;
            }

            foreach (var grpcResendList in grpcAssetResendLists)
            {
                GRPCServices.Models.AssetResendList resendList = new GRPCServices.Models.AssetResendList()
                {
                    PrimaryIP = grpcResendList.PrimaryIP
                };
                // The CIM entries to resend are copied one by one into the model's own list.
                foreach(var resend in grpcResendList.ResendCimList)
                {
                    resendList.ResendCimList.Add(resend);
                }
                assetResendLists.Add(resendList);
            }

            return assetResendLists;
        }

    }
}
