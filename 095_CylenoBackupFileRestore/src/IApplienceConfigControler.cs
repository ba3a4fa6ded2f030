/*
 * Declares what a controller of appliance settings exposes: source storage, host, resource pool,
 * FTP startup and network settings (static IP, mask, gateway, VLAN), all tied to an FLR type.
 */
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.FileRestore
{
   public interface IApplienceConfigControler
   {
      CStorage SourceStorage { get; }

      CDBHost ApplianceHost { get; set; }

      bool UseNovell { get;set; }

      IWindowsVersion RecommendedGenerationForHvOib { get; set; }

      INetInfo ApplianceNetworkInfo { get; set; }

      string ApplianceResourcePoolRef { get; set; }

      int ProductionNetworkVlanId { get; }

      bool UseStaticIp { get; set; }

      string StaticIp { get; set; }

      string SubnetworkMask { get; set; }

      string DefaultGateway { get; set; }

      bool StartFtp { get; set; }

      /// <summary>
      /// Implementations fill the properties for the given FLR type; FlrType reports the current
      /// one.
      /// </summary>
      void LoadApplianceSettings(ELinuxFlrType type);

      ELinuxFlrType FlrType { get; }

      void SaveSettings();

      string GetResourcePoolName { get; }

      EPlatform AppliencePlatform { get; }

      /// <summary>
      /// ResetOptions switches type, while SaveSettings persists the current values.
      /// </summary>
      void ResetOptions(ELinuxFlrType newType);

      void RepareOptions();

      bool IsAnyPlatform { get; }
   }
}
