/*
 * Client-side SOAP proxy operations that send calls in the urn:vim25 namespace over HTTP:
 * inventory lookups by path, child name, UUID, DNS name and IP, the server clock, service content,
 * migration checks, product components, the service list, the service message and login by token.
 * Most operations come in up to three shapes: a blocking call, a Begin/End pair, and an
 * event-based Async method whose completion is raised through a per-operation handler. Every shape
 * packs the arguments into an object array in the declared parameter order. It then hands that
 * array, with the operation name as a string, to the inherited Invoke, BeginInvoke or InvokeAsync.
 * Each reply comes back as an object array whose element 0 holds the deserialized return value.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts the call and returns at once. BeginInvoke finds the serialization rules by
        /// looking up a method of this class by the name in s, so that string must name the method
        /// that carries the SoapDocumentMethodAttribute. The array must also follow that method's
        /// parameter order, or values land in the wrong XML elements. Pass the returned
        /// IAsyncResult to EndFindByInventoryPath. asyncState comes back as its AsyncState.
        /// </summary>
        public System.IAsyncResult BeginFindByInventoryPath(ManagedObjectReference _this, string inventoryPath, System.AsyncCallback callback, object asyncState) {
            string s = "FindByInventoryPath";
            object[] c = new object[2];
            c[0] = _this;
            c[1] = inventoryPath;
            return BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the reply arrives if it has not already, and rethrows any SOAP
        /// fault or transport error from the call. Element 0 is the deserialized returnval element.
        /// If it is null, the reference cast yields null instead of throwing.
        /// </summary>
        public ManagedObjectReference EndFindByInventoryPath(System.IAsyncResult asyncResult) {
            object[] c = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(c[0]));
        }
        
        /// <summary>
        /// Same as the overload below with a null userState, so the completion event carries no
        /// caller token.
        /// </summary>
        public void FindByInventoryPathAsync(ManagedObjectReference _this, string inventoryPath) {
            this.FindByInventoryPathAsync(_this, inventoryPath, null);
        }
        
        /// <summary>
        /// The SendOrPostCallback is created on first use and kept in the field, so later calls
        /// reuse one delegate. InvokeAsync returns immediately and posts the completion to the
        /// synchronization context that was current when this method ran, for example a UI thread.
        /// userState is handed back in the event args so a caller can tell overlapping calls apart.
        /// </summary>
        public void FindByInventoryPathAsync(ManagedObjectReference _this, string inventoryPath, object userState) {
            if ((this.FindByInventoryPathOperationCompleted == null)) {
                this.FindByInventoryPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindByInventoryPathOperationCompleted);
            }
            string x = "FindByInventoryPath";
            object[] e = new object[2];
            e[0] = _this;
            e[1] = inventoryPath;
            this.InvokeAsync(x, e, this.FindByInventoryPathOperationCompleted, userState);
        }

        private void OnFindByInventoryPathOperationCompleted(object arg) {
            // When FindByInventoryPathCompleted is null, nothing is raised, and the result, the error and the cancellation
            // flag of this call are all dropped without trace.
            if ((this.FindByInventoryPathCompleted != null)) {
                // arg is the InvokeCompletedEventArgs that InvokeAsync passes back. Its Results is
                // the same array EndInvoke would return, and the typed event args are built from
                // it with the error, cancellation flag and caller token copied across.
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindByInventoryPathCompleted(this, new FindByInventoryPathCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindChild(ManagedObjectReference _this, ManagedObjectReference entity, string name) {
            // A blocking call. Because of the wrapped, literal attribute, the request body is one
            // FindChild element in urn:vim25 whose children are _this, entity and name in that
            // order. The reply's returnval element becomes the result.
            string x = "FindChild";
            object[] c;
            object[] e = new object[3];
            e[0] = _this;
            e[1] = entity;
            e[2] = name;
            // Invoke blocks the calling thread until the HTTP reply is read. A SOAP fault in the
            // reply surfaces here as an exception instead of a return value.
            c = this.Invoke(x, e);
            return ((ManagedObjectReference)(c[0]));
        }
        
        /// <summary>
        /// Uses the same name string as FindChild, so it borrows that method's attributes for
        /// serialization. Renaming FindChild without changing these strings would break this pair
        /// and the Async form.
        /// </summary>
        public System.IAsyncResult BeginFindChild(ManagedObjectReference _this, ManagedObjectReference entity, string name, System.AsyncCallback callback, object asyncState) {
            string s = "FindChild";
            object[] c = new object[3];
            c[0] = _this;
            c[1] = entity;
            c[2] = name;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginFindChild. Errors from the call are
        /// thrown here, not in Begin.
        /// </summary>
        public ManagedObjectReference EndFindChild(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(c[0]));
        }
        
        public void FindChildAsync(ManagedObjectReference _this, ManagedObjectReference entity, string name) {
            this.FindChildAsync(_this, entity, name, null);
        }
        
        /// <summary>
        /// Each overload builds its array in the same order as FindChild's parameters: _this,
        /// entity, name. The InvokeAsync path serializes by position just as Invoke does.
        /// </summary>
        public void FindChildAsync(ManagedObjectReference _this, ManagedObjectReference entity, string name, object userState) {
            if ((this.FindChildOperationCompleted == null)) {
                this.FindChildOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindChildOperationCompleted);
            }
            string x = "FindChild";
            object[] e = new object[3];
            e[0] = _this;
            e[1] = entity;
            e[2] = name;
            this.InvokeAsync(x, e, this.FindChildOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the context captured by InvokeAsync. The typed args wrap the raw result array,
        /// so subscribers read the deserialized FindChild result from them.
        /// </summary>
        private void OnFindChildOperationCompleted(object arg) {
            if ((this.FindChildCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindChildCompleted(this, new FindChildCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAllByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, [System.Xml.Serialization.XmlIgnoreAttribute()] bool instanceUuidSpecified) {
            // instanceUuidSpecified is marked XmlIgnore, so it never becomes its own element.
            // Under the XmlSerializer "Specified" convention, it decides whether instanceUuid is
            // written at all.
            string x = "FindAllByUuid";
            object[] c;
            object[] e = new object[6];
            e[0] = _this;
            e[1] = datacenter;
            e[2] = uuid;
            e[3] = vmSearch;
            e[4] = instanceUuid;
            // Worked case: instanceUuid true with instanceUuidSpecified false sends no
            // instanceUuid element, so the server sees the field as absent, not as true. Set the
            // flag to true whenever instanceUuid should reach the server, even when its value is
            // false.
            e[5] = instanceUuidSpecified;
            c = this.Invoke(x, e);
            // The reply can hold many returnval elements, which XmlSerializer gathers into one
            // array in element 0.
            return ((ManagedObjectReference[])(c[0]));
        }
        
        /// <summary>
        /// The flag still takes its slot in the array at index 5, because the serializer matches
        /// values to FindAllByUuid's parameters by position, ignored ones included.
        /// </summary>
        public System.IAsyncResult BeginFindAllByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, System.AsyncCallback callback, object asyncState) {
            string s = "FindAllByUuid";
            object[] c = new object[6];
            c[0] = _this;
            c[1] = datacenter;
            c[2] = uuid;
            c[3] = vmSearch;
            c[4] = instanceUuid;
            c[5] = instanceUuidSpecified;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Throws whatever error the call raised. Otherwise it returns the array gathered from the
        /// returnval elements.
        /// </summary>
        public ManagedObjectReference[] EndFindAllByUuid(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(c[0]));
        }
        
        public void FindAllByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified) {
            this.FindAllByUuidAsync(_this, datacenter, uuid, vmSearch, instanceUuid, instanceUuidSpecified, null);
        }
        
        /// <summary>
        /// Argument order and the meaning of instanceUuidSpecified match the blocking FindAllByUuid
        /// exactly. Only the way completion is delivered differs.
        /// </summary>
        public void FindAllByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, object userState) {
            if ((this.FindAllByUuidOperationCompleted == null)) {
                this.FindAllByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAllByUuidOperationCompleted);
            }
            string x = "FindAllByUuid";
            object[] e = new object[6];
            e[0] = _this;
            e[1] = datacenter;
            e[2] = uuid;
            e[3] = vmSearch;
            e[4] = instanceUuid;
            e[5] = instanceUuidSpecified;
            this.InvokeAsync(x, e, this.FindAllByUuidOperationCompleted, userState);
        }

        /// <summary>
        /// Subscribers receive the result array through the typed args. Error and Cancelled are
        /// copied from the raw args and should be checked before the result is used.
        /// </summary>
        private void OnFindAllByUuidOperationCompleted(object arg) {
            if ((this.FindAllByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByUuidCompleted(this, new FindAllByUuidCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAllByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            // Wrapped request FindAllByDnsName with children _this, datacenter, dnsName and
            // vmSearch. The boolean vmSearch has no Specified partner here, so it is always
            // written, including when it is false.
            string x = "FindAllByDnsName";
            object[] c;
            object[] e = new object[4];
            e[0] = _this;
            e[1] = datacenter;
            e[2] = dnsName;
            e[3] = vmSearch;
            c = this.Invoke(x, e);
            return ((ManagedObjectReference[])(c[0]));
        }
        
        /// <summary>
        /// The four values sit in the same slots as in FindAllByDnsName, which supplies the
        /// serialization rules through the shared name string.
        /// </summary>
        public System.IAsyncResult BeginFindAllByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            string s = "FindAllByDnsName";
            object[] c = new object[4];
            c[0] = _this;
            c[1] = datacenter;
            c[2] = dnsName;
            c[3] = vmSearch;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives if needed and rethrows call errors. Element 0 holds the
        /// array built from the returnval elements.
        /// </summary>
        public ManagedObjectReference[] EndFindAllByDnsName(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(c[0]));
        }
        
        public void FindAllByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            this.FindAllByDnsNameAsync(_this, datacenter, dnsName, vmSearch, null);
        }
        
        /// <summary>
        /// The delegate is created once and reused. The array follows FindAllByDnsName's parameter
        /// order so it serializes identically.
        /// </summary>
        public void FindAllByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, object userState) {
            if ((this.FindAllByDnsNameOperationCompleted == null)) {
                this.FindAllByDnsNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAllByDnsNameOperationCompleted);
            }
            string x = "FindAllByDnsName";
            object[] e = new object[4];
            e[0] = _this;
            e[1] = datacenter;
            e[2] = dnsName;
            e[3] = vmSearch;
            this.InvokeAsync(x, e, this.FindAllByDnsNameOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the raw result array, error, cancel flag and caller token in the typed args for
        /// FindAllByDnsNameCompleted subscribers.
        /// </summary>
        private void OnFindAllByDnsNameOperationCompleted(object arg) {
            if ((this.FindAllByDnsNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByDnsNameCompleted(this, new FindAllByDnsNameCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAllByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            // Same shape as FindAllByDnsName with ip in place of dnsName. vmSearch is always sent
            // because nothing marks it optional.
            string x = "FindAllByIp";
            object[] c;
            object[] e = new object[4];
            e[0] = _this;
            e[1] = datacenter;
            e[2] = ip;
            e[3] = vmSearch;
            c = this.Invoke(x, e);
            return ((ManagedObjectReference[])(c[0]));
        }
        
        /// <summary>
        /// Index order _this, datacenter, ip, vmSearch must match FindAllByIp, whose attributes
        /// BeginInvoke reads through the name string.
        /// </summary>
        public System.IAsyncResult BeginFindAllByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            string s = "FindAllByIp";
            object[] c = new object[4];
            c[0] = _this;
            c[1] = datacenter;
            c[2] = ip;
            c[3] = vmSearch;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Errors from the call surface here. Element 0 is the gathered returnval array.
        /// </summary>
        public ManagedObjectReference[] EndFindAllByIp(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(c[0]));
        }
        
        public void FindAllByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            this.FindAllByIpAsync(_this, datacenter, ip, vmSearch, null);
        }
        
        /// <summary>
        /// Posts completion through the captured synchronization context. userState comes back
        /// unchanged in the event args.
        /// </summary>
        public void FindAllByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, object userState) {
            if ((this.FindAllByIpOperationCompleted == null)) {
                this.FindAllByIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAllByIpOperationCompleted);
            }
            string x = "FindAllByIp";
            object[] e = new object[4];
            e[0] = _this;
            e[1] = datacenter;
            e[2] = ip;
            e[3] = vmSearch;
            this.InvokeAsync(x, e, this.FindAllByIpOperationCompleted, userState);
        }

        /// <summary>
        /// Copies the outcome of the FindAllByIp call into the typed args before raising the event.
        /// </summary>
        private void OnFindAllByIpOperationCompleted(object arg) {
            if ((this.FindAllByIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByIpCompleted(this, new FindAllByIpCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.DateTime CurrentTime(ManagedObjectReference _this) {
            // Sends only the target object and reads the server's returnval as a DateTime.
            string x = "CurrentTime";
            object[] c;
            object[] e = new object[1];
            e[0] = _this;
            c = this.Invoke(x, e);
            // DateTime is a value type, so this is an unboxing cast. It needs c[0] to hold a boxed
            // DateTime, and a null there throws instead of producing a value.
            return ((System.DateTime)(c[0]));
        }
        
        public System.IAsyncResult BeginCurrentTime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            string s = "CurrentTime";
            object[] c = new object[1];
            c[0] = _this;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// The same unboxing rule as the blocking call applies to the element returned by
        /// EndInvoke.
        /// </summary>
        public System.DateTime EndCurrentTime(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((System.DateTime)(c[0]));
        }
        
        public void CurrentTimeAsync(ManagedObjectReference _this) {
            this.CurrentTimeAsync(_this, null);
        }
        
        /// <summary>
        /// Only _this is sent. The reply reaches CurrentTimeCompleted subscribers through the
        /// captured context.
        /// </summary>
        public void CurrentTimeAsync(ManagedObjectReference _this, object userState) {
            if ((this.CurrentTimeOperationCompleted == null)) {
                this.CurrentTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCurrentTimeOperationCompleted);
            }
            string x = "CurrentTime";
            object[] e = new object[1];
            e[0] = _this;
            this.InvokeAsync(x, e, this.CurrentTimeOperationCompleted, userState);
        }

        /// <summary>
        /// The typed args carry the raw Results array, from which the DateTime is read.
        /// </summary>
        private void OnCurrentTimeOperationCompleted(object arg) {
            if ((this.CurrentTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CurrentTimeCompleted(this, new CurrentTimeCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) {
            // Takes only _this and returns the ServiceContent object deserialized from returnval.
            // Other calls in this class need a ManagedObjectReference for their own _this.
            string x = "RetrieveServiceContent";
            object[] c;
            object[] e = new object[1];
            e[0] = _this;
            c = this.Invoke(x, e);
            return ((ServiceContent)(c[0]));
        }
        
        /// <summary>
        /// One-element array matching RetrieveServiceContent's single parameter, found through the
        /// shared name string.
        /// </summary>
        public System.IAsyncResult BeginRetrieveServiceContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            string s = "RetrieveServiceContent";
            object[] c = new object[1];
            c[0] = _this;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows call errors, then casts element 0 to ServiceContent. A null element stays null.
        /// </summary>
        public ServiceContent EndRetrieveServiceContent(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ServiceContent)(c[0]));
        }
        
        public void RetrieveServiceContentAsync(ManagedObjectReference _this) {
            this.RetrieveServiceContentAsync(_this, null);
        }
        
        /// <summary>
        /// Reuses the lazily created delegate. userState lets a caller match this completion to its
        /// request.
        /// </summary>
        public void RetrieveServiceContentAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveServiceContentOperationCompleted == null)) {
                this.RetrieveServiceContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveServiceContentOperationCompleted);
            }
            string x = "RetrieveServiceContent";
            object[] e = new object[1];
            e[0] = _this;
            this.InvokeAsync(x, e, this.RetrieveServiceContentOperationCompleted, userState);
        }

        /// <summary>
        /// Passes the raw outcome to RetrieveServiceContentCompleted subscribers through the typed
        /// args.
        /// </summary>
        private void OnRetrieveServiceContentOperationCompleted(object arg) {
            if ((this.RetrieveServiceContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveServiceContentCompleted(this, new RetrieveServiceContentCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Event[] ValidateMigration(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType, ManagedObjectReference pool, ManagedObjectReference host) {
            // The XmlElement attributes on vm and testType make each array item its own vm or
            // testType element, with no wrapping element. stateSpecified is ignored as an element
            // but controls whether state is written.
            string x = "ValidateMigration";
            object[] c;
            object[] e = new object[7];
            e[0] = _this;
            e[1] = vm;
            e[2] = state;
            // Worked case: stateSpecified false leaves state out of the request whatever enum
            // value it holds. For example, the default enum value would otherwise be sent as if
            // chosen.
            e[3] = stateSpecified;
            e[4] = testType;
            e[5] = pool;
            e[6] = host;
            c = this.Invoke(x, e);
            // The returned Event array comes from the returnval elements of the reply.
            return ((Event[])(c[0]));
        }
        
        /// <summary>
        /// Seven slots in the same order as ValidateMigration, the ignored stateSpecified included.
        /// Shifting any of them would put values under the wrong element names.
        /// </summary>
        public System.IAsyncResult BeginValidateMigration(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            string s = "ValidateMigration";
            object[] c = new object[7];
            c[0] = _this;
            c[1] = vm;
            c[2] = state;
            c[3] = stateSpecified;
            c[4] = testType;
            c[5] = pool;
            c[6] = host;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives if needed, rethrows call errors and returns element 0 as
        /// the Event array.
        /// </summary>
        public Event[] EndValidateMigration(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((Event[])(c[0]));
        }
        
        public void ValidateMigrationAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host) {
            this.ValidateMigrationAsync(_this, vm, state, stateSpecified, testType, pool, host, null);
        }
        
        /// <summary>
        /// Same seven-slot layout as the blocking call. Completion goes to
        /// ValidateMigrationCompleted through the captured context.
        /// </summary>
        public void ValidateMigrationAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            if ((this.ValidateMigrationOperationCompleted == null)) {
                this.ValidateMigrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateMigrationOperationCompleted);
            }
            string x = "ValidateMigration";
            object[] e = new object[7];
            e[0] = _this;
            e[1] = vm;
            e[2] = state;
            e[3] = stateSpecified;
            e[4] = testType;
            e[5] = pool;
            e[6] = host;
            this.InvokeAsync(x, e, this.ValidateMigrationOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the outcome of the call, including any error, in the typed args before raising the
        /// event.
        /// </summary>
        private void OnValidateMigrationOperationCompleted(object arg) {
            if ((this.ValidateMigrationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateMigrationCompleted(this, new ValidateMigrationCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVMotionCompatibility[] QueryVMotionCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host, [System.Xml.Serialization.XmlElementAttribute("compatibility")] string[] compatibility) {
            // host and compatibility are written as repeated host and compatibility elements, one
            // per array item, after _this and vm. No Specified flags apply, so every parameter is
            // sent.
            string x = "QueryVMotionCompatibility";
            object[] c;
            object[] e = new object[4];
            e[0] = _this;
            e[1] = vm;
            e[2] = host;
            e[3] = compatibility;
            c = this.Invoke(x, e);
            return ((HostVMotionCompatibility[])(c[0]));
        }
        
        /// <summary>
        /// The array order _this, vm, host, compatibility must match QueryVMotionCompatibility,
        /// whose attributes drive serialization through the shared name.
        /// </summary>
        public System.IAsyncResult BeginQueryVMotionCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility, System.AsyncCallback callback, object asyncState) {
            string s = "QueryVMotionCompatibility";
            object[] c = new object[4];
            c[0] = _this;
            c[1] = vm;
            c[2] = host;
            c[3] = compatibility;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Errors from the call are thrown here. Element 0 is the gathered array.
        /// </summary>
        public HostVMotionCompatibility[] EndQueryVMotionCompatibility(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((HostVMotionCompatibility[])(c[0]));
        }
        
        public void QueryVMotionCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility) {
            this.QueryVMotionCompatibilityAsync(_this, vm, host, compatibility, null);
        }
        
        /// <summary>
        /// The delegate is created on first use and reused for every later call.
        /// </summary>
        public void QueryVMotionCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility, object userState) {
            if ((this.QueryVMotionCompatibilityOperationCompleted == null)) {
                this.QueryVMotionCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityOperationCompleted);
            }
            string x = "QueryVMotionCompatibility";
            object[] e = new object[4];
            e[0] = _this;
            e[1] = vm;
            e[2] = host;
            e[3] = compatibility;
            this.InvokeAsync(x, e, this.QueryVMotionCompatibilityOperationCompleted, userState);
        }

        /// <summary>
        /// Passes Results, Error, Cancelled and UserState through unchanged to the typed args.
        /// </summary>
        private void OnQueryVMotionCompatibilityOperationCompleted(object arg) {
            if ((this.QueryVMotionCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVMotionCompatibilityCompleted(this, new QueryVMotionCompatibilityCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProductComponentInfo[] RetrieveProductComponents(ManagedObjectReference _this) {
            // Takes only the target object and returns the array built from the returnval elements
            // of the reply.
            string x = "RetrieveProductComponents";
            object[] c;
            object[] e = new object[1];
            e[0] = _this;
            c = this.Invoke(x, e);
            return ((ProductComponentInfo[])(c[0]));
        }
        
        /// <summary>
        /// One-element array matching RetrieveProductComponents, found by the shared name string.
        /// </summary>
        public System.IAsyncResult BeginRetrieveProductComponents(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            string s = "RetrieveProductComponents";
            object[] c = new object[1];
            c[0] = _this;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows call errors, then casts element 0 to the component array.
        /// </summary>
        public ProductComponentInfo[] EndRetrieveProductComponents(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ProductComponentInfo[])(c[0]));
        }
        
        public void RetrieveProductComponentsAsync(ManagedObjectReference _this) {
            this.RetrieveProductComponentsAsync(_this, null);
        }
        
        /// <summary>
        /// Only _this is sent. userState travels with the call and returns in the event args.
        /// </summary>
        public void RetrieveProductComponentsAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveProductComponentsOperationCompleted == null)) {
                this.RetrieveProductComponentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveProductComponentsOperationCompleted);
            }
            string x = "RetrieveProductComponents";
            object[] e = new object[1];
            e[0] = _this;
            this.InvokeAsync(x, e, this.RetrieveProductComponentsOperationCompleted, userState);
        }

        /// <summary>
        /// Subscribers read the deserialized array through the typed args built here.
        /// </summary>
        private void OnRetrieveProductComponentsOperationCompleted(object arg) {
            if ((this.RetrieveProductComponentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveProductComponentsCompleted(this, new RetrieveProductComponentsCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceManagerServiceInfo[] QueryServiceList(ManagedObjectReference _this, string serviceName, [System.Xml.Serialization.XmlElementAttribute("location")] string[] location) {
            // serviceName is sent as a single element and location as repeated location elements,
            // one per string.
            string x = "QueryServiceList";
            object[] c;
            object[] e = new object[3];
            e[0] = _this;
            e[1] = serviceName;
            e[2] = location;
            c = this.Invoke(x, e);
            return ((ServiceManagerServiceInfo[])(c[0]));
        }
        
        /// <summary>
        /// Keeps QueryServiceList's parameter order so BeginInvoke serializes these values under
        /// the right names.
        /// </summary>
        public System.IAsyncResult BeginQueryServiceList(ManagedObjectReference _this, string serviceName, string[] location, System.AsyncCallback callback, object asyncState) {
            string s = "QueryServiceList";
            object[] c = new object[3];
            c[0] = _this;
            c[1] = serviceName;
            c[2] = location;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if needed, rethrows call errors and returns the array from element 0.
        /// </summary>
        public ServiceManagerServiceInfo[] EndQueryServiceList(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((ServiceManagerServiceInfo[])(c[0]));
        }
        
        public void QueryServiceListAsync(ManagedObjectReference _this, string serviceName, string[] location) {
            this.QueryServiceListAsync(_this, serviceName, location, null);
        }
        
        /// <summary>
        /// Completion is posted to QueryServiceListCompleted on the context captured here.
        /// </summary>
        public void QueryServiceListAsync(ManagedObjectReference _this, string serviceName, string[] location, object userState) {
            if ((this.QueryServiceListOperationCompleted == null)) {
                this.QueryServiceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryServiceListOperationCompleted);
            }
            string x = "QueryServiceList";
            object[] e = new object[3];
            e[0] = _this;
            e[1] = serviceName;
            e[2] = location;
            this.InvokeAsync(x, e, this.QueryServiceListOperationCompleted, userState);
        }

        /// <summary>
        /// Copies the outcome of the call into the typed args for subscribers.
        /// </summary>
        private void OnQueryServiceListOperationCompleted(object arg) {
            if ((this.QueryServiceListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryServiceListCompleted(this, new QueryServiceListCompletedEventArgs(c.Results, c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServiceMessage(ManagedObjectReference _this, string message) {
            // No return attribute and a void result, so the reply carries nothing to read. Invoke
            // still blocks until the server answers and throws on a fault.
            string s = "UpdateServiceMessage";
            object[] c = new object[2];
            c[0] = _this;
            c[1] = message;
            this.Invoke(s, c);
        }
        
        /// <summary>
        /// Same two-slot layout as UpdateServiceMessage, whose attributes BeginInvoke uses.
        /// </summary>
        public System.IAsyncResult BeginUpdateServiceMessage(ManagedObjectReference _this, string message, System.AsyncCallback callback, object asyncState) {
            string s = "UpdateServiceMessage";
            object[] c = new object[2];
            c[0] = _this;
            c[1] = message;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// The returned array is discarded. The call is still needed to finish the operation and to
        /// rethrow any error it raised.
        /// </summary>
        public void EndUpdateServiceMessage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateServiceMessageAsync(ManagedObjectReference _this, string message) {
            this.UpdateServiceMessageAsync(_this, message, null);
        }
        
        /// <summary>
        /// Completion is posted through the captured context. Any result array is ignored by the
        /// handler.
        /// </summary>
        public void UpdateServiceMessageAsync(ManagedObjectReference _this, string message, object userState) {
            if ((this.UpdateServiceMessageOperationCompleted == null)) {
                this.UpdateServiceMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServiceMessageOperationCompleted);
            }
            string x = "UpdateServiceMessage";
            object[] e = new object[2];
            e[0] = _this;
            e[1] = message;
            this.InvokeAsync(x, e, this.UpdateServiceMessageOperationCompleted, userState);
        }

        private void OnUpdateServiceMessageOperationCompleted(object arg) {
            if ((this.UpdateServiceMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs c = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Because the operation returns nothing, plain AsyncCompletedEventArgs are used,
                // with no Results passed on. Only the error, cancellation flag and caller token
                // reach subscribers.
                this.UpdateServiceMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(c.Error, c.Cancelled, c.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession LoginByToken(ManagedObjectReference _this, string locale) {
            // Sends _this and locale in a wrapped LoginByToken request and returns the UserSession
            // deserialized from returnval.
            string x = "LoginByToken";
            object[] c;
            object[] e = new object[2];
            e[0] = _this;
            e[1] = locale;
            c = this.Invoke(x, e);
            // A null element 0 becomes a null UserSession instead of an exception, so callers that
            // go on to use the session depend on the server returning one.
            return ((UserSession)(c[0]));
        }
        
        /// <summary>
        /// Two-slot array matching LoginByToken's parameters, serialized by the rules found through
        /// the shared name string.
        /// </summary>
        public System.IAsyncResult BeginLoginByToken(ManagedObjectReference _this, string locale, System.AsyncCallback callback, object asyncState) {
            string s = "LoginByToken";
            object[] c = new object[2];
            c[0] = _this;
            c[1] = locale;
            return this.BeginInvoke(s, c, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the call, such as a SOAP fault, then casts element 0 to
        /// UserSession.
        /// </summary>
        public UserSession EndLoginByToken(System.IAsyncResult asyncResult) {
            object[] c = this.EndInvoke(asyncResult);
            return ((UserSession)(c[0]));
        }
        
        /// <summary>
        /// Forwards to the overload that takes a userState, passing null, so the completion carries
        /// no caller token.
        /// </summary>
        public void LoginByTokenAsync(ManagedObjectReference _this, string locale) {
            this.LoginByTokenAsync(_this, locale, null);
        }
    }
}
