/*
 * Exposes completion notifications for a group of SOAP operations on the VimService client. The
 * operations cover diagnostic partitions, agent host configuration, firewall rulesets, firmware
 * configuration, graphics devices, system health, event logs, host access control, system users
 * and lockdown exceptions. Each event declares explicit add and remove accessors that apply += and
 * -= to its own backing member, so subscribing or unsubscribing touches only that member. Nothing
 * in this part of the class raises the events or holds any other state.
 */
namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event QueryPartitionCreateDescCompletedEventHandler QueryPartitionCreateDescCompleted {
            // Subscribing applies += to uu with the handler as given; the accessor does not check
            // the handler for null or for an earlier registration.
            add { uu += value; }
            // Unsubscribing applies -= to the same member the add accessor used, and detaching a
            // handler depends on that pairing.
            remove { uu -= value; }
        }
        
        /// <remarks/>
        public event CreateDiagnosticPartitionCompletedEventHandler CreateDiagnosticPartitionCompleted {
            // Follows the same pattern with uv, which no other event in this file uses.
            add { uv += value; }
            remove { uv -= value; }
        }
        
        /// <remarks/>
        public event EsxAgentHostManagerUpdateConfigCompletedEventHandler EsxAgentHostManagerUpdateConfigCompleted {
            add { uw += value; }
            remove { uw -= value; }
        }
        
        /// <remarks/>
        public event UpdateDefaultPolicyCompletedEventHandler UpdateDefaultPolicyCompleted {
            add { ux += value; }
            remove { ux -= value; }
        }

        /// <remarks/>
        public event EnableRulesetCompletedEventHandler EnableRulesetCompleted {
            // Enable and disable each have their own event and member, uy and uz, so a handler
            // waiting for one is not subscribed to the other.
            add { uy += value; }
            remove { uy -= value; }
        }
        
        /// <remarks/>
        public event DisableRulesetCompletedEventHandler DisableRulesetCompleted {
            add { uz += value; }
            remove { uz -= value; }
        }
        
        /// <remarks/>
        public event UpdateRulesetCompletedEventHandler UpdateRulesetCompleted {
            add { va += value; }
            remove { va -= value; }
        }
        
        /// <remarks/>
        public event RefreshFirewallCompletedEventHandler RefreshFirewallCompleted {
            // Same pattern, paired with vb.
            add { vb += value; }
            remove { vb -= value; }
        }

        /// <remarks/>
        public event ResetFirmwareToFactoryDefaultsCompletedEventHandler ResetFirmwareToFactoryDefaultsCompleted {
            // Same pattern, paired with vd.
            add { vd += value; }
            remove { vd -= value; }
        }
        
        /// <remarks/>
        public event BackupFirmwareConfigurationCompletedEventHandler BackupFirmwareConfigurationCompleted {
            add { ve += value; }
            remove { ve -= value; }
        }
        
        /// <remarks/>
        public event QueryFirmwareConfigUploadURLCompletedEventHandler QueryFirmwareConfigUploadURLCompleted {
            // Same pattern with vf; whatever the operation returns is not handled by these
            // accessors, which store only the handler.
            add { vf += value; }
            remove { vf -= value; }
        }
        
        /// <remarks/>
        public event RestoreFirmwareConfigurationCompletedEventHandler RestoreFirmwareConfigurationCompleted {
            add { vg += value; }
            remove { vg -= value; }
        }

        /// <remarks/>
        public event RetrieveVgpuDeviceInfoCompletedEventHandler RetrieveVgpuDeviceInfoCompleted {
            add { vh += value; }
            remove { vh -= value; }
        }
        
        /// <remarks/>
        public event RetrieveVgpuProfileInfoCompletedEventHandler RetrieveVgpuProfileInfoCompleted {
            add { vi += value; }
            remove { vi -= value; }
        }
        
        /// <remarks/>
        public event RefreshGraphicsManagerCompletedEventHandler RefreshGraphicsManagerCompleted {
            add { vj += value; }
            remove { vj -= value; }
        }
        
        /// <remarks/>
        public event IsSharedGraphicsActiveCompletedEventHandler IsSharedGraphicsActiveCompleted {
            // Same pattern, paired with vk.
            add { vk += value; }
            remove { vk -= value; }
        }
        
        /// <remarks/>
        public event UpdateGraphicsConfigCompletedEventHandler UpdateGraphicsConfigCompleted {
            add { vl += value; }
            remove { vl -= value; }
        }

        /// <remarks/>
        public event RefreshHealthStatusSystemCompletedEventHandler RefreshHealthStatusSystemCompleted {
            // Same pattern, paired with vn.
            add { vn += value; }
            remove { vn -= value; }
        }
        
        /// <remarks/>
        public event ResetSystemHealthInfoCompletedEventHandler ResetSystemHealthInfoCompleted {
            add { vo += value; }
            remove { vo -= value; }
        }

        /// <remarks/>
        public event ClearSystemEventLogCompletedEventHandler ClearSystemEventLogCompleted {
            add { vp += value; }
            remove { vp -= value; }
        }
        
        /// <remarks/>
        public event FetchSystemEventLogCompletedEventHandler FetchSystemEventLogCompleted {
            add { vq += value; }
            remove { vq -= value; }
        }

        /// <remarks/>
        public event RetrieveHostAccessControlEntriesCompletedEventHandler RetrieveHostAccessControlEntriesCompleted {
            // Same pattern, paired with vr.
            add { vr += value; }
            remove { vr -= value; }
        }
        
        /// <remarks/>
        public event ChangeAccessModeCompletedEventHandler ChangeAccessModeCompleted {
            add { vs += value; }
            remove { vs -= value; }
        }
        
        /// <remarks/>
        public event QuerySystemUsersCompletedEventHandler QuerySystemUsersCompleted {
            add { vt += value; }
            remove { vt -= value; }
        }
        
        /// <remarks/>
        public event UpdateSystemUsersCompletedEventHandler UpdateSystemUsersCompleted {
            add { vu += value; }
            remove { vu -= value; }
        }
        
        /// <remarks/>
        public event QueryLockdownExceptionsCompletedEventHandler QueryLockdownExceptionsCompleted {
            // The last event here pairs with vv. A new event added to this file needs a backing
            // member that no accessor above already uses, or two events would share one set of
            // handlers.
            add { vv += value; }
            remove { vv -= value; }
        }
    }
}
