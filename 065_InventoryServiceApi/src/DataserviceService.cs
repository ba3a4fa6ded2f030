namespace InventoryServiceApi {
    using VimSpsApi;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataserviceBinding", Namespace="urn:inventoryservice")]
    public class DataserviceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AttachInventoryServiceTagsToObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachInventoryServiceTagsFromObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateInventoryServiceCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateInventoryServiceTagOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteInventoryServiceCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteInventoryServiceTagOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnumerateInventoryServiceTagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnumerateInventoryServiceCategoriesOperationCompleted;
        
        /// <remarks/>
        public DataserviceService() {
            this.Url = "https://localhost/sdk/dataservice";
        }
        
        /// <remarks/>
        public event AttachInventoryServiceTagsToObjectCompletedEventHandler AttachInventoryServiceTagsToObjectCompleted;
        
        /// <remarks/>
        public event DetachInventoryServiceTagsFromObjectCompletedEventHandler DetachInventoryServiceTagsFromObjectCompleted;
        
        /// <remarks/>
        public event CreateInventoryServiceCategoryCompletedEventHandler CreateInventoryServiceCategoryCompleted;
        
        /// <remarks/>
        public event CreateInventoryServiceTagCompletedEventHandler CreateInventoryServiceTagCompleted;
        
        /// <remarks/>
        public event DeleteInventoryServiceCategoryCompletedEventHandler DeleteInventoryServiceCategoryCompleted;
        
        /// <remarks/>
        public event DeleteInventoryServiceTagCompletedEventHandler DeleteInventoryServiceTagCompleted;
        
        /// <remarks/>
        public event EnumerateInventoryServiceTagsCompletedEventHandler EnumerateInventoryServiceTagsCompleted;
        
        /// <remarks/>
        public event EnumerateInventoryServiceCategoriesCompletedEventHandler EnumerateInventoryServiceCategoriesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AttachInventoryServiceTagsToObject(ManagedObjectReference _this, string @object, [System.Xml.Serialization.XmlElementAttribute("tag")] ManagedObjectReference[] tag) {
            this.Invoke("AttachInventoryServiceTagsToObject", new object[] {
                        _this,
                        @object,
                        tag});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAttachInventoryServiceTagsToObject(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AttachInventoryServiceTagsToObject", new object[] {
                        _this,
                        @object,
                        tag}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAttachInventoryServiceTagsToObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AttachInventoryServiceTagsToObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag) {
            this.AttachInventoryServiceTagsToObjectAsync(_this, @object, tag, null);
        }
        
        /// <remarks/>
        public void AttachInventoryServiceTagsToObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, object userState) {
            if ((this.AttachInventoryServiceTagsToObjectOperationCompleted == null)) {
                this.AttachInventoryServiceTagsToObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachInventoryServiceTagsToObjectOperationCompleted);
            }
            this.InvokeAsync("AttachInventoryServiceTagsToObject", new object[] {
                        _this,
                        @object,
                        tag}, this.AttachInventoryServiceTagsToObjectOperationCompleted, userState);
        }
        
        private void OnAttachInventoryServiceTagsToObjectOperationCompleted(object arg) {
            if ((this.AttachInventoryServiceTagsToObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AttachInventoryServiceTagsToObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DetachInventoryServiceTagsFromObject(ManagedObjectReference _this, string @object, [System.Xml.Serialization.XmlElementAttribute("tag")] ManagedObjectReference[] tag) {
            this.Invoke("DetachInventoryServiceTagsFromObject", new object[] {
                        _this,
                        @object,
                        tag});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDetachInventoryServiceTagsFromObject(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachInventoryServiceTagsFromObject", new object[] {
                        _this,
                        @object,
                        tag}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDetachInventoryServiceTagsFromObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DetachInventoryServiceTagsFromObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag) {
            this.DetachInventoryServiceTagsFromObjectAsync(_this, @object, tag, null);
        }
        
        /// <remarks/>
        public void DetachInventoryServiceTagsFromObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, object userState) {
            if ((this.DetachInventoryServiceTagsFromObjectOperationCompleted == null)) {
                this.DetachInventoryServiceTagsFromObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachInventoryServiceTagsFromObjectOperationCompleted);
            }
            this.InvokeAsync("DetachInventoryServiceTagsFromObject", new object[] {
                        _this,
                        @object,
                        tag}, this.DetachInventoryServiceTagsFromObjectOperationCompleted, userState);
        }
        
        private void OnDetachInventoryServiceTagsFromObjectOperationCompleted(object arg) {
            if ((this.DetachInventoryServiceTagsFromObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetachInventoryServiceTagsFromObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateInventoryServiceCategory(ManagedObjectReference _this, InventoryServiceCategoryInfo info) {
            object[] results = this.Invoke("CreateInventoryServiceCategory", new object[] {
                        _this,
                        info});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateInventoryServiceCategory(ManagedObjectReference _this, InventoryServiceCategoryInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateInventoryServiceCategory", new object[] {
                        _this,
                        info}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateInventoryServiceCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateInventoryServiceCategoryAsync(ManagedObjectReference _this, InventoryServiceCategoryInfo info) {
            this.CreateInventoryServiceCategoryAsync(_this, info, null);
        }
        
        /// <remarks/>
        public void CreateInventoryServiceCategoryAsync(ManagedObjectReference _this, InventoryServiceCategoryInfo info, object userState) {
            if ((this.CreateInventoryServiceCategoryOperationCompleted == null)) {
                this.CreateInventoryServiceCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryServiceCategoryOperationCompleted);
            }
            this.InvokeAsync("CreateInventoryServiceCategory", new object[] {
                        _this,
                        info}, this.CreateInventoryServiceCategoryOperationCompleted, userState);
        }
        
        private void OnCreateInventoryServiceCategoryOperationCompleted(object arg) {
            if ((this.CreateInventoryServiceCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateInventoryServiceCategoryCompleted(this, new CreateInventoryServiceCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateInventoryServiceTag(ManagedObjectReference _this, InventoryServiceTagInfo info) {
            object[] results = this.Invoke("CreateInventoryServiceTag", new object[] {
                        _this,
                        info});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateInventoryServiceTag(ManagedObjectReference _this, InventoryServiceTagInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateInventoryServiceTag", new object[] {
                        _this,
                        info}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateInventoryServiceTag(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateInventoryServiceTagAsync(ManagedObjectReference _this, InventoryServiceTagInfo info) {
            this.CreateInventoryServiceTagAsync(_this, info, null);
        }
        
        /// <remarks/>
        public void CreateInventoryServiceTagAsync(ManagedObjectReference _this, InventoryServiceTagInfo info, object userState) {
            if ((this.CreateInventoryServiceTagOperationCompleted == null)) {
                this.CreateInventoryServiceTagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryServiceTagOperationCompleted);
            }
            this.InvokeAsync("CreateInventoryServiceTag", new object[] {
                        _this,
                        info}, this.CreateInventoryServiceTagOperationCompleted, userState);
        }
        
        private void OnCreateInventoryServiceTagOperationCompleted(object arg) {
            if ((this.CreateInventoryServiceTagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateInventoryServiceTagCompleted(this, new CreateInventoryServiceTagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteInventoryServiceCategory(ManagedObjectReference _this) {
            this.Invoke("DeleteInventoryServiceCategory", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteInventoryServiceCategory(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteInventoryServiceCategory", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteInventoryServiceCategory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteInventoryServiceCategoryAsync(ManagedObjectReference _this) {
            this.DeleteInventoryServiceCategoryAsync(_this, null);
        }
        
        /// <remarks/>
        public void DeleteInventoryServiceCategoryAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeleteInventoryServiceCategoryOperationCompleted == null)) {
                this.DeleteInventoryServiceCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteInventoryServiceCategoryOperationCompleted);
            }
            this.InvokeAsync("DeleteInventoryServiceCategory", new object[] {
                        _this}, this.DeleteInventoryServiceCategoryOperationCompleted, userState);
        }
        
        private void OnDeleteInventoryServiceCategoryOperationCompleted(object arg) {
            if ((this.DeleteInventoryServiceCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteInventoryServiceCategoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteInventoryServiceTag(ManagedObjectReference _this) {
            this.Invoke("DeleteInventoryServiceTag", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteInventoryServiceTag(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteInventoryServiceTag", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteInventoryServiceTag(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteInventoryServiceTagAsync(ManagedObjectReference _this) {
            this.DeleteInventoryServiceTagAsync(_this, null);
        }
        
        /// <remarks/>
        public void DeleteInventoryServiceTagAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeleteInventoryServiceTagOperationCompleted == null)) {
                this.DeleteInventoryServiceTagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteInventoryServiceTagOperationCompleted);
            }
            this.InvokeAsync("DeleteInventoryServiceTag", new object[] {
                        _this}, this.DeleteInventoryServiceTagOperationCompleted, userState);
        }
        
        private void OnDeleteInventoryServiceTagOperationCompleted(object arg) {
            if ((this.DeleteInventoryServiceTagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteInventoryServiceTagCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] EnumerateInventoryServiceTags(ManagedObjectReference _this) {
            object[] results = this.Invoke("EnumerateInventoryServiceTags", new object[] {
                        _this});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnumerateInventoryServiceTags(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnumerateInventoryServiceTags", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndEnumerateInventoryServiceTags(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void EnumerateInventoryServiceTagsAsync(ManagedObjectReference _this) {
            this.EnumerateInventoryServiceTagsAsync(_this, null);
        }
        
        /// <remarks/>
        public void EnumerateInventoryServiceTagsAsync(ManagedObjectReference _this, object userState) {
            if ((this.EnumerateInventoryServiceTagsOperationCompleted == null)) {
                this.EnumerateInventoryServiceTagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnumerateInventoryServiceTagsOperationCompleted);
            }
            this.InvokeAsync("EnumerateInventoryServiceTags", new object[] {
                        _this}, this.EnumerateInventoryServiceTagsOperationCompleted, userState);
        }
        
        private void OnEnumerateInventoryServiceTagsOperationCompleted(object arg) {
            if ((this.EnumerateInventoryServiceTagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnumerateInventoryServiceTagsCompleted(this, new EnumerateInventoryServiceTagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] EnumerateInventoryServiceCategories(ManagedObjectReference _this) {
            object[] results = this.Invoke("EnumerateInventoryServiceCategories", new object[] {
                        _this});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnumerateInventoryServiceCategories(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnumerateInventoryServiceCategories", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndEnumerateInventoryServiceCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void EnumerateInventoryServiceCategoriesAsync(ManagedObjectReference _this) {
            this.EnumerateInventoryServiceCategoriesAsync(_this, null);
        }
        
        /// <remarks/>
        public void EnumerateInventoryServiceCategoriesAsync(ManagedObjectReference _this, object userState) {
            if ((this.EnumerateInventoryServiceCategoriesOperationCompleted == null)) {
                this.EnumerateInventoryServiceCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnumerateInventoryServiceCategoriesOperationCompleted);
            }
            this.InvokeAsync("EnumerateInventoryServiceCategories", new object[] {
                        _this}, this.EnumerateInventoryServiceCategoriesOperationCompleted, userState);
        }
        
        private void OnEnumerateInventoryServiceCategoriesOperationCompleted(object arg) {
            if ((this.EnumerateInventoryServiceCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnumerateInventoryServiceCategoriesCompleted(this, new EnumerateInventoryServiceCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
