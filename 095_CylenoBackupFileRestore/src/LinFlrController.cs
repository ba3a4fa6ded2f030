/*
 * Adapts an ExplorerController for Linux file-level restore, passing most wizard state straight
 * through to it while holding the helper-appliance options itself. Appliance options are loaded
 * per ELinuxFlrType for the source storage of the selected restore point. A serialized snapshot of
 * the options lets ResetOptions swap in empty options and RepareOptions bring the earlier ones
 * back. ComposeFlrSpec assembles the final spec from those options, the selected restore point,
 * the credentials and the session uid and lease stored by SetRestoreSessionUid.
 */
using System;
using System.Collections.Generic;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Infrastructure;
using Cyleno.Backup.Core.InfrastructureTree;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Explorer;

using ELinuxFlrType = Cyleno.Backup.Model.ELinuxFlrType;

namespace Cyleno.Backup.FileRestore

{
    public class LinFlrController : IVEController, IHpSourceController, IApplienceConfigControler
    {
        private readonly ExplorerController _controller;
        private readonly CViHierarchyHelper helper = new CViHierarchyHelper(LinuxFlrHelper.ViHierarchyCache);
        /// <summary>
        /// Serialized copy of the options, written by LoadApplianceSettings and ResetOptions and
        /// read back by RepareOptions.
        /// </summary>
        private string _cachedFlrOptions;
        /// <summary>
        /// The appliance properties below read and write straight through this object; only
        /// AppliencePlatform checks it for null first.
        /// </summary>
        private ILinuxFlrOptions _flrOptions;
        private CRestoreSessionUid _restoreSessionUid;
        private Guid _leaseId;
        /// <summary>
        /// Built on the first GetVms call and then returned as is; nothing in this class clears it.
        /// </summary>
        private List<CBackup> _cached;
        private CStorage _sourceStorage;
        private IWindowsVersion _recommendedHvGeneration = SWindowsVersion.WindowsServer2008_R2;

        internal LinFlrController(ExplorerController explorerController)
        {
            _controller = explorerController;
            TryInitNutanixFlrOptions();
        }
        
        private void TryInitNutanixFlrOptions()
        {
            // Both conditions must hold; otherwise the current options are left as they are. The
            // property is read here, so the setter must update the controller before calling this.
            if (_controller.IsExternalInfrastructureSnapshot && SelectedVm != null)
                _flrOptions = CLinuxFlrSettingsHelper.GetEmptyNutanixOptions(_controller.SelectedVm.Backup);
        }

    #region IVEController

        public CPlatformFlags Platform => _controller.Platform;

        public CDbBackupJobInfo.ETargetTypeFlags TargetTypeFlags => _controller.TargetTypeFlags;

        /// <summary>
        /// The includeAll argument is not used: the list is always built from
        /// _controller.GetVms(true) and reused on later calls, whatever is passed.
        /// </summary>
        public List<CBackup> GetVms(bool includeAll)
        {
            if (_cached == null)
            {
                _cached = new List<CBackup>();
                
                List<CBackup> backups = _controller.GetVms(true);
                foreach (CBackup backup in backups)
                {
                    // Cloud-upgraded endpoint backups of the EEndpointWindows platform are dropped
                    // before the plugin check.
                    if (backup.IsCloudUpgradedBackup && backup.JobType == EDbJobType.EndpointBackup
                            && backup.BackupPlatform.Platform == EPlatform.EEndpointWindows)
                    {
                        continue;
                    }
                    
                    // Plugin backups are never added to the list.
                    if (!backup.IsPluginBackup)
                        _cached.Add(backup);
                }
            }
            return _cached;
        }

        public CObjectOibs SelectedVm
        {
            get => _controller.SelectedVm;
            set
            {
                // The controller is updated first so that TryInitNutanixFlrOptions sees the new
                // selection.
                _controller.SelectedVm = value;
                TryInitNutanixFlrOptions();
            }
        }

        public bool IsSanSnapshot => _controller.IsSanSnapshot;

        public bool IsExternalInfrastructureSnapshot => _controller.IsExternalInfrastructureSnapshot;

        public List<COib> RestorePoints => _controller.RestorePoints;

