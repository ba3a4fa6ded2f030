namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void QueryAvailablePerfMetricAsync(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified, object userState) {
            if ((this.QueryAvailablePerfMetricOperationCompleted == null)) {
                this.QueryAvailablePerfMetricOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailablePerfMetricOperationCompleted);
            }
            this.InvokeAsync("QueryAvailablePerfMetric", new object[] {
                        _this,
                        entity,
                        beginTime,
                        beginTimeSpecified,
                        endTime,
                        endTimeSpecified,
                        intervalId,
                        intervalIdSpecified}, this.QueryAvailablePerfMetricOperationCompleted, userState);
        }
        
        private void OnQueryAvailablePerfMetricOperationCompleted(object arg) {
            if ((this.QueryAvailablePerfMetricCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAvailablePerfMetricCompleted(this, new QueryAvailablePerfMetricCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfCounterInfo[] QueryPerfCounter(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("counterId")] int[] counterId) {
            object[] results = this.Invoke("QueryPerfCounter", new object[] {
                        _this,
                        counterId});
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfCounter(ManagedObjectReference _this, int[] counterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPerfCounter", new object[] {
                        _this,
                        counterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfCounterInfo[] EndQueryPerfCounter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfCounterAsync(ManagedObjectReference _this, int[] counterId) {
            this.QueryPerfCounterAsync(_this, counterId, null);
        }
        
        /// <remarks/>
        public void QueryPerfCounterAsync(ManagedObjectReference _this, int[] counterId, object userState) {
            if ((this.QueryPerfCounterOperationCompleted == null)) {
                this.QueryPerfCounterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfCounterOperationCompleted);
            }
            this.InvokeAsync("QueryPerfCounter", new object[] {
                        _this,
                        counterId}, this.QueryPerfCounterOperationCompleted, userState);
        }
        
        private void OnQueryPerfCounterOperationCompleted(object arg) {
            if ((this.QueryPerfCounterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPerfCounterCompleted(this, new QueryPerfCounterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfCounterInfo[] QueryPerfCounterByLevel(ManagedObjectReference _this, int level) {
            object[] results = this.Invoke("QueryPerfCounterByLevel", new object[] {
                        _this,
                        level});
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfCounterByLevel(ManagedObjectReference _this, int level, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPerfCounterByLevel", new object[] {
                        _this,
                        level}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfCounterInfo[] EndQueryPerfCounterByLevel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfCounterByLevelAsync(ManagedObjectReference _this, int level) {
            this.QueryPerfCounterByLevelAsync(_this, level, null);
        }
        
        /// <remarks/>
        public void QueryPerfCounterByLevelAsync(ManagedObjectReference _this, int level, object userState) {
            if ((this.QueryPerfCounterByLevelOperationCompleted == null)) {
                this.QueryPerfCounterByLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfCounterByLevelOperationCompleted);
            }
            this.InvokeAsync("QueryPerfCounterByLevel", new object[] {
                        _this,
                        level}, this.QueryPerfCounterByLevelOperationCompleted, userState);
        }
        
        private void OnQueryPerfCounterByLevelOperationCompleted(object arg) {
            if ((this.QueryPerfCounterByLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPerfCounterByLevelCompleted(this, new QueryPerfCounterByLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfEntityMetricBase[] QueryPerf(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("querySpec")] PerfQuerySpec[] querySpec) {
            object[] results = this.Invoke("QueryPerf", new object[] {
                        _this,
                        querySpec});
            return ((PerfEntityMetricBase[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerf(ManagedObjectReference _this, PerfQuerySpec[] querySpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPerf", new object[] {
                        _this,
                        querySpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfEntityMetricBase[] EndQueryPerf(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PerfEntityMetricBase[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfAsync(ManagedObjectReference _this, PerfQuerySpec[] querySpec) {
            this.QueryPerfAsync(_this, querySpec, null);
        }
        
        /// <remarks/>
        public void QueryPerfAsync(ManagedObjectReference _this, PerfQuerySpec[] querySpec, object userState) {
            if ((this.QueryPerfOperationCompleted == null)) {
                this.QueryPerfOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfOperationCompleted);
            }
            this.InvokeAsync("QueryPerf", new object[] {
                        _this,
                        querySpec}, this.QueryPerfOperationCompleted, userState);
        }
        
        private void OnQueryPerfOperationCompleted(object arg) {
            if ((this.QueryPerfCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPerfCompleted(this, new QueryPerfCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfCompositeMetric QueryPerfComposite(ManagedObjectReference _this, PerfQuerySpec querySpec) {
            object[] results = this.Invoke("QueryPerfComposite", new object[] {
                        _this,
                        querySpec});
            return ((PerfCompositeMetric)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfComposite(ManagedObjectReference _this, PerfQuerySpec querySpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPerfComposite", new object[] {
                        _this,
                        querySpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfCompositeMetric EndQueryPerfComposite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PerfCompositeMetric)(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfCompositeAsync(ManagedObjectReference _this, PerfQuerySpec querySpec) {
            this.QueryPerfCompositeAsync(_this, querySpec, null);
        }
        
        /// <remarks/>
        public void QueryPerfCompositeAsync(ManagedObjectReference _this, PerfQuerySpec querySpec, object userState) {
            if ((this.QueryPerfCompositeOperationCompleted == null)) {
                this.QueryPerfCompositeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfCompositeOperationCompleted);
            }
            this.InvokeAsync("QueryPerfComposite", new object[] {
                        _this,
                        querySpec}, this.QueryPerfCompositeOperationCompleted, userState);
        }
        
        private void OnQueryPerfCompositeOperationCompleted(object arg) {
            if ((this.QueryPerfCompositeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPerfCompositeCompleted(this, new QueryPerfCompositeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreatePerfInterval(ManagedObjectReference _this, PerfInterval intervalId) {
            this.Invoke("CreatePerfInterval", new object[] {
                        _this,
                        intervalId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreatePerfInterval(ManagedObjectReference _this, PerfInterval intervalId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreatePerfInterval", new object[] {
                        _this,
                        intervalId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreatePerfInterval(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreatePerfIntervalAsync(ManagedObjectReference _this, PerfInterval intervalId) {
            this.CreatePerfIntervalAsync(_this, intervalId, null);
        }
        
        /// <remarks/>
        public void CreatePerfIntervalAsync(ManagedObjectReference _this, PerfInterval intervalId, object userState) {
            if ((this.CreatePerfIntervalOperationCompleted == null)) {
                this.CreatePerfIntervalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePerfIntervalOperationCompleted);
            }
            this.InvokeAsync("CreatePerfInterval", new object[] {
                        _this,
                        intervalId}, this.CreatePerfIntervalOperationCompleted, userState);
        }
        
        private void OnCreatePerfIntervalOperationCompleted(object arg) {
            if ((this.CreatePerfIntervalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreatePerfIntervalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemovePerfInterval(ManagedObjectReference _this, int samplePeriod) {
            this.Invoke("RemovePerfInterval", new object[] {
                        _this,
                        samplePeriod});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemovePerfInterval(ManagedObjectReference _this, int samplePeriod, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemovePerfInterval", new object[] {
                        _this,
                        samplePeriod}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemovePerfInterval(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemovePerfIntervalAsync(ManagedObjectReference _this, int samplePeriod) {
            this.RemovePerfIntervalAsync(_this, samplePeriod, null);
        }
        
        /// <remarks/>
        public void RemovePerfIntervalAsync(ManagedObjectReference _this, int samplePeriod, object userState) {
            if ((this.RemovePerfIntervalOperationCompleted == null)) {
                this.RemovePerfIntervalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemovePerfIntervalOperationCompleted);
            }
            this.InvokeAsync("RemovePerfInterval", new object[] {
                        _this,
                        samplePeriod}, this.RemovePerfIntervalOperationCompleted, userState);
        }
        
        private void OnRemovePerfIntervalOperationCompleted(object arg) {
            if ((this.RemovePerfIntervalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemovePerfIntervalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePerfInterval(ManagedObjectReference _this, PerfInterval interval) {
            this.Invoke("UpdatePerfInterval", new object[] {
                        _this,
                        interval});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdatePerfInterval(ManagedObjectReference _this, PerfInterval interval, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePerfInterval", new object[] {
                        _this,
                        interval}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdatePerfInterval(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdatePerfIntervalAsync(ManagedObjectReference _this, PerfInterval interval) {
            this.UpdatePerfIntervalAsync(_this, interval, null);
        }
        
        /// <remarks/>
        public void UpdatePerfIntervalAsync(ManagedObjectReference _this, PerfInterval interval, object userState) {
            if ((this.UpdatePerfIntervalOperationCompleted == null)) {
                this.UpdatePerfIntervalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePerfIntervalOperationCompleted);
            }
            this.InvokeAsync("UpdatePerfInterval", new object[] {
                        _this,
                        interval}, this.UpdatePerfIntervalOperationCompleted, userState);
        }
        
        private void OnUpdatePerfIntervalOperationCompleted(object arg) {
            if ((this.UpdatePerfIntervalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePerfIntervalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCounterLevelMapping(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("counterLevelMap")] PerformanceManagerCounterLevelMapping[] counterLevelMap) {
            this.Invoke("UpdateCounterLevelMapping", new object[] {
                        _this,
                        counterLevelMap});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateCounterLevelMapping(ManagedObjectReference _this, PerformanceManagerCounterLevelMapping[] counterLevelMap, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateCounterLevelMapping", new object[] {
                        _this,
                        counterLevelMap}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateCounterLevelMapping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateCounterLevelMappingAsync(ManagedObjectReference _this, PerformanceManagerCounterLevelMapping[] counterLevelMap) {
            this.UpdateCounterLevelMappingAsync(_this, counterLevelMap, null);
        }
        
        /// <remarks/>
        public void UpdateCounterLevelMappingAsync(ManagedObjectReference _this, PerformanceManagerCounterLevelMapping[] counterLevelMap, object userState) {
            if ((this.UpdateCounterLevelMappingOperationCompleted == null)) {
                this.UpdateCounterLevelMappingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCounterLevelMappingOperationCompleted);
            }
            this.InvokeAsync("UpdateCounterLevelMapping", new object[] {
                        _this,
                        counterLevelMap}, this.UpdateCounterLevelMappingOperationCompleted, userState);
        }
        
        private void OnUpdateCounterLevelMappingOperationCompleted(object arg) {
            if ((this.UpdateCounterLevelMappingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCounterLevelMappingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetCounterLevelMapping(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("counters")] int[] counters) {
            this.Invoke("ResetCounterLevelMapping", new object[] {
                        _this,
                        counters});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetCounterLevelMapping(ManagedObjectReference _this, int[] counters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetCounterLevelMapping", new object[] {
                        _this,
                        counters}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetCounterLevelMapping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ResetCounterLevelMappingAsync(ManagedObjectReference _this, int[] counters) {
            this.ResetCounterLevelMappingAsync(_this, counters, null);
        }
        
        /// <remarks/>
        public void ResetCounterLevelMappingAsync(ManagedObjectReference _this, int[] counters, object userState) {
            if ((this.ResetCounterLevelMappingOperationCompleted == null)) {
                this.ResetCounterLevelMappingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetCounterLevelMappingOperationCompleted);
            }
            this.InvokeAsync("ResetCounterLevelMapping", new object[] {
                        _this,
                        counters}, this.ResetCounterLevelMappingOperationCompleted, userState);
        }
        
        private void OnResetCounterLevelMappingOperationCompleted(object arg) {
            if ((this.ResetCounterLevelMappingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetCounterLevelMappingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatabaseSizeEstimate EstimateDatabaseSize(ManagedObjectReference _this, DatabaseSizeParam dbSizeParam) {
            object[] results = this.Invoke("EstimateDatabaseSize", new object[] {
                        _this,
                        dbSizeParam});
            return ((DatabaseSizeEstimate)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEstimateDatabaseSize(ManagedObjectReference _this, DatabaseSizeParam dbSizeParam, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EstimateDatabaseSize", new object[] {
                        _this,
                        dbSizeParam}, callback, asyncState);
        }
        
        /// <remarks/>
        public DatabaseSizeEstimate EndEstimateDatabaseSize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DatabaseSizeEstimate)(results[0]));
        }
        
        /// <remarks/>
        public void EstimateDatabaseSizeAsync(ManagedObjectReference _this, DatabaseSizeParam dbSizeParam) {
            this.EstimateDatabaseSizeAsync(_this, dbSizeParam, null);
        }
        
        /// <remarks/>
        public void EstimateDatabaseSizeAsync(ManagedObjectReference _this, DatabaseSizeParam dbSizeParam, object userState) {
            if ((this.EstimateDatabaseSizeOperationCompleted == null)) {
                this.EstimateDatabaseSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEstimateDatabaseSizeOperationCompleted);
            }
            this.InvokeAsync("EstimateDatabaseSize", new object[] {
                        _this,
                        dbSizeParam}, this.EstimateDatabaseSizeOperationCompleted, userState);
        }
        
        private void OnEstimateDatabaseSizeOperationCompleted(object arg) {
            if ((this.EstimateDatabaseSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EstimateDatabaseSizeCompleted(this, new EstimateDatabaseSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateConfig(ManagedObjectReference _this, string name, ResourceConfigSpec config) {
            this.Invoke("UpdateConfig", new object[] {
                        _this,
                        name,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateConfig(ManagedObjectReference _this, string name, ResourceConfigSpec config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateConfig", new object[] {
                        _this,
                        name,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateConfigAsync(ManagedObjectReference _this, string name, ResourceConfigSpec config) {
            this.UpdateConfigAsync(_this, name, config, null);
        }
        
        /// <remarks/>
        public void UpdateConfigAsync(ManagedObjectReference _this, string name, ResourceConfigSpec config, object userState) {
            if ((this.UpdateConfigOperationCompleted == null)) {
                this.UpdateConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateConfig", new object[] {
                        _this,
                        name,
                        config}, this.UpdateConfigOperationCompleted, userState);
        }
        
        private void OnUpdateConfigOperationCompleted(object arg) {
            if ((this.UpdateConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveIntoResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("list")] ManagedObjectReference[] list) {
            this.Invoke("MoveIntoResourcePool", new object[] {
                        _this,
                        list});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveIntoResourcePool(ManagedObjectReference _this, ManagedObjectReference[] list, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveIntoResourcePool", new object[] {
                        _this,
                        list}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveIntoResourcePool(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveIntoResourcePoolAsync(ManagedObjectReference _this, ManagedObjectReference[] list) {
            this.MoveIntoResourcePoolAsync(_this, list, null);
        }
        
        /// <remarks/>
        public void MoveIntoResourcePoolAsync(ManagedObjectReference _this, ManagedObjectReference[] list, object userState) {
            if ((this.MoveIntoResourcePoolOperationCompleted == null)) {
                this.MoveIntoResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveIntoResourcePoolOperationCompleted);
            }
            this.InvokeAsync("MoveIntoResourcePool", new object[] {
                        _this,
                        list}, this.MoveIntoResourcePoolOperationCompleted, userState);
        }
        
        private void OnMoveIntoResourcePoolOperationCompleted(object arg) {
            if ((this.MoveIntoResourcePoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveIntoResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateChildResourceConfiguration(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("spec")] ResourceConfigSpec[] spec) {
            this.Invoke("UpdateChildResourceConfiguration", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateChildResourceConfiguration(ManagedObjectReference _this, ResourceConfigSpec[] spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateChildResourceConfiguration", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateChildResourceConfiguration(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateChildResourceConfigurationAsync(ManagedObjectReference _this, ResourceConfigSpec[] spec) {
            this.UpdateChildResourceConfigurationAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void UpdateChildResourceConfigurationAsync(ManagedObjectReference _this, ResourceConfigSpec[] spec, object userState) {
            if ((this.UpdateChildResourceConfigurationOperationCompleted == null)) {
                this.UpdateChildResourceConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateChildResourceConfigurationOperationCompleted);
            }
            this.InvokeAsync("UpdateChildResourceConfiguration", new object[] {
                        _this,
                        spec}, this.UpdateChildResourceConfigurationOperationCompleted, userState);
        }
    }
}
