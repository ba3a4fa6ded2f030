namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted1;

        private PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted1;

        private QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted1;

        private AddFilterCompletedEventHandler AddFilterCompleted1;

        private QueryFilterListCompletedEventHandler QueryFilterListCompleted1;

        private QueryFilterNameCompletedEventHandler QueryFilterNameCompleted1;

        private QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted1;

        private QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted1;

        private AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted1;

        private RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted1;

        private RemoveFilterCompletedEventHandler RemoveFilterCompleted1;

        private SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted1;

        private RewindCollectorCompletedEventHandler RewindCollectorCompleted1;

        private ResetCollectorCompletedEventHandler ResetCollectorCompleted1;

        private DestroyCollectorCompletedEventHandler DestroyCollectorCompleted1;

        private QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted1;

        private QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted1;

        private UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted1;

        private UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted1;

        private ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted1;

        private DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted1;

        private EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted1;

        private ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted1;

        private RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted1;

        private ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted1;

        private PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted1;

        private PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted1;

        /// <remarks/>
        public event QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted {
            add {
                QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted2;
                QueryUnmonitoredHostsCompleted2 = this.QueryUnmonitoredHostsCompleted1;
                QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted3;
                do {
                    QueryUnmonitoredHostsCompleted3 = QueryUnmonitoredHostsCompleted2;
                    QueryUnmonitoredHostsCompleted2 = System.Threading.Interlocked.CompareExchange<QueryUnmonitoredHostsCompletedEventHandler>(ref this.QueryUnmonitoredHostsCompleted1, ((QueryUnmonitoredHostsCompletedEventHandler)(System.Delegate.Combine(QueryUnmonitoredHostsCompleted3, value))), QueryUnmonitoredHostsCompleted3);
                }
                while ((object)QueryUnmonitoredHostsCompleted2 != (object)QueryUnmonitoredHostsCompleted3);
            }
            remove {
                QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted2;
                QueryUnmonitoredHostsCompleted2 = this.QueryUnmonitoredHostsCompleted1;
                QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted3;
                do {
                    QueryUnmonitoredHostsCompleted3 = QueryUnmonitoredHostsCompleted2;
                    QueryUnmonitoredHostsCompleted2 = System.Threading.Interlocked.CompareExchange<QueryUnmonitoredHostsCompletedEventHandler>(ref this.QueryUnmonitoredHostsCompleted1, ((QueryUnmonitoredHostsCompletedEventHandler)(System.Delegate.Remove(QueryUnmonitoredHostsCompleted3, value))), QueryUnmonitoredHostsCompleted3);
                }
                while ((object)QueryUnmonitoredHostsCompleted2 != (object)QueryUnmonitoredHostsCompleted3);
            }
        }
        
        /// <remarks/>
        public event PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted {
            add {
                PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted2;
                PostHealthUpdatesCompleted2 = this.PostHealthUpdatesCompleted1;
                PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted3;
                do {
                    PostHealthUpdatesCompleted3 = PostHealthUpdatesCompleted2;
                    PostHealthUpdatesCompleted2 = System.Threading.Interlocked.CompareExchange<PostHealthUpdatesCompletedEventHandler>(ref this.PostHealthUpdatesCompleted1, ((PostHealthUpdatesCompletedEventHandler)(System.Delegate.Combine(PostHealthUpdatesCompleted3, value))), PostHealthUpdatesCompleted3);
                }
                while ((object)PostHealthUpdatesCompleted2 != (object)PostHealthUpdatesCompleted3);
            }
            remove {
                PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted2;
                PostHealthUpdatesCompleted2 = this.PostHealthUpdatesCompleted1;
                PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted3;
                do {
                    PostHealthUpdatesCompleted3 = PostHealthUpdatesCompleted2;
                    PostHealthUpdatesCompleted2 = System.Threading.Interlocked.CompareExchange<PostHealthUpdatesCompletedEventHandler>(ref this.PostHealthUpdatesCompleted1, ((PostHealthUpdatesCompletedEventHandler)(System.Delegate.Remove(PostHealthUpdatesCompleted3, value))), PostHealthUpdatesCompleted3);
                }
                while ((object)PostHealthUpdatesCompleted2 != (object)PostHealthUpdatesCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted {
            add {
                QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted2;
                QueryHealthUpdatesCompleted2 = this.QueryHealthUpdatesCompleted1;
                QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted3;
                do {
                    QueryHealthUpdatesCompleted3 = QueryHealthUpdatesCompleted2;
                    QueryHealthUpdatesCompleted2 = System.Threading.Interlocked.CompareExchange<QueryHealthUpdatesCompletedEventHandler>(ref this.QueryHealthUpdatesCompleted1, ((QueryHealthUpdatesCompletedEventHandler)(System.Delegate.Combine(QueryHealthUpdatesCompleted3, value))), QueryHealthUpdatesCompleted3);
                }
                while ((object)QueryHealthUpdatesCompleted2 != (object)QueryHealthUpdatesCompleted3);
            }
            remove {
                QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted2;
                QueryHealthUpdatesCompleted2 = this.QueryHealthUpdatesCompleted1;
                QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted3;
                do {
                    QueryHealthUpdatesCompleted3 = QueryHealthUpdatesCompleted2;
                    QueryHealthUpdatesCompleted2 = System.Threading.Interlocked.CompareExchange<QueryHealthUpdatesCompletedEventHandler>(ref this.QueryHealthUpdatesCompleted1, ((QueryHealthUpdatesCompletedEventHandler)(System.Delegate.Remove(QueryHealthUpdatesCompleted3, value))), QueryHealthUpdatesCompleted3);
                }
                while ((object)QueryHealthUpdatesCompleted2 != (object)QueryHealthUpdatesCompleted3);
            }
        }
        
        /// <remarks/>
        public event AddFilterCompletedEventHandler AddFilterCompleted {
            add {
                AddFilterCompletedEventHandler AddFilterCompleted2;
                AddFilterCompleted2 = this.AddFilterCompleted1;
                AddFilterCompletedEventHandler AddFilterCompleted3;
                do {
                    AddFilterCompleted3 = AddFilterCompleted2;
                    AddFilterCompleted2 = System.Threading.Interlocked.CompareExchange<AddFilterCompletedEventHandler>(ref this.AddFilterCompleted1, ((AddFilterCompletedEventHandler)(System.Delegate.Combine(AddFilterCompleted3, value))), AddFilterCompleted3);
                }
                while ((object)AddFilterCompleted2 != (object)AddFilterCompleted3);
            }
            remove {
                AddFilterCompletedEventHandler AddFilterCompleted2;
                AddFilterCompleted2 = this.AddFilterCompleted1;
                AddFilterCompletedEventHandler AddFilterCompleted3;
                do {
                    AddFilterCompleted3 = AddFilterCompleted2;
                    AddFilterCompleted2 = System.Threading.Interlocked.CompareExchange<AddFilterCompletedEventHandler>(ref this.AddFilterCompleted1, ((AddFilterCompletedEventHandler)(System.Delegate.Remove(AddFilterCompleted3, value))), AddFilterCompleted3);
                }
                while ((object)AddFilterCompleted2 != (object)AddFilterCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryFilterListCompletedEventHandler QueryFilterListCompleted {
            add {
                QueryFilterListCompletedEventHandler QueryFilterListCompleted2;
                QueryFilterListCompleted2 = this.QueryFilterListCompleted1;
                QueryFilterListCompletedEventHandler QueryFilterListCompleted3;
                do {
                    QueryFilterListCompleted3 = QueryFilterListCompleted2;
                    QueryFilterListCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterListCompletedEventHandler>(ref this.QueryFilterListCompleted1, ((QueryFilterListCompletedEventHandler)(System.Delegate.Combine(QueryFilterListCompleted3, value))), QueryFilterListCompleted3);
                }
                while ((object)QueryFilterListCompleted2 != (object)QueryFilterListCompleted3);
            }
            remove {
                QueryFilterListCompletedEventHandler QueryFilterListCompleted2;
                QueryFilterListCompleted2 = this.QueryFilterListCompleted1;
                QueryFilterListCompletedEventHandler QueryFilterListCompleted3;
                do {
                    QueryFilterListCompleted3 = QueryFilterListCompleted2;
                    QueryFilterListCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterListCompletedEventHandler>(ref this.QueryFilterListCompleted1, ((QueryFilterListCompletedEventHandler)(System.Delegate.Remove(QueryFilterListCompleted3, value))), QueryFilterListCompleted3);
                }
                while ((object)QueryFilterListCompleted2 != (object)QueryFilterListCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryFilterNameCompletedEventHandler QueryFilterNameCompleted {
            add {
                QueryFilterNameCompletedEventHandler QueryFilterNameCompleted2;
                QueryFilterNameCompleted2 = this.QueryFilterNameCompleted1;
                QueryFilterNameCompletedEventHandler QueryFilterNameCompleted3;
                do {
                    QueryFilterNameCompleted3 = QueryFilterNameCompleted2;
                    QueryFilterNameCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterNameCompletedEventHandler>(ref this.QueryFilterNameCompleted1, ((QueryFilterNameCompletedEventHandler)(System.Delegate.Combine(QueryFilterNameCompleted3, value))), QueryFilterNameCompleted3);
                }
                while ((object)QueryFilterNameCompleted2 != (object)QueryFilterNameCompleted3);
            }
            remove {
                QueryFilterNameCompletedEventHandler QueryFilterNameCompleted2;
                QueryFilterNameCompleted2 = this.QueryFilterNameCompleted1;
                QueryFilterNameCompletedEventHandler QueryFilterNameCompleted3;
                do {
                    QueryFilterNameCompleted3 = QueryFilterNameCompleted2;
                    QueryFilterNameCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterNameCompletedEventHandler>(ref this.QueryFilterNameCompleted1, ((QueryFilterNameCompletedEventHandler)(System.Delegate.Remove(QueryFilterNameCompleted3, value))), QueryFilterNameCompleted3);
                }
                while ((object)QueryFilterNameCompleted2 != (object)QueryFilterNameCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted {
            add {
                QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted2;
                QueryFilterInfoIdsCompleted2 = this.QueryFilterInfoIdsCompleted1;
                QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted3;
                do {
                    QueryFilterInfoIdsCompleted3 = QueryFilterInfoIdsCompleted2;
                    QueryFilterInfoIdsCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterInfoIdsCompletedEventHandler>(ref this.QueryFilterInfoIdsCompleted1, ((QueryFilterInfoIdsCompletedEventHandler)(System.Delegate.Combine(QueryFilterInfoIdsCompleted3, value))), QueryFilterInfoIdsCompleted3);
                }
                while ((object)QueryFilterInfoIdsCompleted2 != (object)QueryFilterInfoIdsCompleted3);
            }
            remove {
                QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted2;
                QueryFilterInfoIdsCompleted2 = this.QueryFilterInfoIdsCompleted1;
                QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted3;
                do {
                    QueryFilterInfoIdsCompleted3 = QueryFilterInfoIdsCompleted2;
                    QueryFilterInfoIdsCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterInfoIdsCompletedEventHandler>(ref this.QueryFilterInfoIdsCompleted1, ((QueryFilterInfoIdsCompletedEventHandler)(System.Delegate.Remove(QueryFilterInfoIdsCompleted3, value))), QueryFilterInfoIdsCompleted3);
                }
                while ((object)QueryFilterInfoIdsCompleted2 != (object)QueryFilterInfoIdsCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted {
            add {
                QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted2;
                QueryFilterEntitiesCompleted2 = this.QueryFilterEntitiesCompleted1;
                QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted3;
                do {
                    QueryFilterEntitiesCompleted3 = QueryFilterEntitiesCompleted2;
                    QueryFilterEntitiesCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterEntitiesCompletedEventHandler>(ref this.QueryFilterEntitiesCompleted1, ((QueryFilterEntitiesCompletedEventHandler)(System.Delegate.Combine(QueryFilterEntitiesCompleted3, value))), QueryFilterEntitiesCompleted3);
                }
                while ((object)QueryFilterEntitiesCompleted2 != (object)QueryFilterEntitiesCompleted3);
            }
            remove {
                QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted2;
                QueryFilterEntitiesCompleted2 = this.QueryFilterEntitiesCompleted1;
                QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted3;
                do {
                    QueryFilterEntitiesCompleted3 = QueryFilterEntitiesCompleted2;
                    QueryFilterEntitiesCompleted2 = System.Threading.Interlocked.CompareExchange<QueryFilterEntitiesCompletedEventHandler>(ref this.QueryFilterEntitiesCompleted1, ((QueryFilterEntitiesCompletedEventHandler)(System.Delegate.Remove(QueryFilterEntitiesCompleted3, value))), QueryFilterEntitiesCompleted3);
                }
                while ((object)QueryFilterEntitiesCompleted2 != (object)QueryFilterEntitiesCompleted3);
            }
        }
        
        /// <remarks/>
        public event AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted {
            add {
                AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted2;
                AddFilterEntitiesCompleted2 = this.AddFilterEntitiesCompleted1;
                AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted3;
                do {
                    AddFilterEntitiesCompleted3 = AddFilterEntitiesCompleted2;
                    AddFilterEntitiesCompleted2 = System.Threading.Interlocked.CompareExchange<AddFilterEntitiesCompletedEventHandler>(ref this.AddFilterEntitiesCompleted1, ((AddFilterEntitiesCompletedEventHandler)(System.Delegate.Combine(AddFilterEntitiesCompleted3, value))), AddFilterEntitiesCompleted3);
                }
                while ((object)AddFilterEntitiesCompleted2 != (object)AddFilterEntitiesCompleted3);
            }
            remove {
                AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted2;
                AddFilterEntitiesCompleted2 = this.AddFilterEntitiesCompleted1;
                AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted3;
                do {
                    AddFilterEntitiesCompleted3 = AddFilterEntitiesCompleted2;
                    AddFilterEntitiesCompleted2 = System.Threading.Interlocked.CompareExchange<AddFilterEntitiesCompletedEventHandler>(ref this.AddFilterEntitiesCompleted1, ((AddFilterEntitiesCompletedEventHandler)(System.Delegate.Remove(AddFilterEntitiesCompleted3, value))), AddFilterEntitiesCompleted3);
                }
                while ((object)AddFilterEntitiesCompleted2 != (object)AddFilterEntitiesCompleted3);
            }
        }
        
        /// <remarks/>
        public event RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted {
            add {
                RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted2;
                RemoveFilterEntitiesCompleted2 = this.RemoveFilterEntitiesCompleted1;
                RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted3;
                do {
                    RemoveFilterEntitiesCompleted3 = RemoveFilterEntitiesCompleted2;
                    RemoveFilterEntitiesCompleted2 = System.Threading.Interlocked.CompareExchange<RemoveFilterEntitiesCompletedEventHandler>(ref this.RemoveFilterEntitiesCompleted1, ((RemoveFilterEntitiesCompletedEventHandler)(System.Delegate.Combine(RemoveFilterEntitiesCompleted3, value))), RemoveFilterEntitiesCompleted3);
                }
                while ((object)RemoveFilterEntitiesCompleted2 != (object)RemoveFilterEntitiesCompleted3);
            }
            remove {
                RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted2;
                RemoveFilterEntitiesCompleted2 = this.RemoveFilterEntitiesCompleted1;
                RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted3;
                do {
                    RemoveFilterEntitiesCompleted3 = RemoveFilterEntitiesCompleted2;
                    RemoveFilterEntitiesCompleted2 = System.Threading.Interlocked.CompareExchange<RemoveFilterEntitiesCompletedEventHandler>(ref this.RemoveFilterEntitiesCompleted1, ((RemoveFilterEntitiesCompletedEventHandler)(System.Delegate.Remove(RemoveFilterEntitiesCompleted3, value))), RemoveFilterEntitiesCompleted3);
                }
                while ((object)RemoveFilterEntitiesCompleted2 != (object)RemoveFilterEntitiesCompleted3);
            }
        }
        
        /// <remarks/>
        public event RemoveFilterCompletedEventHandler RemoveFilterCompleted {
            add {
                RemoveFilterCompletedEventHandler RemoveFilterCompleted2;
                RemoveFilterCompleted2 = this.RemoveFilterCompleted1;
                RemoveFilterCompletedEventHandler RemoveFilterCompleted3;
                do {
                    RemoveFilterCompleted3 = RemoveFilterCompleted2;
                    RemoveFilterCompleted2 = System.Threading.Interlocked.CompareExchange<RemoveFilterCompletedEventHandler>(ref this.RemoveFilterCompleted1, ((RemoveFilterCompletedEventHandler)(System.Delegate.Combine(RemoveFilterCompleted3, value))), RemoveFilterCompleted3);
                }
                while ((object)RemoveFilterCompleted2 != (object)RemoveFilterCompleted3);
            }
            remove {
                RemoveFilterCompletedEventHandler RemoveFilterCompleted2;
                RemoveFilterCompleted2 = this.RemoveFilterCompleted1;
                RemoveFilterCompletedEventHandler RemoveFilterCompleted3;
                do {
                    RemoveFilterCompleted3 = RemoveFilterCompleted2;
                    RemoveFilterCompleted2 = System.Threading.Interlocked.CompareExchange<RemoveFilterCompletedEventHandler>(ref this.RemoveFilterCompleted1, ((RemoveFilterCompletedEventHandler)(System.Delegate.Remove(RemoveFilterCompleted3, value))), RemoveFilterCompleted3);
                }
                while ((object)RemoveFilterCompleted2 != (object)RemoveFilterCompleted3);
            }
        }
        
        /// <remarks/>
        public event SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted {
            add {
                SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted2;
                SetCollectorPageSizeCompleted2 = this.SetCollectorPageSizeCompleted1;
                SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted3;
                do {
                    SetCollectorPageSizeCompleted3 = SetCollectorPageSizeCompleted2;
                    SetCollectorPageSizeCompleted2 = System.Threading.Interlocked.CompareExchange<SetCollectorPageSizeCompletedEventHandler>(ref this.SetCollectorPageSizeCompleted1, ((SetCollectorPageSizeCompletedEventHandler)(System.Delegate.Combine(SetCollectorPageSizeCompleted3, value))), SetCollectorPageSizeCompleted3);
                }
                while ((object)SetCollectorPageSizeCompleted2 != (object)SetCollectorPageSizeCompleted3);
            }
            remove {
                SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted2;
                SetCollectorPageSizeCompleted2 = this.SetCollectorPageSizeCompleted1;
                SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted3;
                do {
                    SetCollectorPageSizeCompleted3 = SetCollectorPageSizeCompleted2;
                    SetCollectorPageSizeCompleted2 = System.Threading.Interlocked.CompareExchange<SetCollectorPageSizeCompletedEventHandler>(ref this.SetCollectorPageSizeCompleted1, ((SetCollectorPageSizeCompletedEventHandler)(System.Delegate.Remove(SetCollectorPageSizeCompleted3, value))), SetCollectorPageSizeCompleted3);
                }
                while ((object)SetCollectorPageSizeCompleted2 != (object)SetCollectorPageSizeCompleted3);
            }
        }
        
        /// <remarks/>
        public event RewindCollectorCompletedEventHandler RewindCollectorCompleted {
            add {
                RewindCollectorCompletedEventHandler RewindCollectorCompleted2;
                RewindCollectorCompleted2 = this.RewindCollectorCompleted1;
                RewindCollectorCompletedEventHandler RewindCollectorCompleted3;
                do {
                    RewindCollectorCompleted3 = RewindCollectorCompleted2;
                    RewindCollectorCompleted2 = System.Threading.Interlocked.CompareExchange<RewindCollectorCompletedEventHandler>(ref this.RewindCollectorCompleted1, ((RewindCollectorCompletedEventHandler)(System.Delegate.Combine(RewindCollectorCompleted3, value))), RewindCollectorCompleted3);
                }
                while ((object)RewindCollectorCompleted2 != (object)RewindCollectorCompleted3);
            }
            remove {
                RewindCollectorCompletedEventHandler RewindCollectorCompleted2;
                RewindCollectorCompleted2 = this.RewindCollectorCompleted1;
                RewindCollectorCompletedEventHandler RewindCollectorCompleted3;
                do {
                    RewindCollectorCompleted3 = RewindCollectorCompleted2;
                    RewindCollectorCompleted2 = System.Threading.Interlocked.CompareExchange<RewindCollectorCompletedEventHandler>(ref this.RewindCollectorCompleted1, ((RewindCollectorCompletedEventHandler)(System.Delegate.Remove(RewindCollectorCompleted3, value))), RewindCollectorCompleted3);
                }
                while ((object)RewindCollectorCompleted2 != (object)RewindCollectorCompleted3);
            }
        }
        
        /// <remarks/>
        public event ResetCollectorCompletedEventHandler ResetCollectorCompleted {
            add {
                ResetCollectorCompletedEventHandler ResetCollectorCompleted2;
                ResetCollectorCompleted2 = this.ResetCollectorCompleted1;
                ResetCollectorCompletedEventHandler ResetCollectorCompleted3;
                do {
                    ResetCollectorCompleted3 = ResetCollectorCompleted2;
                    ResetCollectorCompleted2 = System.Threading.Interlocked.CompareExchange<ResetCollectorCompletedEventHandler>(ref this.ResetCollectorCompleted1, ((ResetCollectorCompletedEventHandler)(System.Delegate.Combine(ResetCollectorCompleted3, value))), ResetCollectorCompleted3);
                }
                while ((object)ResetCollectorCompleted2 != (object)ResetCollectorCompleted3);
            }
            remove {
                ResetCollectorCompletedEventHandler ResetCollectorCompleted2;
                ResetCollectorCompleted2 = this.ResetCollectorCompleted1;
                ResetCollectorCompletedEventHandler ResetCollectorCompleted3;
                do {
                    ResetCollectorCompleted3 = ResetCollectorCompleted2;
                    ResetCollectorCompleted2 = System.Threading.Interlocked.CompareExchange<ResetCollectorCompletedEventHandler>(ref this.ResetCollectorCompleted1, ((ResetCollectorCompletedEventHandler)(System.Delegate.Remove(ResetCollectorCompleted3, value))), ResetCollectorCompleted3);
                }
                while ((object)ResetCollectorCompleted2 != (object)ResetCollectorCompleted3);
            }
        }
        
        /// <remarks/>
        public event DestroyCollectorCompletedEventHandler DestroyCollectorCompleted {
            add {
                DestroyCollectorCompletedEventHandler DestroyCollectorCompleted2;
                DestroyCollectorCompleted2 = this.DestroyCollectorCompleted1;
                DestroyCollectorCompletedEventHandler DestroyCollectorCompleted3;
                do {
                    DestroyCollectorCompleted3 = DestroyCollectorCompleted2;
                    DestroyCollectorCompleted2 = System.Threading.Interlocked.CompareExchange<DestroyCollectorCompletedEventHandler>(ref this.DestroyCollectorCompleted1, ((DestroyCollectorCompletedEventHandler)(System.Delegate.Combine(DestroyCollectorCompleted3, value))), DestroyCollectorCompleted3);
                }
                while ((object)DestroyCollectorCompleted2 != (object)DestroyCollectorCompleted3);
            }
            remove {
                DestroyCollectorCompletedEventHandler DestroyCollectorCompleted2;
                DestroyCollectorCompleted2 = this.DestroyCollectorCompleted1;
                DestroyCollectorCompletedEventHandler DestroyCollectorCompleted3;
                do {
                    DestroyCollectorCompleted3 = DestroyCollectorCompleted2;
                    DestroyCollectorCompleted2 = System.Threading.Interlocked.CompareExchange<DestroyCollectorCompletedEventHandler>(ref this.DestroyCollectorCompleted1, ((DestroyCollectorCompletedEventHandler)(System.Delegate.Remove(DestroyCollectorCompleted3, value))), DestroyCollectorCompleted3);
                }
                while ((object)DestroyCollectorCompleted2 != (object)DestroyCollectorCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted {
            add {
                QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted2;
                QueryTpmAttestationReportCompleted2 = this.QueryTpmAttestationReportCompleted1;
                QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted3;
                do {
                    QueryTpmAttestationReportCompleted3 = QueryTpmAttestationReportCompleted2;
                    QueryTpmAttestationReportCompleted2 = System.Threading.Interlocked.CompareExchange<QueryTpmAttestationReportCompletedEventHandler>(ref this.QueryTpmAttestationReportCompleted1, ((QueryTpmAttestationReportCompletedEventHandler)(System.Delegate.Combine(QueryTpmAttestationReportCompleted3, value))), QueryTpmAttestationReportCompleted3);
                }
                while ((object)QueryTpmAttestationReportCompleted2 != (object)QueryTpmAttestationReportCompleted3);
            }
            remove {
                QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted2;
                QueryTpmAttestationReportCompleted2 = this.QueryTpmAttestationReportCompleted1;
                QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted3;
                do {
                    QueryTpmAttestationReportCompleted3 = QueryTpmAttestationReportCompleted2;
                    QueryTpmAttestationReportCompleted2 = System.Threading.Interlocked.CompareExchange<QueryTpmAttestationReportCompletedEventHandler>(ref this.QueryTpmAttestationReportCompleted1, ((QueryTpmAttestationReportCompletedEventHandler)(System.Delegate.Remove(QueryTpmAttestationReportCompleted3, value))), QueryTpmAttestationReportCompleted3);
                }
                while ((object)QueryTpmAttestationReportCompleted2 != (object)QueryTpmAttestationReportCompleted3);
            }
        }
        
        /// <remarks/>
        public event QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted {
            add {
                QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted2;
                QueryHostConnectionInfoCompleted2 = this.QueryHostConnectionInfoCompleted1;
                QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted3;
                do {
                    QueryHostConnectionInfoCompleted3 = QueryHostConnectionInfoCompleted2;
                    QueryHostConnectionInfoCompleted2 = System.Threading.Interlocked.CompareExchange<QueryHostConnectionInfoCompletedEventHandler>(ref this.QueryHostConnectionInfoCompleted1, ((QueryHostConnectionInfoCompletedEventHandler)(System.Delegate.Combine(QueryHostConnectionInfoCompleted3, value))), QueryHostConnectionInfoCompleted3);
                }
                while ((object)QueryHostConnectionInfoCompleted2 != (object)QueryHostConnectionInfoCompleted3);
            }
            remove {
                QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted2;
                QueryHostConnectionInfoCompleted2 = this.QueryHostConnectionInfoCompleted1;
                QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted3;
                do {
                    QueryHostConnectionInfoCompleted3 = QueryHostConnectionInfoCompleted2;
                    QueryHostConnectionInfoCompleted2 = System.Threading.Interlocked.CompareExchange<QueryHostConnectionInfoCompletedEventHandler>(ref this.QueryHostConnectionInfoCompleted1, ((QueryHostConnectionInfoCompletedEventHandler)(System.Delegate.Remove(QueryHostConnectionInfoCompleted3, value))), QueryHostConnectionInfoCompleted3);
                }
                while ((object)QueryHostConnectionInfoCompleted2 != (object)QueryHostConnectionInfoCompleted3);
            }
        }
        
        /// <remarks/>
        public event UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted {
            add {
                UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted2;
                UpdateSystemResourcesCompleted2 = this.UpdateSystemResourcesCompleted1;
                UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted3;
                do {
                    UpdateSystemResourcesCompleted3 = UpdateSystemResourcesCompleted2;
                    UpdateSystemResourcesCompleted2 = System.Threading.Interlocked.CompareExchange<UpdateSystemResourcesCompletedEventHandler>(ref this.UpdateSystemResourcesCompleted1, ((UpdateSystemResourcesCompletedEventHandler)(System.Delegate.Combine(UpdateSystemResourcesCompleted3, value))), UpdateSystemResourcesCompleted3);
                }
                while ((object)UpdateSystemResourcesCompleted2 != (object)UpdateSystemResourcesCompleted3);
            }
            remove {
                UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted2;
                UpdateSystemResourcesCompleted2 = this.UpdateSystemResourcesCompleted1;
                UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted3;
                do {
                    UpdateSystemResourcesCompleted3 = UpdateSystemResourcesCompleted2;
                    UpdateSystemResourcesCompleted2 = System.Threading.Interlocked.CompareExchange<UpdateSystemResourcesCompletedEventHandler>(ref this.UpdateSystemResourcesCompleted1, ((UpdateSystemResourcesCompletedEventHandler)(System.Delegate.Remove(UpdateSystemResourcesCompleted3, value))), UpdateSystemResourcesCompleted3);
                }
                while ((object)UpdateSystemResourcesCompleted2 != (object)UpdateSystemResourcesCompleted3);
            }
        }
        
        /// <remarks/>
        public event UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted {
            add {
                UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted2;
                UpdateSystemSwapConfigurationCompleted2 = this.UpdateSystemSwapConfigurationCompleted1;
                UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted3;
                do {
                    UpdateSystemSwapConfigurationCompleted3 = UpdateSystemSwapConfigurationCompleted2;
                    UpdateSystemSwapConfigurationCompleted2 = System.Threading.Interlocked.CompareExchange<UpdateSystemSwapConfigurationCompletedEventHandler>(ref this.UpdateSystemSwapConfigurationCompleted1, ((UpdateSystemSwapConfigurationCompletedEventHandler)(System.Delegate.Combine(UpdateSystemSwapConfigurationCompleted3, value))), UpdateSystemSwapConfigurationCompleted3);
                }
                while ((object)UpdateSystemSwapConfigurationCompleted2 != (object)UpdateSystemSwapConfigurationCompleted3);
            }
            remove {
                UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted2;
                UpdateSystemSwapConfigurationCompleted2 = this.UpdateSystemSwapConfigurationCompleted1;
                UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted3;
                do {
                    UpdateSystemSwapConfigurationCompleted3 = UpdateSystemSwapConfigurationCompleted2;
                    UpdateSystemSwapConfigurationCompleted2 = System.Threading.Interlocked.CompareExchange<UpdateSystemSwapConfigurationCompletedEventHandler>(ref this.UpdateSystemSwapConfigurationCompleted1, ((UpdateSystemSwapConfigurationCompletedEventHandler)(System.Delegate.Remove(UpdateSystemSwapConfigurationCompleted3, value))), UpdateSystemSwapConfigurationCompleted3);
                }
                while ((object)UpdateSystemSwapConfigurationCompleted2 != (object)UpdateSystemSwapConfigurationCompleted3);
            }
        }
        
        /// <remarks/>
        public event ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted {
            add {
                ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted2;
                ReconnectHost_TaskCompleted2 = this.ReconnectHost_TaskCompleted1;
                ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted3;
                do {
                    ReconnectHost_TaskCompleted3 = ReconnectHost_TaskCompleted2;
                    ReconnectHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<ReconnectHost_TaskCompletedEventHandler>(ref this.ReconnectHost_TaskCompleted1, ((ReconnectHost_TaskCompletedEventHandler)(System.Delegate.Combine(ReconnectHost_TaskCompleted3, value))), ReconnectHost_TaskCompleted3);
                }
                while ((object)ReconnectHost_TaskCompleted2 != (object)ReconnectHost_TaskCompleted3);
            }
            remove {
                ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted2;
                ReconnectHost_TaskCompleted2 = this.ReconnectHost_TaskCompleted1;
                ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted3;
                do {
                    ReconnectHost_TaskCompleted3 = ReconnectHost_TaskCompleted2;
                    ReconnectHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<ReconnectHost_TaskCompletedEventHandler>(ref this.ReconnectHost_TaskCompleted1, ((ReconnectHost_TaskCompletedEventHandler)(System.Delegate.Remove(ReconnectHost_TaskCompleted3, value))), ReconnectHost_TaskCompleted3);
                }
                while ((object)ReconnectHost_TaskCompleted2 != (object)ReconnectHost_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted {
            add {
                DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted2;
                DisconnectHost_TaskCompleted2 = this.DisconnectHost_TaskCompleted1;
                DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted3;
                do {
                    DisconnectHost_TaskCompleted3 = DisconnectHost_TaskCompleted2;
                    DisconnectHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<DisconnectHost_TaskCompletedEventHandler>(ref this.DisconnectHost_TaskCompleted1, ((DisconnectHost_TaskCompletedEventHandler)(System.Delegate.Combine(DisconnectHost_TaskCompleted3, value))), DisconnectHost_TaskCompleted3);
                }
                while ((object)DisconnectHost_TaskCompleted2 != (object)DisconnectHost_TaskCompleted3);
            }
            remove {
                DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted2;
                DisconnectHost_TaskCompleted2 = this.DisconnectHost_TaskCompleted1;
                DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted3;
                do {
                    DisconnectHost_TaskCompleted3 = DisconnectHost_TaskCompleted2;
                    DisconnectHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<DisconnectHost_TaskCompletedEventHandler>(ref this.DisconnectHost_TaskCompleted1, ((DisconnectHost_TaskCompletedEventHandler)(System.Delegate.Remove(DisconnectHost_TaskCompleted3, value))), DisconnectHost_TaskCompleted3);
                }
                while ((object)DisconnectHost_TaskCompleted2 != (object)DisconnectHost_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted {
            add {
                EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted2;
                EnterMaintenanceMode_TaskCompleted2 = this.EnterMaintenanceMode_TaskCompleted1;
                EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted3;
                do {
                    EnterMaintenanceMode_TaskCompleted3 = EnterMaintenanceMode_TaskCompleted2;
                    EnterMaintenanceMode_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<EnterMaintenanceMode_TaskCompletedEventHandler>(ref this.EnterMaintenanceMode_TaskCompleted1, ((EnterMaintenanceMode_TaskCompletedEventHandler)(System.Delegate.Combine(EnterMaintenanceMode_TaskCompleted3, value))), EnterMaintenanceMode_TaskCompleted3);
                }
                while ((object)EnterMaintenanceMode_TaskCompleted2 != (object)EnterMaintenanceMode_TaskCompleted3);
            }
            remove {
                EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted2;
                EnterMaintenanceMode_TaskCompleted2 = this.EnterMaintenanceMode_TaskCompleted1;
                EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted3;
                do {
                    EnterMaintenanceMode_TaskCompleted3 = EnterMaintenanceMode_TaskCompleted2;
                    EnterMaintenanceMode_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<EnterMaintenanceMode_TaskCompletedEventHandler>(ref this.EnterMaintenanceMode_TaskCompleted1, ((EnterMaintenanceMode_TaskCompletedEventHandler)(System.Delegate.Remove(EnterMaintenanceMode_TaskCompleted3, value))), EnterMaintenanceMode_TaskCompleted3);
                }
                while ((object)EnterMaintenanceMode_TaskCompleted2 != (object)EnterMaintenanceMode_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted {
            add {
                ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted2;
                ExitMaintenanceMode_TaskCompleted2 = this.ExitMaintenanceMode_TaskCompleted1;
                ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted3;
                do {
                    ExitMaintenanceMode_TaskCompleted3 = ExitMaintenanceMode_TaskCompleted2;
                    ExitMaintenanceMode_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<ExitMaintenanceMode_TaskCompletedEventHandler>(ref this.ExitMaintenanceMode_TaskCompleted1, ((ExitMaintenanceMode_TaskCompletedEventHandler)(System.Delegate.Combine(ExitMaintenanceMode_TaskCompleted3, value))), ExitMaintenanceMode_TaskCompleted3);
                }
                while ((object)ExitMaintenanceMode_TaskCompleted2 != (object)ExitMaintenanceMode_TaskCompleted3);
            }
            remove {
                ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted2;
                ExitMaintenanceMode_TaskCompleted2 = this.ExitMaintenanceMode_TaskCompleted1;
                ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted3;
                do {
                    ExitMaintenanceMode_TaskCompleted3 = ExitMaintenanceMode_TaskCompleted2;
                    ExitMaintenanceMode_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<ExitMaintenanceMode_TaskCompletedEventHandler>(ref this.ExitMaintenanceMode_TaskCompleted1, ((ExitMaintenanceMode_TaskCompletedEventHandler)(System.Delegate.Remove(ExitMaintenanceMode_TaskCompleted3, value))), ExitMaintenanceMode_TaskCompleted3);
                }
                while ((object)ExitMaintenanceMode_TaskCompleted2 != (object)ExitMaintenanceMode_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted {
            add {
                RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted2;
                RebootHost_TaskCompleted2 = this.RebootHost_TaskCompleted1;
                RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted3;
                do {
                    RebootHost_TaskCompleted3 = RebootHost_TaskCompleted2;
                    RebootHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<RebootHost_TaskCompletedEventHandler>(ref this.RebootHost_TaskCompleted1, ((RebootHost_TaskCompletedEventHandler)(System.Delegate.Combine(RebootHost_TaskCompleted3, value))), RebootHost_TaskCompleted3);
                }
                while ((object)RebootHost_TaskCompleted2 != (object)RebootHost_TaskCompleted3);
            }
            remove {
                RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted2;
                RebootHost_TaskCompleted2 = this.RebootHost_TaskCompleted1;
                RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted3;
                do {
                    RebootHost_TaskCompleted3 = RebootHost_TaskCompleted2;
                    RebootHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<RebootHost_TaskCompletedEventHandler>(ref this.RebootHost_TaskCompleted1, ((RebootHost_TaskCompletedEventHandler)(System.Delegate.Remove(RebootHost_TaskCompleted3, value))), RebootHost_TaskCompleted3);
                }
                while ((object)RebootHost_TaskCompleted2 != (object)RebootHost_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted {
            add {
                ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted2;
                ShutdownHost_TaskCompleted2 = this.ShutdownHost_TaskCompleted1;
                ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted3;
                do {
                    ShutdownHost_TaskCompleted3 = ShutdownHost_TaskCompleted2;
                    ShutdownHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<ShutdownHost_TaskCompletedEventHandler>(ref this.ShutdownHost_TaskCompleted1, ((ShutdownHost_TaskCompletedEventHandler)(System.Delegate.Combine(ShutdownHost_TaskCompleted3, value))), ShutdownHost_TaskCompleted3);
                }
                while ((object)ShutdownHost_TaskCompleted2 != (object)ShutdownHost_TaskCompleted3);
            }
            remove {
                ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted2;
                ShutdownHost_TaskCompleted2 = this.ShutdownHost_TaskCompleted1;
                ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted3;
                do {
                    ShutdownHost_TaskCompleted3 = ShutdownHost_TaskCompleted2;
                    ShutdownHost_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<ShutdownHost_TaskCompletedEventHandler>(ref this.ShutdownHost_TaskCompleted1, ((ShutdownHost_TaskCompletedEventHandler)(System.Delegate.Remove(ShutdownHost_TaskCompleted3, value))), ShutdownHost_TaskCompleted3);
                }
                while ((object)ShutdownHost_TaskCompleted2 != (object)ShutdownHost_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted {
            add {
                PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted2;
                PowerDownHostToStandBy_TaskCompleted2 = this.PowerDownHostToStandBy_TaskCompleted1;
                PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted3;
                do {
                    PowerDownHostToStandBy_TaskCompleted3 = PowerDownHostToStandBy_TaskCompleted2;
                    PowerDownHostToStandBy_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<PowerDownHostToStandBy_TaskCompletedEventHandler>(ref this.PowerDownHostToStandBy_TaskCompleted1, ((PowerDownHostToStandBy_TaskCompletedEventHandler)(System.Delegate.Combine(PowerDownHostToStandBy_TaskCompleted3, value))), PowerDownHostToStandBy_TaskCompleted3);
                }
                while ((object)PowerDownHostToStandBy_TaskCompleted2 != (object)PowerDownHostToStandBy_TaskCompleted3);
            }
            remove {
                PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted2;
                PowerDownHostToStandBy_TaskCompleted2 = this.PowerDownHostToStandBy_TaskCompleted1;
                PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted3;
                do {
                    PowerDownHostToStandBy_TaskCompleted3 = PowerDownHostToStandBy_TaskCompleted2;
                    PowerDownHostToStandBy_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<PowerDownHostToStandBy_TaskCompletedEventHandler>(ref this.PowerDownHostToStandBy_TaskCompleted1, ((PowerDownHostToStandBy_TaskCompletedEventHandler)(System.Delegate.Remove(PowerDownHostToStandBy_TaskCompleted3, value))), PowerDownHostToStandBy_TaskCompleted3);
                }
                while ((object)PowerDownHostToStandBy_TaskCompleted2 != (object)PowerDownHostToStandBy_TaskCompleted3);
            }
        }
        
        /// <remarks/>
        public event PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted {
            add {
                PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted2;
                PowerUpHostFromStandBy_TaskCompleted2 = this.PowerUpHostFromStandBy_TaskCompleted1;
                PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted3;
                do {
                    PowerUpHostFromStandBy_TaskCompleted3 = PowerUpHostFromStandBy_TaskCompleted2;
                    PowerUpHostFromStandBy_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<PowerUpHostFromStandBy_TaskCompletedEventHandler>(ref this.PowerUpHostFromStandBy_TaskCompleted1, ((PowerUpHostFromStandBy_TaskCompletedEventHandler)(System.Delegate.Combine(PowerUpHostFromStandBy_TaskCompleted3, value))), PowerUpHostFromStandBy_TaskCompleted3);
                }
                while ((object)PowerUpHostFromStandBy_TaskCompleted2 != (object)PowerUpHostFromStandBy_TaskCompleted3);
            }
            remove {
                PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted2;
                PowerUpHostFromStandBy_TaskCompleted2 = this.PowerUpHostFromStandBy_TaskCompleted1;
                PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted3;
                do {
                    PowerUpHostFromStandBy_TaskCompleted3 = PowerUpHostFromStandBy_TaskCompleted2;
                    PowerUpHostFromStandBy_TaskCompleted2 = System.Threading.Interlocked.CompareExchange<PowerUpHostFromStandBy_TaskCompletedEventHandler>(ref this.PowerUpHostFromStandBy_TaskCompleted1, ((PowerUpHostFromStandBy_TaskCompletedEventHandler)(System.Delegate.Remove(PowerUpHostFromStandBy_TaskCompleted3, value))), PowerUpHostFromStandBy_TaskCompleted3);
                }
                while ((object)PowerUpHostFromStandBy_TaskCompleted2 != (object)PowerUpHostFromStandBy_TaskCompleted3);
            }
        }
    }
}