        public COib SelectedRestorePoint
        {
            get => _controller.SelectedRestorePoint;
            set
            {
                _controller.SelectedRestorePoint = value;
                // Storage is looked up only for a non-null restore point that is not a SAN
                // snapshot; otherwise it is null. LoadApplianceSettings reads it, so set the
                // restore point before loading settings.
                _sourceStorage = value != null && !value.IsSanSnapshot()
                    ? CStorage.Find(value.StorageId)
                    : null;
            }
        }

        public Type CacheType => typeof(FileUiExplorerCache);

        public bool RefreshNeeded
        {
            get => _controller.RefreshNeeded;
            set => _controller.RefreshNeeded = value;
        }

        public string VmName => _controller.VmName;

        public bool Validate(out string error)
        {
            return _controller.Validate(out error);

        }

        public void SaveOptions()
        {
            _controller.SaveOptions();
        }

        public bool CustomizeOptions()
        {
            return _controller.CustomizeOptions();
        }

        public CHpFlrOptions Options => _controller.Options;
        
        public Guid CredentialsId { get => _controller.CredentialsId; set => _controller.CredentialsId = value; }
        public void LoadOptions()
        {
            _controller.LoadOptions();
        }

        public void SetOwner(LinFlrWizard linFlrWizard)
        {
            _controller.SetOwner(linFlrWizard);
        }

        public CLinuxFlrSpec ComposeFlrSpec(string reason)
        {
            // Needs loaded options with a host and a selected restore point. An ESX or ESXi host
            // gives EEsx and any other host gives EHyperV. The session uid and lease are the last
            // values stored by SetRestoreSessionUid, or defaults if it was never called.
            return new CLinuxFlrSpec(ApplianceHost.Name, ApplianceHost.Id, ApplianceNetworkInfo,
                ProductionNetworkVlanId, ApplianceResourcePoolRef,
                _controller.SelectedRestorePoint.Id, reason, UseStaticIp, StaticIp,
                SubnetworkMask, DefaultGateway, StartFtp, _controller.CredentialsId, UseNovell,
                _restoreSessionUid, _leaseId, ApplianceHost.IsEsxOrEsxi() ? EPlatform.EEsx : EPlatform.EHyperV );
        }

        /// <summary>
        /// The spec with the helper appliance settings it was composed from.
        /// </summary>
        public CLinuxFlrSpec ComposeFlrSpec(string reason, out IApplianceFlrOptions applianceSpec)
        {
            // The out parameter is assigned before the spec is built, so callers get the options
            // the spec was read from.
            applianceSpec = _flrOptions;
            return ComposeFlrSpec(reason);
        }

        public void SetRestoreSessionUid(CRestoreSessionUid restoreSessionUid, Guid leaseId)
        {
            _leaseId = leaseId;
            _restoreSessionUid = restoreSessionUid;
        }

        public CStorage SourceStorage => _sourceStorage;

    #endregion

    #region IApplineceConfigControler

        public CDBHost ApplianceHost
        {
            get => _flrOptions.Host;
            set => _flrOptions.Host = value;
        }

        public bool UseNovell
        {
            get => _flrOptions.UseNovellAppliance;
            set => _flrOptions.UseNovellAppliance = value;
        }

        public IWindowsVersion RecommendedGenerationForHvOib
        {
            get => _recommendedHvGeneration;
            set => _recommendedHvGeneration = value;
        }

        public INetInfo ApplianceNetworkInfo
        {
            get => _flrOptions.NetInfo;
            set => _flrOptions.NetInfo = value;
        }

        public string ApplianceResourcePoolRef
        {
            // Only ViLinuxFlrOptions carry a resource pool; with other option types the getter
            // returns an empty string and the setter does nothing.
            get => _flrOptions is ViLinuxFlrOptions options && options.ResourcePool != null
                ? options.ResourcePool.Reference : string.Empty;
            set
            {
                if (_flrOptions is ViLinuxFlrOptions options)
                    options.ResourcePool = LinuxFlrHelper.GetResourcePool(ApplianceHost, value);
            }
        }

        /// <summary>
        /// Only HvLinuxFlrOptions carry a VLAN id; any other option type reports 0.
        /// </summary>
        public int ProductionNetworkVlanId =>
            _flrOptions is HvLinuxFlrOptions options ? options.ProductionNetworkVlanId : 0;

