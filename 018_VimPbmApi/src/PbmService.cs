namespace VimPbmApi {
    using System;
    using VimSpsApi;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PbmBinding", Namespace="urn:pbm")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCompliancePolicyStatus[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmAssignDefaultRequirementProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmResetDefaultRequirementProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryDefaultRequirementProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryAssociatedEntityRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryAssociatedProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmReconfigureVmAssociationsRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryAssociatedProfilesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmRetrieveContentRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmDeleteRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmUpdateRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCreateRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFetchCapabilitySchemaRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFetchCapabilityMetadataRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFetchVendorInfoRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFetchResourceTypeRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCheckCompatibilityWithSpecRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCheckCompatibilityRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryMatchingHubWithSpecRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryMatchingHubRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFetchRollupComplianceResultRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCheckRollupComplianceRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFetchComplianceResultRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCheckComplianceRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmRetrieveServiceContentRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmServerObjectRef[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityInstance[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityMetadata[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityConstraintInstance[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityPropertyInstance[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityPropertyMetadata[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityMetadataPerCategory[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityVendorResourceTypeInfo[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilityVendorNamespaceInfo[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilitySchema[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmComplianceResult[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(short[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmFindApplicableDefaultProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmPlacementCompatibilityResult[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmPlacementHub[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmDefaultProfileInfo[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmProfile[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmProfileId[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmProfileOperationOutcome[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmProfileType[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryProfileResult[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmProfileResourceType[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmCapabilitySubProfile[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmDatastoreSpaceStatistics[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicProperty[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeyAnyValue[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocalizableMessage[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQueryDefaultRequirementProfilesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(string[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedObjectReference[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(bool[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sbyte[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(int[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmResetVSanDefaultProfileRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmRollupComplianceResult[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodFault[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(long[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PbmQuerySpaceStatsForStorageContainerRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicArray))]
    public class PbmService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private vcSessionCookie vcSessionCookieValueField;
        
        private System.Threading.SendOrPostCallback PbmRetrieveServiceContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmCheckComplianceOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFetchComplianceResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmCheckRollupComplianceOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFetchRollupComplianceResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryMatchingHubOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryMatchingHubWithSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmCheckCompatibilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmCheckCompatibilityWithSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFetchResourceTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFetchVendorInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFetchCapabilityMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFetchCapabilitySchemaOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmCreateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmRetrieveContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryAssociatedProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryAssociatedProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmReconfigureVmAssociationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryAssociatedEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryDefaultRequirementProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmResetDefaultRequirementProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmAssignDefaultRequirementProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmFindApplicableDefaultProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQueryDefaultRequirementProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmResetVSanDefaultProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PbmQuerySpaceStatsForStorageContainerOperationCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfile[] PbmRetrieveContent_1_0(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profileIds")] PbmProfileId[] profileIds) {
            this.actionOverride = "urn:pbm/1.0";
            try {
                object[] results = this.Invoke("PbmRetrieveContent", new object[] {
                            _this,
                            profileIds});
                return ((PbmProfile[])(results[0]));
            }
            finally {
                this.actionOverride = null;
            }
        }
        
        private string actionOverride;
        
        /// <remarks/>
        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) {
            if (this.actionOverride != null) {
                request.Headers.Set("SOAPAction", "\"" + this.actionOverride + "\"");
            }
            return base.GetWebResponse(request);
        }
        
        /// <remarks/>
        public PbmService() {
            this.Url = "http://localhost/pbm/services/pbmService";
        }

        public vcSessionCookie vcSessionCookieValue {
            get {
                return this.vcSessionCookieValueField;
            }
            set {
                this.vcSessionCookieValueField = value;
            }
        }

        /// <remarks/>
        public event PbmRetrieveServiceContentCompletedEventHandler PbmRetrieveServiceContentCompleted;
        
        /// <remarks/>
        public event PbmCheckComplianceCompletedEventHandler PbmCheckComplianceCompleted;
        
        /// <remarks/>
        public event PbmFetchComplianceResultCompletedEventHandler PbmFetchComplianceResultCompleted;
        
        /// <remarks/>
        public event PbmCheckRollupComplianceCompletedEventHandler PbmCheckRollupComplianceCompleted;
        
        /// <remarks/>
        public event PbmFetchRollupComplianceResultCompletedEventHandler PbmFetchRollupComplianceResultCompleted;
        
        /// <remarks/>
        public event PbmQueryMatchingHubCompletedEventHandler PbmQueryMatchingHubCompleted;
        
        /// <remarks/>
        public event PbmQueryMatchingHubWithSpecCompletedEventHandler PbmQueryMatchingHubWithSpecCompleted;
        
        /// <remarks/>
        public event PbmCheckCompatibilityCompletedEventHandler PbmCheckCompatibilityCompleted;
        
        /// <remarks/>
        public event PbmCheckCompatibilityWithSpecCompletedEventHandler PbmCheckCompatibilityWithSpecCompleted;
        
        /// <remarks/>
        public event PbmFetchResourceTypeCompletedEventHandler PbmFetchResourceTypeCompleted;
        
        /// <remarks/>
        public event PbmFetchVendorInfoCompletedEventHandler PbmFetchVendorInfoCompleted;
        
        /// <remarks/>
        public event PbmFetchCapabilityMetadataCompletedEventHandler PbmFetchCapabilityMetadataCompleted;
        
        /// <remarks/>
        public event PbmFetchCapabilitySchemaCompletedEventHandler PbmFetchCapabilitySchemaCompleted;
        
        /// <remarks/>
        public event PbmCreateCompletedEventHandler PbmCreateCompleted;
        
        /// <remarks/>
        public event PbmUpdateCompletedEventHandler PbmUpdateCompleted;
        
        /// <remarks/>
        public event PbmDeleteCompletedEventHandler PbmDeleteCompleted;
        
        /// <remarks/>
        public event PbmQueryProfileCompletedEventHandler PbmQueryProfileCompleted;
        
        /// <remarks/>
        public event PbmRetrieveContentCompletedEventHandler PbmRetrieveContentCompleted;
        
        /// <remarks/>
        public event PbmQueryAssociatedProfilesCompletedEventHandler PbmQueryAssociatedProfilesCompleted;
        
        /// <remarks/>
        public event PbmQueryAssociatedProfileCompletedEventHandler PbmQueryAssociatedProfileCompleted;
        
        /// <remarks/>
        public event PbmReconfigureVmAssociationsCompletedEventHandler PbmReconfigureVmAssociationsCompleted;
        
        /// <remarks/>
        public event PbmQueryAssociatedEntityCompletedEventHandler PbmQueryAssociatedEntityCompleted;
        
        /// <remarks/>
        public event PbmQueryDefaultRequirementProfileCompletedEventHandler PbmQueryDefaultRequirementProfileCompleted;
        
        /// <remarks/>
        public event PbmResetDefaultRequirementProfileCompletedEventHandler PbmResetDefaultRequirementProfileCompleted;
        
        /// <remarks/>
        public event PbmAssignDefaultRequirementProfileCompletedEventHandler PbmAssignDefaultRequirementProfileCompleted;
        
        /// <remarks/>
        public event PbmFindApplicableDefaultProfileCompletedEventHandler PbmFindApplicableDefaultProfileCompleted;
        
        /// <remarks/>
        public event PbmQueryDefaultRequirementProfilesCompletedEventHandler PbmQueryDefaultRequirementProfilesCompleted;
        
        /// <remarks/>
        public event PbmResetVSanDefaultProfileCompletedEventHandler PbmResetVSanDefaultProfileCompleted;
        
        /// <remarks/>
        public event PbmQuerySpaceStatsForStorageContainerCompletedEventHandler PbmQuerySpaceStatsForStorageContainerCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmServiceInstanceContent PbmRetrieveServiceContent(ManagedObjectReference _this) {
            object[] results = this.Invoke("PbmRetrieveServiceContent", new object[] {
                        _this});
            return ((PbmServiceInstanceContent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmRetrieveServiceContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmRetrieveServiceContent", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmServiceInstanceContent EndPbmRetrieveServiceContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmServiceInstanceContent)(results[0]));
        }
        
        /// <remarks/>
        public void PbmRetrieveServiceContentAsync(ManagedObjectReference _this) {
            this.PbmRetrieveServiceContentAsync(_this, null);
        }
        
        /// <remarks/>
        public void PbmRetrieveServiceContentAsync(ManagedObjectReference _this, object userState) {
            if ((this.PbmRetrieveServiceContentOperationCompleted == null)) {
                this.PbmRetrieveServiceContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmRetrieveServiceContentOperationCompleted);
            }
            this.InvokeAsync("PbmRetrieveServiceContent", new object[] {
                        _this}, this.PbmRetrieveServiceContentOperationCompleted, userState);
        }
        
        private void OnPbmRetrieveServiceContentOperationCompleted(object arg) {
            if ((this.PbmRetrieveServiceContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmRetrieveServiceContentCompleted(this, new PbmRetrieveServiceContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmComplianceResult[] PbmCheckCompliance(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] PbmServerObjectRef[] entities, PbmProfileId profile) {
            object[] results = this.Invoke("PbmCheckCompliance", new object[] {
                        _this,
                        entities,
                        profile});
            return ((PbmComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmCheckCompliance(ManagedObjectReference _this, PbmServerObjectRef[] entities, PbmProfileId profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmCheckCompliance", new object[] {
                        _this,
                        entities,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmComplianceResult[] EndPbmCheckCompliance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmCheckComplianceAsync(ManagedObjectReference _this, PbmServerObjectRef[] entities, PbmProfileId profile) {
            this.PbmCheckComplianceAsync(_this, entities, profile, null);
        }
        
        /// <remarks/>
        public void PbmCheckComplianceAsync(ManagedObjectReference _this, PbmServerObjectRef[] entities, PbmProfileId profile, object userState) {
            if ((this.PbmCheckComplianceOperationCompleted == null)) {
                this.PbmCheckComplianceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmCheckComplianceOperationCompleted);
            }
            this.InvokeAsync("PbmCheckCompliance", new object[] {
                        _this,
                        entities,
                        profile}, this.PbmCheckComplianceOperationCompleted, userState);
        }
        
        private void OnPbmCheckComplianceOperationCompleted(object arg) {
            if ((this.PbmCheckComplianceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmCheckComplianceCompleted(this, new PbmCheckComplianceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmComplianceResult[] PbmFetchComplianceResult(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] PbmServerObjectRef[] entities, PbmProfileId profile) {
            object[] results = this.Invoke("PbmFetchComplianceResult", new object[] {
                        _this,
                        entities,
                        profile});
            return ((PbmComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFetchComplianceResult(ManagedObjectReference _this, PbmServerObjectRef[] entities, PbmProfileId profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFetchComplianceResult", new object[] {
                        _this,
                        entities,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmComplianceResult[] EndPbmFetchComplianceResult(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFetchComplianceResultAsync(ManagedObjectReference _this, PbmServerObjectRef[] entities, PbmProfileId profile) {
            this.PbmFetchComplianceResultAsync(_this, entities, profile, null);
        }
        
        /// <remarks/>
        public void PbmFetchComplianceResultAsync(ManagedObjectReference _this, PbmServerObjectRef[] entities, PbmProfileId profile, object userState) {
            if ((this.PbmFetchComplianceResultOperationCompleted == null)) {
                this.PbmFetchComplianceResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFetchComplianceResultOperationCompleted);
            }
            this.InvokeAsync("PbmFetchComplianceResult", new object[] {
                        _this,
                        entities,
                        profile}, this.PbmFetchComplianceResultOperationCompleted, userState);
        }
        
        private void OnPbmFetchComplianceResultOperationCompleted(object arg) {
            if ((this.PbmFetchComplianceResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFetchComplianceResultCompleted(this, new PbmFetchComplianceResultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmRollupComplianceResult[] PbmCheckRollupCompliance(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] PbmServerObjectRef[] entity) {
            object[] results = this.Invoke("PbmCheckRollupCompliance", new object[] {
                        _this,
                        entity});
            return ((PbmRollupComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmCheckRollupCompliance(ManagedObjectReference _this, PbmServerObjectRef[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmCheckRollupCompliance", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmRollupComplianceResult[] EndPbmCheckRollupCompliance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmRollupComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmCheckRollupComplianceAsync(ManagedObjectReference _this, PbmServerObjectRef[] entity) {
            this.PbmCheckRollupComplianceAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void PbmCheckRollupComplianceAsync(ManagedObjectReference _this, PbmServerObjectRef[] entity, object userState) {
            if ((this.PbmCheckRollupComplianceOperationCompleted == null)) {
                this.PbmCheckRollupComplianceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmCheckRollupComplianceOperationCompleted);
            }
            this.InvokeAsync("PbmCheckRollupCompliance", new object[] {
                        _this,
                        entity}, this.PbmCheckRollupComplianceOperationCompleted, userState);
        }
        
        private void OnPbmCheckRollupComplianceOperationCompleted(object arg) {
            if ((this.PbmCheckRollupComplianceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmCheckRollupComplianceCompleted(this, new PbmCheckRollupComplianceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmRollupComplianceResult[] PbmFetchRollupComplianceResult(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] PbmServerObjectRef[] entity) {
            object[] results = this.Invoke("PbmFetchRollupComplianceResult", new object[] {
                        _this,
                        entity});
            return ((PbmRollupComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFetchRollupComplianceResult(ManagedObjectReference _this, PbmServerObjectRef[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFetchRollupComplianceResult", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmRollupComplianceResult[] EndPbmFetchRollupComplianceResult(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmRollupComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFetchRollupComplianceResultAsync(ManagedObjectReference _this, PbmServerObjectRef[] entity) {
            this.PbmFetchRollupComplianceResultAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void PbmFetchRollupComplianceResultAsync(ManagedObjectReference _this, PbmServerObjectRef[] entity, object userState) {
            if ((this.PbmFetchRollupComplianceResultOperationCompleted == null)) {
                this.PbmFetchRollupComplianceResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFetchRollupComplianceResultOperationCompleted);
            }
            this.InvokeAsync("PbmFetchRollupComplianceResult", new object[] {
                        _this,
                        entity}, this.PbmFetchRollupComplianceResultOperationCompleted, userState);
        }
        
        private void OnPbmFetchRollupComplianceResultOperationCompleted(object arg) {
            if ((this.PbmFetchRollupComplianceResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFetchRollupComplianceResultCompleted(this, new PbmFetchRollupComplianceResultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmPlacementHub[] PbmQueryMatchingHub(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hubsToSearch")] PbmPlacementHub[] hubsToSearch, PbmProfileId profile) {
            object[] results = this.Invoke("PbmQueryMatchingHub", new object[] {
                        _this,
                        hubsToSearch,
                        profile});
            return ((PbmPlacementHub[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryMatchingHub(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmProfileId profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryMatchingHub", new object[] {
                        _this,
                        hubsToSearch,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmPlacementHub[] EndPbmQueryMatchingHub(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmPlacementHub[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryMatchingHubAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmProfileId profile) {
            this.PbmQueryMatchingHubAsync(_this, hubsToSearch, profile, null);
        }
        
        /// <remarks/>
        public void PbmQueryMatchingHubAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmProfileId profile, object userState) {
            if ((this.PbmQueryMatchingHubOperationCompleted == null)) {
                this.PbmQueryMatchingHubOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryMatchingHubOperationCompleted);
            }
            this.InvokeAsync("PbmQueryMatchingHub", new object[] {
                        _this,
                        hubsToSearch,
                        profile}, this.PbmQueryMatchingHubOperationCompleted, userState);
        }
        
        private void OnPbmQueryMatchingHubOperationCompleted(object arg) {
            if ((this.PbmQueryMatchingHubCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryMatchingHubCompleted(this, new PbmQueryMatchingHubCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmPlacementHub[] PbmQueryMatchingHubWithSpec(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hubsToSearch")] PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec createSpec) {
            object[] results = this.Invoke("PbmQueryMatchingHubWithSpec", new object[] {
                        _this,
                        hubsToSearch,
                        createSpec});
            return ((PbmPlacementHub[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryMatchingHubWithSpec(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryMatchingHubWithSpec", new object[] {
                        _this,
                        hubsToSearch,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmPlacementHub[] EndPbmQueryMatchingHubWithSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmPlacementHub[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryMatchingHubWithSpecAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec createSpec) {
            this.PbmQueryMatchingHubWithSpecAsync(_this, hubsToSearch, createSpec, null);
        }
        
        /// <remarks/>
        public void PbmQueryMatchingHubWithSpecAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec createSpec, object userState) {
            if ((this.PbmQueryMatchingHubWithSpecOperationCompleted == null)) {
                this.PbmQueryMatchingHubWithSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryMatchingHubWithSpecOperationCompleted);
            }
            this.InvokeAsync("PbmQueryMatchingHubWithSpec", new object[] {
                        _this,
                        hubsToSearch,
                        createSpec}, this.PbmQueryMatchingHubWithSpecOperationCompleted, userState);
        }
        
        private void OnPbmQueryMatchingHubWithSpecOperationCompleted(object arg) {
            if ((this.PbmQueryMatchingHubWithSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryMatchingHubWithSpecCompleted(this, new PbmQueryMatchingHubWithSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmPlacementCompatibilityResult[] PbmCheckCompatibility(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hubsToSearch")] PbmPlacementHub[] hubsToSearch, PbmProfileId profile) {
            object[] results = this.Invoke("PbmCheckCompatibility", new object[] {
                        _this,
                        hubsToSearch,
                        profile});
            return ((PbmPlacementCompatibilityResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmCheckCompatibility(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmProfileId profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmCheckCompatibility", new object[] {
                        _this,
                        hubsToSearch,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmPlacementCompatibilityResult[] EndPbmCheckCompatibility(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmPlacementCompatibilityResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmCheckCompatibilityAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmProfileId profile) {
            this.PbmCheckCompatibilityAsync(_this, hubsToSearch, profile, null);
        }
        
        /// <remarks/>
        public void PbmCheckCompatibilityAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmProfileId profile, object userState) {
            if ((this.PbmCheckCompatibilityOperationCompleted == null)) {
                this.PbmCheckCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmCheckCompatibilityOperationCompleted);
            }
            this.InvokeAsync("PbmCheckCompatibility", new object[] {
                        _this,
                        hubsToSearch,
                        profile}, this.PbmCheckCompatibilityOperationCompleted, userState);
        }
        
        private void OnPbmCheckCompatibilityOperationCompleted(object arg) {
            if ((this.PbmCheckCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmCheckCompatibilityCompleted(this, new PbmCheckCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmPlacementCompatibilityResult[] PbmCheckCompatibilityWithSpec(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hubsToSearch")] PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec profileSpec) {
            object[] results = this.Invoke("PbmCheckCompatibilityWithSpec", new object[] {
                        _this,
                        hubsToSearch,
                        profileSpec});
            return ((PbmPlacementCompatibilityResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmCheckCompatibilityWithSpec(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec profileSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmCheckCompatibilityWithSpec", new object[] {
                        _this,
                        hubsToSearch,
                        profileSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmPlacementCompatibilityResult[] EndPbmCheckCompatibilityWithSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmPlacementCompatibilityResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmCheckCompatibilityWithSpecAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec profileSpec) {
            this.PbmCheckCompatibilityWithSpecAsync(_this, hubsToSearch, profileSpec, null);
        }
        
        /// <remarks/>
        public void PbmCheckCompatibilityWithSpecAsync(ManagedObjectReference _this, PbmPlacementHub[] hubsToSearch, PbmCapabilityProfileCreateSpec profileSpec, object userState) {
            if ((this.PbmCheckCompatibilityWithSpecOperationCompleted == null)) {
                this.PbmCheckCompatibilityWithSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmCheckCompatibilityWithSpecOperationCompleted);
            }
            this.InvokeAsync("PbmCheckCompatibilityWithSpec", new object[] {
                        _this,
                        hubsToSearch,
                        profileSpec}, this.PbmCheckCompatibilityWithSpecOperationCompleted, userState);
        }
        
        private void OnPbmCheckCompatibilityWithSpecOperationCompleted(object arg) {
            if ((this.PbmCheckCompatibilityWithSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmCheckCompatibilityWithSpecCompleted(this, new PbmCheckCompatibilityWithSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfileResourceType[] PbmFetchResourceType(ManagedObjectReference _this) {
            object[] results = this.Invoke("PbmFetchResourceType", new object[] {
                        _this});
            return ((PbmProfileResourceType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFetchResourceType(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFetchResourceType", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfileResourceType[] EndPbmFetchResourceType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfileResourceType[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFetchResourceTypeAsync(ManagedObjectReference _this) {
            this.PbmFetchResourceTypeAsync(_this, null);
        }
        
        /// <remarks/>
        public void PbmFetchResourceTypeAsync(ManagedObjectReference _this, object userState) {
            if ((this.PbmFetchResourceTypeOperationCompleted == null)) {
                this.PbmFetchResourceTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFetchResourceTypeOperationCompleted);
            }
            this.InvokeAsync("PbmFetchResourceType", new object[] {
                        _this}, this.PbmFetchResourceTypeOperationCompleted, userState);
        }
        
        private void OnPbmFetchResourceTypeOperationCompleted(object arg) {
            if ((this.PbmFetchResourceTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFetchResourceTypeCompleted(this, new PbmFetchResourceTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmCapabilityVendorResourceTypeInfo[] PbmFetchVendorInfo(ManagedObjectReference _this, PbmProfileResourceType resourceType) {
            object[] results = this.Invoke("PbmFetchVendorInfo", new object[] {
                        _this,
                        resourceType});
            return ((PbmCapabilityVendorResourceTypeInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFetchVendorInfo(ManagedObjectReference _this, PbmProfileResourceType resourceType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFetchVendorInfo", new object[] {
                        _this,
                        resourceType}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmCapabilityVendorResourceTypeInfo[] EndPbmFetchVendorInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmCapabilityVendorResourceTypeInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFetchVendorInfoAsync(ManagedObjectReference _this, PbmProfileResourceType resourceType) {
            this.PbmFetchVendorInfoAsync(_this, resourceType, null);
        }
        
        /// <remarks/>
        public void PbmFetchVendorInfoAsync(ManagedObjectReference _this, PbmProfileResourceType resourceType, object userState) {
            if ((this.PbmFetchVendorInfoOperationCompleted == null)) {
                this.PbmFetchVendorInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFetchVendorInfoOperationCompleted);
            }
            this.InvokeAsync("PbmFetchVendorInfo", new object[] {
                        _this,
                        resourceType}, this.PbmFetchVendorInfoOperationCompleted, userState);
        }
        
        private void OnPbmFetchVendorInfoOperationCompleted(object arg) {
            if ((this.PbmFetchVendorInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFetchVendorInfoCompleted(this, new PbmFetchVendorInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmCapabilityMetadataPerCategory[] PbmFetchCapabilityMetadata(ManagedObjectReference _this, PbmProfileResourceType resourceType, string vendorUuid) {
            object[] results = this.Invoke("PbmFetchCapabilityMetadata", new object[] {
                        _this,
                        resourceType,
                        vendorUuid});
            return ((PbmCapabilityMetadataPerCategory[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFetchCapabilityMetadata(ManagedObjectReference _this, PbmProfileResourceType resourceType, string vendorUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFetchCapabilityMetadata", new object[] {
                        _this,
                        resourceType,
                        vendorUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmCapabilityMetadataPerCategory[] EndPbmFetchCapabilityMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmCapabilityMetadataPerCategory[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFetchCapabilityMetadataAsync(ManagedObjectReference _this, PbmProfileResourceType resourceType, string vendorUuid) {
            this.PbmFetchCapabilityMetadataAsync(_this, resourceType, vendorUuid, null);
        }
        
        /// <remarks/>
        public void PbmFetchCapabilityMetadataAsync(ManagedObjectReference _this, PbmProfileResourceType resourceType, string vendorUuid, object userState) {
            if ((this.PbmFetchCapabilityMetadataOperationCompleted == null)) {
                this.PbmFetchCapabilityMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFetchCapabilityMetadataOperationCompleted);
            }
            this.InvokeAsync("PbmFetchCapabilityMetadata", new object[] {
                        _this,
                        resourceType,
                        vendorUuid}, this.PbmFetchCapabilityMetadataOperationCompleted, userState);
        }
        
        private void OnPbmFetchCapabilityMetadataOperationCompleted(object arg) {
            if ((this.PbmFetchCapabilityMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFetchCapabilityMetadataCompleted(this, new PbmFetchCapabilityMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/6.5", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmCapabilitySchema[] PbmFetchCapabilitySchema(ManagedObjectReference _this, string vendorUuid, [System.Xml.Serialization.XmlElementAttribute("lineOfService")] string[] lineOfService) {
            object[] results = this.Invoke("PbmFetchCapabilitySchema", new object[] {
                        _this,
                        vendorUuid,
                        lineOfService});
            return ((PbmCapabilitySchema[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFetchCapabilitySchema(ManagedObjectReference _this, string vendorUuid, string[] lineOfService, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFetchCapabilitySchema", new object[] {
                        _this,
                        vendorUuid,
                        lineOfService}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmCapabilitySchema[] EndPbmFetchCapabilitySchema(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmCapabilitySchema[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFetchCapabilitySchemaAsync(ManagedObjectReference _this, string vendorUuid, string[] lineOfService) {
            this.PbmFetchCapabilitySchemaAsync(_this, vendorUuid, lineOfService, null);
        }
        
        /// <remarks/>
        public void PbmFetchCapabilitySchemaAsync(ManagedObjectReference _this, string vendorUuid, string[] lineOfService, object userState) {
            if ((this.PbmFetchCapabilitySchemaOperationCompleted == null)) {
                this.PbmFetchCapabilitySchemaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFetchCapabilitySchemaOperationCompleted);
            }
            this.InvokeAsync("PbmFetchCapabilitySchema", new object[] {
                        _this,
                        vendorUuid,
                        lineOfService}, this.PbmFetchCapabilitySchemaOperationCompleted, userState);
        }
        
        private void OnPbmFetchCapabilitySchemaOperationCompleted(object arg) {
            if ((this.PbmFetchCapabilitySchemaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFetchCapabilitySchemaCompleted(this, new PbmFetchCapabilitySchemaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfileId PbmCreate(ManagedObjectReference _this, PbmCapabilityProfileCreateSpec createSpec) {
            object[] results = this.Invoke("PbmCreate", new object[] {
                        _this,
                        createSpec});
            return ((PbmProfileId)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmCreate(ManagedObjectReference _this, PbmCapabilityProfileCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmCreate", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfileId EndPbmCreate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfileId)(results[0]));
        }
        
        /// <remarks/>
        public void PbmCreateAsync(ManagedObjectReference _this, PbmCapabilityProfileCreateSpec createSpec) {
            this.PbmCreateAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void PbmCreateAsync(ManagedObjectReference _this, PbmCapabilityProfileCreateSpec createSpec, object userState) {
            if ((this.PbmCreateOperationCompleted == null)) {
                this.PbmCreateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmCreateOperationCompleted);
            }
            this.InvokeAsync("PbmCreate", new object[] {
                        _this,
                        createSpec}, this.PbmCreateOperationCompleted, userState);
        }
        
        private void OnPbmCreateOperationCompleted(object arg) {
            if ((this.PbmCreateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmCreateCompleted(this, new PbmCreateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        public void PbmUpdate(ManagedObjectReference _this, PbmProfileId profileId, PbmCapabilityProfileUpdateSpec updateSpec) {
            this.Invoke("PbmUpdate", new object[] {
                        _this,
                        profileId,
                        updateSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmUpdate(ManagedObjectReference _this, PbmProfileId profileId, PbmCapabilityProfileUpdateSpec updateSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmUpdate", new object[] {
                        _this,
                        profileId,
                        updateSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPbmUpdate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PbmUpdateAsync(ManagedObjectReference _this, PbmProfileId profileId, PbmCapabilityProfileUpdateSpec updateSpec) {
            this.PbmUpdateAsync(_this, profileId, updateSpec, null);
        }
        
        /// <remarks/>
        public void PbmUpdateAsync(ManagedObjectReference _this, PbmProfileId profileId, PbmCapabilityProfileUpdateSpec updateSpec, object userState) {
            if ((this.PbmUpdateOperationCompleted == null)) {
                this.PbmUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmUpdateOperationCompleted);
            }
            this.InvokeAsync("PbmUpdate", new object[] {
                        _this,
                        profileId,
                        updateSpec}, this.PbmUpdateOperationCompleted, userState);
        }
        
        private void OnPbmUpdateOperationCompleted(object arg) {
            if ((this.PbmUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmUpdateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfileOperationOutcome[] PbmDelete(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profileId")] PbmProfileId[] profileId) {
            object[] results = this.Invoke("PbmDelete", new object[] {
                        _this,
                        profileId});
            return ((PbmProfileOperationOutcome[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmDelete(ManagedObjectReference _this, PbmProfileId[] profileId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmDelete", new object[] {
                        _this,
                        profileId}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfileOperationOutcome[] EndPbmDelete(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfileOperationOutcome[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmDeleteAsync(ManagedObjectReference _this, PbmProfileId[] profileId) {
            this.PbmDeleteAsync(_this, profileId, null);
        }
        
        /// <remarks/>
        public void PbmDeleteAsync(ManagedObjectReference _this, PbmProfileId[] profileId, object userState) {
            if ((this.PbmDeleteOperationCompleted == null)) {
                this.PbmDeleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmDeleteOperationCompleted);
            }
            this.InvokeAsync("PbmDelete", new object[] {
                        _this,
                        profileId}, this.PbmDeleteOperationCompleted, userState);
        }
        
        private void OnPbmDeleteOperationCompleted(object arg) {
            if ((this.PbmDeleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmDeleteCompleted(this, new PbmDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfileId[] PbmQueryProfile(ManagedObjectReference _this, PbmProfileResourceType resourceType, string profileCategory) {
            object[] results = this.Invoke("PbmQueryProfile", new object[] {
                        _this,
                        resourceType,
                        profileCategory});
            return ((PbmProfileId[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryProfile(ManagedObjectReference _this, PbmProfileResourceType resourceType, string profileCategory, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryProfile", new object[] {
                        _this,
                        resourceType,
                        profileCategory}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfileId[] EndPbmQueryProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfileId[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryProfileAsync(ManagedObjectReference _this, PbmProfileResourceType resourceType, string profileCategory) {
            this.PbmQueryProfileAsync(_this, resourceType, profileCategory, null);
        }
        
        /// <remarks/>
        public void PbmQueryProfileAsync(ManagedObjectReference _this, PbmProfileResourceType resourceType, string profileCategory, object userState) {
            if ((this.PbmQueryProfileOperationCompleted == null)) {
                this.PbmQueryProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryProfileOperationCompleted);
            }
            this.InvokeAsync("PbmQueryProfile", new object[] {
                        _this,
                        resourceType,
                        profileCategory}, this.PbmQueryProfileOperationCompleted, userState);
        }
        
        private void OnPbmQueryProfileOperationCompleted(object arg) {
            if ((this.PbmQueryProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryProfileCompleted(this, new PbmQueryProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/6.5", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfile[] PbmRetrieveContent(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profileIds")] PbmProfileId[] profileIds) {
            object[] results = this.Invoke("PbmRetrieveContent", new object[] {
                        _this,
                        profileIds});
            return ((PbmProfile[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmRetrieveContent(ManagedObjectReference _this, PbmProfileId[] profileIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmRetrieveContent", new object[] {
                        _this,
                        profileIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfile[] EndPbmRetrieveContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfile[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmRetrieveContentAsync(ManagedObjectReference _this, PbmProfileId[] profileIds) {
            this.PbmRetrieveContentAsync(_this, profileIds, null);
        }
        
        /// <remarks/>
        public void PbmRetrieveContentAsync(ManagedObjectReference _this, PbmProfileId[] profileIds, object userState) {
            if ((this.PbmRetrieveContentOperationCompleted == null)) {
                this.PbmRetrieveContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmRetrieveContentOperationCompleted);
            }
            this.InvokeAsync("PbmRetrieveContent", new object[] {
                        _this,
                        profileIds}, this.PbmRetrieveContentOperationCompleted, userState);
        }
        
        private void OnPbmRetrieveContentOperationCompleted(object arg) {
            if ((this.PbmRetrieveContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmRetrieveContentCompleted(this, new PbmRetrieveContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmQueryProfileResult[] PbmQueryAssociatedProfiles(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] PbmServerObjectRef[] entities) {
            object[] results = this.Invoke("PbmQueryAssociatedProfiles", new object[] {
                        _this,
                        entities});
            return ((PbmQueryProfileResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryAssociatedProfiles(ManagedObjectReference _this, PbmServerObjectRef[] entities, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryAssociatedProfiles", new object[] {
                        _this,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmQueryProfileResult[] EndPbmQueryAssociatedProfiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmQueryProfileResult[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryAssociatedProfilesAsync(ManagedObjectReference _this, PbmServerObjectRef[] entities) {
            this.PbmQueryAssociatedProfilesAsync(_this, entities, null);
        }
        
        /// <remarks/>
        public void PbmQueryAssociatedProfilesAsync(ManagedObjectReference _this, PbmServerObjectRef[] entities, object userState) {
            if ((this.PbmQueryAssociatedProfilesOperationCompleted == null)) {
                this.PbmQueryAssociatedProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryAssociatedProfilesOperationCompleted);
            }
            this.InvokeAsync("PbmQueryAssociatedProfiles", new object[] {
                        _this,
                        entities}, this.PbmQueryAssociatedProfilesOperationCompleted, userState);
        }
        
        private void OnPbmQueryAssociatedProfilesOperationCompleted(object arg) {
            if ((this.PbmQueryAssociatedProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryAssociatedProfilesCompleted(this, new PbmQueryAssociatedProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfileId[] PbmQueryAssociatedProfile(ManagedObjectReference _this, PbmServerObjectRef entity) {
            object[] results = this.Invoke("PbmQueryAssociatedProfile", new object[] {
                        _this,
                        entity});
            return ((PbmProfileId[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryAssociatedProfile(ManagedObjectReference _this, PbmServerObjectRef entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryAssociatedProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfileId[] EndPbmQueryAssociatedProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfileId[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryAssociatedProfileAsync(ManagedObjectReference _this, PbmServerObjectRef entity) {
            this.PbmQueryAssociatedProfileAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void PbmQueryAssociatedProfileAsync(ManagedObjectReference _this, PbmServerObjectRef entity, object userState) {
            if ((this.PbmQueryAssociatedProfileOperationCompleted == null)) {
                this.PbmQueryAssociatedProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryAssociatedProfileOperationCompleted);
            }
            this.InvokeAsync("PbmQueryAssociatedProfile", new object[] {
                        _this,
                        entity}, this.PbmQueryAssociatedProfileOperationCompleted, userState);
        }
        
        private void OnPbmQueryAssociatedProfileOperationCompleted(object arg) {
            if ((this.PbmQueryAssociatedProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryAssociatedProfileCompleted(this, new PbmQueryAssociatedProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        public void PbmReconfigureVmAssociations(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("ops")] PbmProfileChangeAssociationOp[] ops) {
            this.Invoke("PbmReconfigureVmAssociations", new object[] {
                        _this,
                        ops});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmReconfigureVmAssociations(ManagedObjectReference _this, PbmProfileChangeAssociationOp[] ops, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmReconfigureVmAssociations", new object[] {
                        _this,
                        ops}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPbmReconfigureVmAssociations(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PbmReconfigureVmAssociationsAsync(ManagedObjectReference _this, PbmProfileChangeAssociationOp[] ops) {
            this.PbmReconfigureVmAssociationsAsync(_this, ops, null);
        }
        
        /// <remarks/>
        public void PbmReconfigureVmAssociationsAsync(ManagedObjectReference _this, PbmProfileChangeAssociationOp[] ops, object userState) {
            if ((this.PbmReconfigureVmAssociationsOperationCompleted == null)) {
                this.PbmReconfigureVmAssociationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmReconfigureVmAssociationsOperationCompleted);
            }
            this.InvokeAsync("PbmReconfigureVmAssociations", new object[] {
                        _this,
                        ops}, this.PbmReconfigureVmAssociationsOperationCompleted, userState);
        }
        
        private void OnPbmReconfigureVmAssociationsOperationCompleted(object arg) {
            if ((this.PbmReconfigureVmAssociationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmReconfigureVmAssociationsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmServerObjectRef[] PbmQueryAssociatedEntity(ManagedObjectReference _this, PbmProfileId profile, string entityType) {
            object[] results = this.Invoke("PbmQueryAssociatedEntity", new object[] {
                        _this,
                        profile,
                        entityType});
            return ((PbmServerObjectRef[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryAssociatedEntity(ManagedObjectReference _this, PbmProfileId profile, string entityType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryAssociatedEntity", new object[] {
                        _this,
                        profile,
                        entityType}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmServerObjectRef[] EndPbmQueryAssociatedEntity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmServerObjectRef[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryAssociatedEntityAsync(ManagedObjectReference _this, PbmProfileId profile, string entityType) {
            this.PbmQueryAssociatedEntityAsync(_this, profile, entityType, null);
        }
        
        /// <remarks/>
        public void PbmQueryAssociatedEntityAsync(ManagedObjectReference _this, PbmProfileId profile, string entityType, object userState) {
            if ((this.PbmQueryAssociatedEntityOperationCompleted == null)) {
                this.PbmQueryAssociatedEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryAssociatedEntityOperationCompleted);
            }
            this.InvokeAsync("PbmQueryAssociatedEntity", new object[] {
                        _this,
                        profile,
                        entityType}, this.PbmQueryAssociatedEntityOperationCompleted, userState);
        }
        
        private void OnPbmQueryAssociatedEntityOperationCompleted(object arg) {
            if ((this.PbmQueryAssociatedEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryAssociatedEntityCompleted(this, new PbmQueryAssociatedEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/2.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfileId PbmQueryDefaultRequirementProfile(ManagedObjectReference _this, PbmPlacementHub hub) {
            object[] results = this.Invoke("PbmQueryDefaultRequirementProfile", new object[] {
                        _this,
                        hub});
            return ((PbmProfileId)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryDefaultRequirementProfile(ManagedObjectReference _this, PbmPlacementHub hub, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryDefaultRequirementProfile", new object[] {
                        _this,
                        hub}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfileId EndPbmQueryDefaultRequirementProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfileId)(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryDefaultRequirementProfileAsync(ManagedObjectReference _this, PbmPlacementHub hub) {
            this.PbmQueryDefaultRequirementProfileAsync(_this, hub, null);
        }
        
        /// <remarks/>
        public void PbmQueryDefaultRequirementProfileAsync(ManagedObjectReference _this, PbmPlacementHub hub, object userState) {
            if ((this.PbmQueryDefaultRequirementProfileOperationCompleted == null)) {
                this.PbmQueryDefaultRequirementProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryDefaultRequirementProfileOperationCompleted);
            }
            this.InvokeAsync("PbmQueryDefaultRequirementProfile", new object[] {
                        _this,
                        hub}, this.PbmQueryDefaultRequirementProfileOperationCompleted, userState);
        }
        
        private void OnPbmQueryDefaultRequirementProfileOperationCompleted(object arg) {
            if ((this.PbmQueryDefaultRequirementProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryDefaultRequirementProfileCompleted(this, new PbmQueryDefaultRequirementProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/1.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        public void PbmResetDefaultRequirementProfile(ManagedObjectReference _this, PbmProfileId profile) {
            this.Invoke("PbmResetDefaultRequirementProfile", new object[] {
                        _this,
                        profile});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmResetDefaultRequirementProfile(ManagedObjectReference _this, PbmProfileId profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmResetDefaultRequirementProfile", new object[] {
                        _this,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPbmResetDefaultRequirementProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PbmResetDefaultRequirementProfileAsync(ManagedObjectReference _this, PbmProfileId profile) {
            this.PbmResetDefaultRequirementProfileAsync(_this, profile, null);
        }
        
        /// <remarks/>
        public void PbmResetDefaultRequirementProfileAsync(ManagedObjectReference _this, PbmProfileId profile, object userState) {
            if ((this.PbmResetDefaultRequirementProfileOperationCompleted == null)) {
                this.PbmResetDefaultRequirementProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmResetDefaultRequirementProfileOperationCompleted);
            }
            this.InvokeAsync("PbmResetDefaultRequirementProfile", new object[] {
                        _this,
                        profile}, this.PbmResetDefaultRequirementProfileOperationCompleted, userState);
        }
        
        private void OnPbmResetDefaultRequirementProfileOperationCompleted(object arg) {
            if ((this.PbmResetDefaultRequirementProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmResetDefaultRequirementProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/2.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        public void PbmAssignDefaultRequirementProfile(ManagedObjectReference _this, PbmProfileId profile, [System.Xml.Serialization.XmlElementAttribute("datastores")] PbmPlacementHub[] datastores) {
            this.Invoke("PbmAssignDefaultRequirementProfile", new object[] {
                        _this,
                        profile,
                        datastores});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmAssignDefaultRequirementProfile(ManagedObjectReference _this, PbmProfileId profile, PbmPlacementHub[] datastores, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmAssignDefaultRequirementProfile", new object[] {
                        _this,
                        profile,
                        datastores}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPbmAssignDefaultRequirementProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PbmAssignDefaultRequirementProfileAsync(ManagedObjectReference _this, PbmProfileId profile, PbmPlacementHub[] datastores) {
            this.PbmAssignDefaultRequirementProfileAsync(_this, profile, datastores, null);
        }
        
        /// <remarks/>
        public void PbmAssignDefaultRequirementProfileAsync(ManagedObjectReference _this, PbmProfileId profile, PbmPlacementHub[] datastores, object userState) {
            if ((this.PbmAssignDefaultRequirementProfileOperationCompleted == null)) {
                this.PbmAssignDefaultRequirementProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmAssignDefaultRequirementProfileOperationCompleted);
            }
            this.InvokeAsync("PbmAssignDefaultRequirementProfile", new object[] {
                        _this,
                        profile,
                        datastores}, this.PbmAssignDefaultRequirementProfileOperationCompleted, userState);
        }
        
        private void OnPbmAssignDefaultRequirementProfileOperationCompleted(object arg) {
            if ((this.PbmAssignDefaultRequirementProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmAssignDefaultRequirementProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/2.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmProfile[] PbmFindApplicableDefaultProfile(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("datastores")] PbmPlacementHub[] datastores) {
            object[] results = this.Invoke("PbmFindApplicableDefaultProfile", new object[] {
                        _this,
                        datastores});
            return ((PbmProfile[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmFindApplicableDefaultProfile(ManagedObjectReference _this, PbmPlacementHub[] datastores, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmFindApplicableDefaultProfile", new object[] {
                        _this,
                        datastores}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmProfile[] EndPbmFindApplicableDefaultProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmProfile[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmFindApplicableDefaultProfileAsync(ManagedObjectReference _this, PbmPlacementHub[] datastores) {
            this.PbmFindApplicableDefaultProfileAsync(_this, datastores, null);
        }
        
        /// <remarks/>
        public void PbmFindApplicableDefaultProfileAsync(ManagedObjectReference _this, PbmPlacementHub[] datastores, object userState) {
            if ((this.PbmFindApplicableDefaultProfileOperationCompleted == null)) {
                this.PbmFindApplicableDefaultProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmFindApplicableDefaultProfileOperationCompleted);
            }
            this.InvokeAsync("PbmFindApplicableDefaultProfile", new object[] {
                        _this,
                        datastores}, this.PbmFindApplicableDefaultProfileOperationCompleted, userState);
        }
        
        private void OnPbmFindApplicableDefaultProfileOperationCompleted(object arg) {
            if ((this.PbmFindApplicableDefaultProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmFindApplicableDefaultProfileCompleted(this, new PbmFindApplicableDefaultProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/2.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmDefaultProfileInfo[] PbmQueryDefaultRequirementProfiles(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("datastores")] PbmPlacementHub[] datastores) {
            object[] results = this.Invoke("PbmQueryDefaultRequirementProfiles", new object[] {
                        _this,
                        datastores});
            return ((PbmDefaultProfileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQueryDefaultRequirementProfiles(ManagedObjectReference _this, PbmPlacementHub[] datastores, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQueryDefaultRequirementProfiles", new object[] {
                        _this,
                        datastores}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmDefaultProfileInfo[] EndPbmQueryDefaultRequirementProfiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmDefaultProfileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQueryDefaultRequirementProfilesAsync(ManagedObjectReference _this, PbmPlacementHub[] datastores) {
            this.PbmQueryDefaultRequirementProfilesAsync(_this, datastores, null);
        }
        
        /// <remarks/>
        public void PbmQueryDefaultRequirementProfilesAsync(ManagedObjectReference _this, PbmPlacementHub[] datastores, object userState) {
            if ((this.PbmQueryDefaultRequirementProfilesOperationCompleted == null)) {
                this.PbmQueryDefaultRequirementProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQueryDefaultRequirementProfilesOperationCompleted);
            }
            this.InvokeAsync("PbmQueryDefaultRequirementProfiles", new object[] {
                        _this,
                        datastores}, this.PbmQueryDefaultRequirementProfilesOperationCompleted, userState);
        }
        
        private void OnPbmQueryDefaultRequirementProfilesOperationCompleted(object arg) {
            if ((this.PbmQueryDefaultRequirementProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQueryDefaultRequirementProfilesCompleted(this, new PbmQueryDefaultRequirementProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/2.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        public void PbmResetVSanDefaultProfile(ManagedObjectReference _this) {
            this.Invoke("PbmResetVSanDefaultProfile", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmResetVSanDefaultProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmResetVSanDefaultProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPbmResetVSanDefaultProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PbmResetVSanDefaultProfileAsync(ManagedObjectReference _this) {
            this.PbmResetVSanDefaultProfileAsync(_this, null);
        }
        
        /// <remarks/>
        public void PbmResetVSanDefaultProfileAsync(ManagedObjectReference _this, object userState) {
            if ((this.PbmResetVSanDefaultProfileOperationCompleted == null)) {
                this.PbmResetVSanDefaultProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmResetVSanDefaultProfileOperationCompleted);
            }
            this.InvokeAsync("PbmResetVSanDefaultProfile", new object[] {
                        _this}, this.PbmResetVSanDefaultProfileOperationCompleted, userState);
        }
        
        private void OnPbmResetVSanDefaultProfileOperationCompleted(object arg) {
            if ((this.PbmResetVSanDefaultProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmResetVSanDefaultProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:pbm/2.0", RequestNamespace="urn:pbm", ResponseNamespace="urn:pbm", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PbmDatastoreSpaceStatistics[] PbmQuerySpaceStatsForStorageContainer(ManagedObjectReference _this, PbmServerObjectRef datastore, [System.Xml.Serialization.XmlElementAttribute("capabilityProfileId")] PbmProfileId[] capabilityProfileId) {
            object[] results = this.Invoke("PbmQuerySpaceStatsForStorageContainer", new object[] {
                        _this,
                        datastore,
                        capabilityProfileId});
            return ((PbmDatastoreSpaceStatistics[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPbmQuerySpaceStatsForStorageContainer(ManagedObjectReference _this, PbmServerObjectRef datastore, PbmProfileId[] capabilityProfileId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PbmQuerySpaceStatsForStorageContainer", new object[] {
                        _this,
                        datastore,
                        capabilityProfileId}, callback, asyncState);
        }
        
        /// <remarks/>
        public PbmDatastoreSpaceStatistics[] EndPbmQuerySpaceStatsForStorageContainer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PbmDatastoreSpaceStatistics[])(results[0]));
        }
        
        /// <remarks/>
        public void PbmQuerySpaceStatsForStorageContainerAsync(ManagedObjectReference _this, PbmServerObjectRef datastore, PbmProfileId[] capabilityProfileId) {
            this.PbmQuerySpaceStatsForStorageContainerAsync(_this, datastore, capabilityProfileId, null);
        }
        
        /// <remarks/>
        public void PbmQuerySpaceStatsForStorageContainerAsync(ManagedObjectReference _this, PbmServerObjectRef datastore, PbmProfileId[] capabilityProfileId, object userState) {
            if ((this.PbmQuerySpaceStatsForStorageContainerOperationCompleted == null)) {
                this.PbmQuerySpaceStatsForStorageContainerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPbmQuerySpaceStatsForStorageContainerOperationCompleted);
            }
            this.InvokeAsync("PbmQuerySpaceStatsForStorageContainer", new object[] {
                        _this,
                        datastore,
                        capabilityProfileId}, this.PbmQuerySpaceStatsForStorageContainerOperationCompleted, userState);
        }
        
        private void OnPbmQuerySpaceStatsForStorageContainerOperationCompleted(object arg) {
            if ((this.PbmQuerySpaceStatsForStorageContainerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PbmQuerySpaceStatsForStorageContainerCompleted(this, new PbmQuerySpaceStatsForStorageContainerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
