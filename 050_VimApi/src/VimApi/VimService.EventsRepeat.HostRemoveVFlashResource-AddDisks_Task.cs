namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private HostRemoveVFlashResourceCompletedEventHandler HostRemoveVFlashResourceCompletedEvent;
        
        private HostConfigVFlashCacheCompletedEventHandler HostConfigVFlashCacheCompletedEvent;
        
        private HostGetVFlashModuleDefaultConfigCompletedEventHandler HostGetVFlashModuleDefaultConfigCompletedEvent;
        
        private UpdateIpConfigCompletedEventHandler UpdateIpConfigCompletedEvent;
        
        private SelectVnicCompletedEventHandler SelectVnicCompletedEvent;
        
        private DeselectVnicCompletedEventHandler DeselectVnicCompletedEvent;
        
        private QueryNetConfigCompletedEventHandler QueryNetConfigCompletedEvent;
        
        private SelectVnicForNicTypeCompletedEventHandler SelectVnicForNicTypeCompletedEvent;
        
        private DeselectVnicForNicTypeCompletedEventHandler DeselectVnicForNicTypeCompletedEvent;
        
        private QueryCmmdsCompletedEventHandler QueryCmmdsCompletedEvent;
        
        private QueryPhysicalVsanDisksCompletedEventHandler QueryPhysicalVsanDisksCompletedEvent;
        
        private QueryVsanObjectsCompletedEventHandler QueryVsanObjectsCompletedEvent;
        
        private QueryObjectsOnPhysicalVsanDiskCompletedEventHandler QueryObjectsOnPhysicalVsanDiskCompletedEvent;
        
        private AbdicateDomOwnershipCompletedEventHandler AbdicateDomOwnershipCompletedEvent;
        
        private QueryVsanStatisticsCompletedEventHandler QueryVsanStatisticsCompletedEvent;
        
        private ReconfigureDomObjectCompletedEventHandler ReconfigureDomObjectCompletedEvent;
        
        private QuerySyncingVsanObjectsCompletedEventHandler QuerySyncingVsanObjectsCompletedEvent;
        
        private RunVsanPhysicalDiskDiagnosticsCompletedEventHandler RunVsanPhysicalDiskDiagnosticsCompletedEvent;
        
        private GetVsanObjExtAttrsCompletedEventHandler GetVsanObjExtAttrsCompletedEvent;
        
        private ReconfigurationSatisfiableCompletedEventHandler ReconfigurationSatisfiableCompletedEvent;
        
        private CanProvisionObjectsCompletedEventHandler CanProvisionObjectsCompletedEvent;
        
        private DeleteVsanObjectsCompletedEventHandler DeleteVsanObjectsCompletedEvent;
        
        private UpgradeVsanObjectsCompletedEventHandler UpgradeVsanObjectsCompletedEvent;
        
        private QueryVsanObjectUuidsByFilterCompletedEventHandler QueryVsanObjectUuidsByFilterCompletedEvent;
        
        private QueryDisksForVsanCompletedEventHandler QueryDisksForVsanCompletedEvent;
        
        private AddDisks_TaskCompletedEventHandler AddDisks_TaskCompletedEvent;

        public event HostRemoveVFlashResourceCompletedEventHandler HostRemoveVFlashResourceCompleted {
            add {
                HostRemoveVFlashResourceCompletedEventHandler c = this.HostRemoveVFlashResourceCompletedEvent;
                HostRemoveVFlashResourceCompletedEventHandler e;
                do {
                    e = c;
                    HostRemoveVFlashResourceCompletedEventHandler s = ((HostRemoveVFlashResourceCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.HostRemoveVFlashResourceCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                HostRemoveVFlashResourceCompletedEventHandler c = this.HostRemoveVFlashResourceCompletedEvent;
                HostRemoveVFlashResourceCompletedEventHandler e;
                do {
                    e = c;
                    HostRemoveVFlashResourceCompletedEventHandler s = ((HostRemoveVFlashResourceCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.HostRemoveVFlashResourceCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event HostConfigVFlashCacheCompletedEventHandler HostConfigVFlashCacheCompleted {
            add {
                HostConfigVFlashCacheCompletedEventHandler c = this.HostConfigVFlashCacheCompletedEvent;
                HostConfigVFlashCacheCompletedEventHandler e;
                do {
                    e = c;
                    HostConfigVFlashCacheCompletedEventHandler s = ((HostConfigVFlashCacheCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.HostConfigVFlashCacheCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                HostConfigVFlashCacheCompletedEventHandler c = this.HostConfigVFlashCacheCompletedEvent;
                HostConfigVFlashCacheCompletedEventHandler e;
                do {
                    e = c;
                    HostConfigVFlashCacheCompletedEventHandler s = ((HostConfigVFlashCacheCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.HostConfigVFlashCacheCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event HostGetVFlashModuleDefaultConfigCompletedEventHandler HostGetVFlashModuleDefaultConfigCompleted {
            add {
                HostGetVFlashModuleDefaultConfigCompletedEventHandler c = this.HostGetVFlashModuleDefaultConfigCompletedEvent;
                HostGetVFlashModuleDefaultConfigCompletedEventHandler e;
                do {
                    e = c;
                    HostGetVFlashModuleDefaultConfigCompletedEventHandler s = ((HostGetVFlashModuleDefaultConfigCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.HostGetVFlashModuleDefaultConfigCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                HostGetVFlashModuleDefaultConfigCompletedEventHandler c = this.HostGetVFlashModuleDefaultConfigCompletedEvent;
                HostGetVFlashModuleDefaultConfigCompletedEventHandler e;
                do {
                    e = c;
                    HostGetVFlashModuleDefaultConfigCompletedEventHandler s = ((HostGetVFlashModuleDefaultConfigCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.HostGetVFlashModuleDefaultConfigCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event UpdateIpConfigCompletedEventHandler UpdateIpConfigCompleted {
            add {
                UpdateIpConfigCompletedEventHandler c = this.UpdateIpConfigCompletedEvent;
                UpdateIpConfigCompletedEventHandler e;
                do {
                    e = c;
                    UpdateIpConfigCompletedEventHandler s = ((UpdateIpConfigCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.UpdateIpConfigCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                UpdateIpConfigCompletedEventHandler c = this.UpdateIpConfigCompletedEvent;
                UpdateIpConfigCompletedEventHandler e;
                do {
                    e = c;
                    UpdateIpConfigCompletedEventHandler s = ((UpdateIpConfigCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.UpdateIpConfigCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event SelectVnicCompletedEventHandler SelectVnicCompleted {
            add {
                SelectVnicCompletedEventHandler c = this.SelectVnicCompletedEvent;
                SelectVnicCompletedEventHandler e;
                do {
                    e = c;
                    SelectVnicCompletedEventHandler s = ((SelectVnicCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.SelectVnicCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                SelectVnicCompletedEventHandler c = this.SelectVnicCompletedEvent;
                SelectVnicCompletedEventHandler e;
                do {
                    e = c;
                    SelectVnicCompletedEventHandler s = ((SelectVnicCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.SelectVnicCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event DeselectVnicCompletedEventHandler DeselectVnicCompleted {
            add {
                DeselectVnicCompletedEventHandler c = this.DeselectVnicCompletedEvent;
                DeselectVnicCompletedEventHandler e;
                do {
                    e = c;
                    DeselectVnicCompletedEventHandler s = ((DeselectVnicCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.DeselectVnicCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                DeselectVnicCompletedEventHandler c = this.DeselectVnicCompletedEvent;
                DeselectVnicCompletedEventHandler e;
                do {
                    e = c;
                    DeselectVnicCompletedEventHandler s = ((DeselectVnicCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.DeselectVnicCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryNetConfigCompletedEventHandler QueryNetConfigCompleted {
            add {
                QueryNetConfigCompletedEventHandler c = this.QueryNetConfigCompletedEvent;
                QueryNetConfigCompletedEventHandler e;
                do {
                    e = c;
                    QueryNetConfigCompletedEventHandler s = ((QueryNetConfigCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryNetConfigCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryNetConfigCompletedEventHandler c = this.QueryNetConfigCompletedEvent;
                QueryNetConfigCompletedEventHandler e;
                do {
                    e = c;
                    QueryNetConfigCompletedEventHandler s = ((QueryNetConfigCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryNetConfigCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event SelectVnicForNicTypeCompletedEventHandler SelectVnicForNicTypeCompleted {
            add {
                SelectVnicForNicTypeCompletedEventHandler c = this.SelectVnicForNicTypeCompletedEvent;
                SelectVnicForNicTypeCompletedEventHandler e;
                do {
                    e = c;
                    SelectVnicForNicTypeCompletedEventHandler s = ((SelectVnicForNicTypeCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.SelectVnicForNicTypeCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                SelectVnicForNicTypeCompletedEventHandler c = this.SelectVnicForNicTypeCompletedEvent;
                SelectVnicForNicTypeCompletedEventHandler e;
                do {
                    e = c;
                    SelectVnicForNicTypeCompletedEventHandler s = ((SelectVnicForNicTypeCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.SelectVnicForNicTypeCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event DeselectVnicForNicTypeCompletedEventHandler DeselectVnicForNicTypeCompleted {
            add {
                DeselectVnicForNicTypeCompletedEventHandler c = this.DeselectVnicForNicTypeCompletedEvent;
                DeselectVnicForNicTypeCompletedEventHandler e;
                do {
                    e = c;
                    DeselectVnicForNicTypeCompletedEventHandler s = ((DeselectVnicForNicTypeCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.DeselectVnicForNicTypeCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                DeselectVnicForNicTypeCompletedEventHandler c = this.DeselectVnicForNicTypeCompletedEvent;
                DeselectVnicForNicTypeCompletedEventHandler e;
                do {
                    e = c;
                    DeselectVnicForNicTypeCompletedEventHandler s = ((DeselectVnicForNicTypeCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.DeselectVnicForNicTypeCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryCmmdsCompletedEventHandler QueryCmmdsCompleted {
            add {
                QueryCmmdsCompletedEventHandler c = this.QueryCmmdsCompletedEvent;
                QueryCmmdsCompletedEventHandler e;
                do {
                    e = c;
                    QueryCmmdsCompletedEventHandler s = ((QueryCmmdsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryCmmdsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryCmmdsCompletedEventHandler c = this.QueryCmmdsCompletedEvent;
                QueryCmmdsCompletedEventHandler e;
                do {
                    e = c;
                    QueryCmmdsCompletedEventHandler s = ((QueryCmmdsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryCmmdsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryPhysicalVsanDisksCompletedEventHandler QueryPhysicalVsanDisksCompleted {
            add {
                QueryPhysicalVsanDisksCompletedEventHandler c = this.QueryPhysicalVsanDisksCompletedEvent;
                QueryPhysicalVsanDisksCompletedEventHandler e;
                do {
                    e = c;
                    QueryPhysicalVsanDisksCompletedEventHandler s = ((QueryPhysicalVsanDisksCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryPhysicalVsanDisksCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryPhysicalVsanDisksCompletedEventHandler c = this.QueryPhysicalVsanDisksCompletedEvent;
                QueryPhysicalVsanDisksCompletedEventHandler e;
                do {
                    e = c;
                    QueryPhysicalVsanDisksCompletedEventHandler s = ((QueryPhysicalVsanDisksCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryPhysicalVsanDisksCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryVsanObjectsCompletedEventHandler QueryVsanObjectsCompleted {
            add {
                QueryVsanObjectsCompletedEventHandler c = this.QueryVsanObjectsCompletedEvent;
                QueryVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    QueryVsanObjectsCompletedEventHandler s = ((QueryVsanObjectsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryVsanObjectsCompletedEventHandler c = this.QueryVsanObjectsCompletedEvent;
                QueryVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    QueryVsanObjectsCompletedEventHandler s = ((QueryVsanObjectsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryObjectsOnPhysicalVsanDiskCompletedEventHandler QueryObjectsOnPhysicalVsanDiskCompleted {
            add {
                QueryObjectsOnPhysicalVsanDiskCompletedEventHandler c = this.QueryObjectsOnPhysicalVsanDiskCompletedEvent;
                QueryObjectsOnPhysicalVsanDiskCompletedEventHandler e;
                do {
                    e = c;
                    QueryObjectsOnPhysicalVsanDiskCompletedEventHandler s = ((QueryObjectsOnPhysicalVsanDiskCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryObjectsOnPhysicalVsanDiskCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryObjectsOnPhysicalVsanDiskCompletedEventHandler c = this.QueryObjectsOnPhysicalVsanDiskCompletedEvent;
                QueryObjectsOnPhysicalVsanDiskCompletedEventHandler e;
                do {
                    e = c;
                    QueryObjectsOnPhysicalVsanDiskCompletedEventHandler s = ((QueryObjectsOnPhysicalVsanDiskCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryObjectsOnPhysicalVsanDiskCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event AbdicateDomOwnershipCompletedEventHandler AbdicateDomOwnershipCompleted {
            add {
                AbdicateDomOwnershipCompletedEventHandler c = this.AbdicateDomOwnershipCompletedEvent;
                AbdicateDomOwnershipCompletedEventHandler e;
                do {
                    e = c;
                    AbdicateDomOwnershipCompletedEventHandler s = ((AbdicateDomOwnershipCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.AbdicateDomOwnershipCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                AbdicateDomOwnershipCompletedEventHandler c = this.AbdicateDomOwnershipCompletedEvent;
                AbdicateDomOwnershipCompletedEventHandler e;
                do {
                    e = c;
                    AbdicateDomOwnershipCompletedEventHandler s = ((AbdicateDomOwnershipCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.AbdicateDomOwnershipCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryVsanStatisticsCompletedEventHandler QueryVsanStatisticsCompleted {
            add {
                QueryVsanStatisticsCompletedEventHandler c = this.QueryVsanStatisticsCompletedEvent;
                QueryVsanStatisticsCompletedEventHandler e;
                do {
                    e = c;
                    QueryVsanStatisticsCompletedEventHandler s = ((QueryVsanStatisticsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryVsanStatisticsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryVsanStatisticsCompletedEventHandler c = this.QueryVsanStatisticsCompletedEvent;
                QueryVsanStatisticsCompletedEventHandler e;
                do {
                    e = c;
                    QueryVsanStatisticsCompletedEventHandler s = ((QueryVsanStatisticsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryVsanStatisticsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event ReconfigureDomObjectCompletedEventHandler ReconfigureDomObjectCompleted {
            add {
                ReconfigureDomObjectCompletedEventHandler c = this.ReconfigureDomObjectCompletedEvent;
                ReconfigureDomObjectCompletedEventHandler e;
                do {
                    e = c;
                    ReconfigureDomObjectCompletedEventHandler s = ((ReconfigureDomObjectCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ReconfigureDomObjectCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                ReconfigureDomObjectCompletedEventHandler c = this.ReconfigureDomObjectCompletedEvent;
                ReconfigureDomObjectCompletedEventHandler e;
                do {
                    e = c;
                    ReconfigureDomObjectCompletedEventHandler s = ((ReconfigureDomObjectCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ReconfigureDomObjectCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QuerySyncingVsanObjectsCompletedEventHandler QuerySyncingVsanObjectsCompleted {
            add {
                QuerySyncingVsanObjectsCompletedEventHandler c = this.QuerySyncingVsanObjectsCompletedEvent;
                QuerySyncingVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    QuerySyncingVsanObjectsCompletedEventHandler s = ((QuerySyncingVsanObjectsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QuerySyncingVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QuerySyncingVsanObjectsCompletedEventHandler c = this.QuerySyncingVsanObjectsCompletedEvent;
                QuerySyncingVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    QuerySyncingVsanObjectsCompletedEventHandler s = ((QuerySyncingVsanObjectsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QuerySyncingVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event RunVsanPhysicalDiskDiagnosticsCompletedEventHandler RunVsanPhysicalDiskDiagnosticsCompleted {
            add {
                RunVsanPhysicalDiskDiagnosticsCompletedEventHandler c = this.RunVsanPhysicalDiskDiagnosticsCompletedEvent;
                RunVsanPhysicalDiskDiagnosticsCompletedEventHandler e;
                do {
                    e = c;
                    RunVsanPhysicalDiskDiagnosticsCompletedEventHandler s = ((RunVsanPhysicalDiskDiagnosticsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.RunVsanPhysicalDiskDiagnosticsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                RunVsanPhysicalDiskDiagnosticsCompletedEventHandler c = this.RunVsanPhysicalDiskDiagnosticsCompletedEvent;
                RunVsanPhysicalDiskDiagnosticsCompletedEventHandler e;
                do {
                    e = c;
                    RunVsanPhysicalDiskDiagnosticsCompletedEventHandler s = ((RunVsanPhysicalDiskDiagnosticsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.RunVsanPhysicalDiskDiagnosticsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event GetVsanObjExtAttrsCompletedEventHandler GetVsanObjExtAttrsCompleted {
            add {
                GetVsanObjExtAttrsCompletedEventHandler c = this.GetVsanObjExtAttrsCompletedEvent;
                GetVsanObjExtAttrsCompletedEventHandler e;
                do {
                    e = c;
                    GetVsanObjExtAttrsCompletedEventHandler s = ((GetVsanObjExtAttrsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.GetVsanObjExtAttrsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                GetVsanObjExtAttrsCompletedEventHandler c = this.GetVsanObjExtAttrsCompletedEvent;
                GetVsanObjExtAttrsCompletedEventHandler e;
                do {
                    e = c;
                    GetVsanObjExtAttrsCompletedEventHandler s = ((GetVsanObjExtAttrsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.GetVsanObjExtAttrsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event ReconfigurationSatisfiableCompletedEventHandler ReconfigurationSatisfiableCompleted {
            add {
                ReconfigurationSatisfiableCompletedEventHandler c = this.ReconfigurationSatisfiableCompletedEvent;
                ReconfigurationSatisfiableCompletedEventHandler e;
                do {
                    e = c;
                    ReconfigurationSatisfiableCompletedEventHandler s = ((ReconfigurationSatisfiableCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ReconfigurationSatisfiableCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                ReconfigurationSatisfiableCompletedEventHandler c = this.ReconfigurationSatisfiableCompletedEvent;
                ReconfigurationSatisfiableCompletedEventHandler e;
                do {
                    e = c;
                    ReconfigurationSatisfiableCompletedEventHandler s = ((ReconfigurationSatisfiableCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.ReconfigurationSatisfiableCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event CanProvisionObjectsCompletedEventHandler CanProvisionObjectsCompleted {
            add {
                CanProvisionObjectsCompletedEventHandler c = this.CanProvisionObjectsCompletedEvent;
                CanProvisionObjectsCompletedEventHandler e;
                do {
                    e = c;
                    CanProvisionObjectsCompletedEventHandler s = ((CanProvisionObjectsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.CanProvisionObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                CanProvisionObjectsCompletedEventHandler c = this.CanProvisionObjectsCompletedEvent;
                CanProvisionObjectsCompletedEventHandler e;
                do {
                    e = c;
                    CanProvisionObjectsCompletedEventHandler s = ((CanProvisionObjectsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.CanProvisionObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event DeleteVsanObjectsCompletedEventHandler DeleteVsanObjectsCompleted {
            add {
                DeleteVsanObjectsCompletedEventHandler c = this.DeleteVsanObjectsCompletedEvent;
                DeleteVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    DeleteVsanObjectsCompletedEventHandler s = ((DeleteVsanObjectsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.DeleteVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                DeleteVsanObjectsCompletedEventHandler c = this.DeleteVsanObjectsCompletedEvent;
                DeleteVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    DeleteVsanObjectsCompletedEventHandler s = ((DeleteVsanObjectsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.DeleteVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event UpgradeVsanObjectsCompletedEventHandler UpgradeVsanObjectsCompleted {
            add {
                UpgradeVsanObjectsCompletedEventHandler c = this.UpgradeVsanObjectsCompletedEvent;
                UpgradeVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    UpgradeVsanObjectsCompletedEventHandler s = ((UpgradeVsanObjectsCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.UpgradeVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                UpgradeVsanObjectsCompletedEventHandler c = this.UpgradeVsanObjectsCompletedEvent;
                UpgradeVsanObjectsCompletedEventHandler e;
                do {
                    e = c;
                    UpgradeVsanObjectsCompletedEventHandler s = ((UpgradeVsanObjectsCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.UpgradeVsanObjectsCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryVsanObjectUuidsByFilterCompletedEventHandler QueryVsanObjectUuidsByFilterCompleted {
            add {
                QueryVsanObjectUuidsByFilterCompletedEventHandler c = this.QueryVsanObjectUuidsByFilterCompletedEvent;
                QueryVsanObjectUuidsByFilterCompletedEventHandler e;
                do {
                    e = c;
                    QueryVsanObjectUuidsByFilterCompletedEventHandler s = ((QueryVsanObjectUuidsByFilterCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryVsanObjectUuidsByFilterCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryVsanObjectUuidsByFilterCompletedEventHandler c = this.QueryVsanObjectUuidsByFilterCompletedEvent;
                QueryVsanObjectUuidsByFilterCompletedEventHandler e;
                do {
                    e = c;
                    QueryVsanObjectUuidsByFilterCompletedEventHandler s = ((QueryVsanObjectUuidsByFilterCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryVsanObjectUuidsByFilterCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event QueryDisksForVsanCompletedEventHandler QueryDisksForVsanCompleted {
            add {
                QueryDisksForVsanCompletedEventHandler c = this.QueryDisksForVsanCompletedEvent;
                QueryDisksForVsanCompletedEventHandler e;
                do {
                    e = c;
                    QueryDisksForVsanCompletedEventHandler s = ((QueryDisksForVsanCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryDisksForVsanCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                QueryDisksForVsanCompletedEventHandler c = this.QueryDisksForVsanCompletedEvent;
                QueryDisksForVsanCompletedEventHandler e;
                do {
                    e = c;
                    QueryDisksForVsanCompletedEventHandler s = ((QueryDisksForVsanCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.QueryDisksForVsanCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
        
        public event AddDisks_TaskCompletedEventHandler AddDisks_TaskCompleted {
            add {
                AddDisks_TaskCompletedEventHandler c = this.AddDisks_TaskCompletedEvent;
                AddDisks_TaskCompletedEventHandler e;
                do {
                    e = c;
                    AddDisks_TaskCompletedEventHandler s = ((AddDisks_TaskCompletedEventHandler)(System.Delegate.Combine(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.AddDisks_TaskCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
            remove {
                AddDisks_TaskCompletedEventHandler c = this.AddDisks_TaskCompletedEvent;
                AddDisks_TaskCompletedEventHandler e;
                do {
                    e = c;
                    AddDisks_TaskCompletedEventHandler s = ((AddDisks_TaskCompletedEventHandler)(System.Delegate.Remove(e, value)));
                    c = System.Threading.Interlocked.CompareExchange(ref this.AddDisks_TaskCompletedEvent, s, e);
                }
                while (((object)c != (object)e));
            }
        }
    }
}