        public bool UseStaticIp { get => _flrOptions.IPProps.UseStaticIp; set => _flrOptions.IPProps.UseStaticIp = value; }
        public string StaticIp { get => _flrOptions.IPProps.StaticIp; set => _flrOptions.IPProps.StaticIp = value; }
        public string SubnetworkMask { get => _flrOptions.IPProps.SubnetworkMask; set => _flrOptions.IPProps.SubnetworkMask = value; }
        public string DefaultGateway { get => _flrOptions.IPProps.DefaultGateway; set => _flrOptions.IPProps.DefaultGateway = value; }
        public bool StartFtp { get => _flrOptions.IPProps.StartFtp; set => _flrOptions.IPProps.StartFtp = value; }

        public void LoadApplianceSettings(ELinuxFlrType type)
        {
            try
            {
                // If FindOrEmpty throws, the options and the snapshot both stay as they were. If
                // only SerialOptions throws, the new options are kept but the snapshot is stale.
                // In either case the exception is logged and not rethrown.
                _flrOptions = CLinuxFlrSettingsHelper.FindOrEmpty(type, SourceStorage, LinuxFlrHelper.ViHierarchyCache);
                _cachedFlrOptions = CLinuxFlrSettingsHelper.SerialOptions(_flrOptions, type);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        public EPlatform AppliencePlatform
        {
            get
            {
                // With no options or no host yet, EEsx is reported as the default.
                if (_flrOptions == null || ApplianceHost == null)
                    return EPlatform.EEsx;

                return ApplianceHost.IsEsxOrEsxi() ? EPlatform.EEsx : EPlatform.EHyperV;
            }
        }

        public void ResetOptions(ELinuxFlrType newType)
        {
            // The current options are serialized under the type opposite to newType. For example,
            // newType HyperV stores them as Esx, and newType Esx or Any stores them as HyperV.
            _cachedFlrOptions = CLinuxFlrSettingsHelper.SerialOptions(_flrOptions,
                newType == ELinuxFlrType.HyperV ? ELinuxFlrType.Esx : ELinuxFlrType.HyperV);
            _flrOptions = CLinuxFlrSettingsHelper.GetEmptyOptions(newType);
        }

        public void RepareOptions()
        {
            try
            {
                // A null result keeps whatever options are current.
                ILinuxFlrOptions newOptions = CLinuxFlrSettingsHelper.UnserialOptions(_cachedFlrOptions);
                if (newOptions != null)
                    _flrOptions = newOptions;
            }
            catch (Exception)
            {
                // If the snapshot cannot be read back, ESX options for the source storage are
                // loaded, or empty ones if none are found.
                _flrOptions = CLinuxFlrSettingsHelper.FindOrEmpty(ELinuxFlrType.Esx, SourceStorage,
                    LinuxFlrHelper.ViHierarchyCache);
            }
        }

        /// <summary>
        /// True only for a selected backup of platform EEndpointWindows or EEndpointAnyLinux.
        /// </summary>
        public bool IsAnyPlatform => SelectedVm != null &&
            (SelectedVm.Backup.BackupPlatform.Platform == EPlatform.EEndpointWindows ||
             SelectedVm.Backup.BackupPlatform.Platform == EPlatform.EEndpointAnyLinux);

        public ELinuxFlrType FlrType
        {
            get
            {
                // No VM gives Esx, endpoint platforms give Any, EHyperV gives HyperV, and every
                // other platform, such as EEsx, gives Esx.
                if (SelectedVm == null)
                    return ELinuxFlrType.Esx;
                
                if (IsAnyPlatform)
                    return ELinuxFlrType.Any;
                
                return SelectedVm.Backup.BackupPlatform.Platform != EPlatform.EHyperV
                           ? ELinuxFlrType.Esx
                           : ELinuxFlrType.HyperV;
            }
        }

        public void SaveSettings()
        {
            // Saved under the type derived from the selected VM, which can differ from the type
            // the options were loaded or reset with.
            CLinuxFlrSettingsHelper.Save(_flrOptions, FlrType);
        }

        public string GetResourcePoolName
        {
            get
            {
                // Empty unless both a host and a pool reference are set; the pool is then looked
                // up again by reference, and a failed lookup also gives an empty name.
                if (ApplianceHost == null || string.IsNullOrEmpty(ApplianceResourcePoolRef))
                    return string.Empty;

                IViItem resPool = LinuxFlrHelper.GetResourcePool(ApplianceHost, ApplianceResourcePoolRef);
                string name = resPool != null ? ((IItem)resPool).Name : string.Empty;
                
                return name;
            }
        }

    #endregion
    }
}
