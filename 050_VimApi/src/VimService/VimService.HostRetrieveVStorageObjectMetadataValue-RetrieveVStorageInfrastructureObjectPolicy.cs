/*
 * Sends twelve vim25 SOAP operations over HTTP through the SoapHttpClientProtocol base class and
 * turns each reply back into a .NET value. Each operation comes in three calling styles that share
 * one wire format: a blocking method that calls Invoke, a Begin/End pair built on BeginInvoke and
 * EndInvoke, and an event-based Async method built on InvokeAsync. Every style packs the arguments
 * into an object array in parameter order. The base class finds the blocking method by the
 * operation name string and reads its SOAP and XML attributes to build the request, so the name
 * string, the method name and the parameter order must stay in step. The reply's returnval element
 * lands in the first entry of the results array, which each method casts to its declared return
 * type, and the event-based style keeps one SendOrPostCallback per operation in a field that is
 * created on first use and then reused.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimService
{
    public partial class VimService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The first argument is the SOAPAction header value sent with each request for this
        /// operation. Wrapped style makes the request body a single element named after the method,
        /// in the urn:vim25 namespace, with one child element per parameter. Literal use means the
        /// XML carries no SOAP-encoding type annotations. Every blocking method in this file
        /// repeats this same attribute set, so a change of namespace or action has to be made on
        /// all of them.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public string HostRetrieveVStorageObjectMetadataValue([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore, [XmlElement()]
                ID snapshotId, [XmlElement()]
                string key)
        {
            // Invoke looks this method up by the name string and writes the array entries in order
            // as the children _this, id, datastore, snapshotId and key. It then posts the request
            // and blocks until the reply has been read. A SOAP fault surfaces as a thrown
            // SoapException, not as a return value. A null key or snapshotId is left out of the
            // request, because these elements are not marked nullable.
            object[] results = Invoke("HostRetrieveVStorageObjectMetadataValue", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        key});
            // The return attribute maps the reply's returnval element to results[0]. If the reply
            // has no returnval, that entry is null and so is the string returned here.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Starts the same request and returns at once, without blocking. The callback, if one is
        /// given, runs when the reply arrives, and asyncState comes back as the AsyncState of the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginHostRetrieveVStorageObjectMetadataValue(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key, System.AsyncCallback callback, object asyncState)
        {
            // The array must list the arguments in the blocking method's parameter order, because
            // BeginInvoke serializes them by position through that method's mapping.
            return BeginInvoke("HostRetrieveVStorageObjectMetadataValue", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        key}, callback, asyncState);
        }

        /// <summary>
        /// Takes the IAsyncResult returned by BeginHostRetrieveVStorageObjectMetadataValue and
        /// waits if the reply has not arrived yet.
        /// </summary>
        public string EndHostRetrieveVStorageObjectMetadataValue(System.IAsyncResult asyncResult)
        {
            // EndInvoke rethrows any fault or transport error from the request at this point, so a
            // failure started by the Begin call shows up only once End is called.
            object[] results = EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so a completed event raised for this call carries a null
        /// UserState.
        /// </summary>
        public void HostRetrieveVStorageObjectMetadataValueAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key)
        {
            this.HostRetrieveVStorageObjectMetadataValueAsync(_this, id, datastore, snapshotId, key, null);
        }

        /// <summary>
        /// Returns immediately and reports the outcome through the
        /// HostRetrieveVStorageObjectMetadataValueCompleted event instead of a return value;
        /// userState comes back as UserState in the event arguments.
        /// </summary>
        public void HostRetrieveVStorageObjectMetadataValueAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key, object userState)
        {
            // The callback delegate is built on the first call and kept in the field, so later
            // calls reuse the same SendOrPostCallback instead of allocating a new one.
            if ((this.HostRetrieveVStorageObjectMetadataValueOperationCompleted == null))
            {
                this.HostRetrieveVStorageObjectMetadataValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectMetadataValueOperationCompleted);
            }
            // InvokeAsync captures the current synchronization context when the call starts and
            // posts the completion back through it, so in a UI application the callback runs on
            // the thread that started the call.
            this.InvokeAsync("HostRetrieveVStorageObjectMetadataValue", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        key}, this.HostRetrieveVStorageObjectMetadataValueOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the InvokeAsync call ends with a result, an error or a cancellation, and
        /// converts the base class's InvokeCompletedEventArgs into this operation's typed event
        /// arguments.
        /// </summary>
        private void OnHostRetrieveVStorageObjectMetadataValueOperationCompleted(object arg)
        {
            // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
            // what the base class sends.
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // With no handler attached, the outcome is not passed on, and this includes any error.
            if ((this.HostRetrieveVStorageObjectMetadataValueCompleted != null))
            {
                // Results holds the deserialized reply array, whose first entry is the string.
                // Error is set instead when the call failed, and Cancelled is set when CancelAsync
                // stopped it.
                this.HostRetrieveVStorageObjectMetadataValueCompleted(this, new HostRetrieveVStorageObjectMetadataValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same SOAP attributes as above. Like every _Task method in this file, this one returns a
        /// ManagedObjectReference taken from returnval rather than a data value, and it returns as
        /// soon as the server sends that reference.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference HostDeleteVStorageObjectEx_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore)
        {
            // Sends three children, _this, id and datastore, in that order. The string must match
            // HostDeleteVStorageObjectEx_Task exactly, or Invoke cannot find the SOAP mapping.
            object[] results = Invoke("HostDeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore});
            // results[0] holds the returnval element, deserialized as a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking start of the delete call. The AsyncCallback may run on a thread other than
        /// the caller's.
        /// </summary>
        public System.IAsyncResult BeginHostDeleteVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("HostDeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the reply if needed, then returns the same reference the blocking method would
        /// have returned.
        /// </summary>
        public ManagedObjectReference EndHostDeleteVStorageObjectEx_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void HostDeleteVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore)
        {
            this.HostDeleteVStorageObjectEx_TaskAsync(_this, id, datastore, null);
        }

        /// <summary>
        /// The outcome is reported through HostDeleteVStorageObjectEx_TaskCompleted, and the
        /// returned reference travels in the Results array of its arguments.
        /// </summary>
        public void HostDeleteVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState)
        {
            if ((this.HostDeleteVStorageObjectEx_TaskOperationCompleted == null))
            {
                this.HostDeleteVStorageObjectEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostDeleteVStorageObjectEx_TaskOperationCompleted);
            }
            // The arguments are in the same order as in the blocking method, because InvokeAsync
            // also serializes through that method's mapping.
            this.InvokeAsync("HostDeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.HostDeleteVStorageObjectEx_TaskOperationCompleted, userState);
        }

        private void OnHostDeleteVStorageObjectEx_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // The event fires only when a handler is attached. Errors reach the handler through
            // Error rather than as exceptions on this thread.
            if ((this.HostDeleteVStorageObjectEx_TaskCompleted != null))
            {
                this.HostDeleteVStorageObjectEx_TaskCompleted(this, new HostDeleteVStorageObjectEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// metadata and deleteKeys are arrays marked with named XmlElement attributes, so each
        /// entry becomes its own repeated metadata or deleteKeys element directly under the
        /// request, with no wrapping list element. For example, two KeyValue entries and one key to
        /// delete produce, after datastore, two metadata elements followed by one deleteKeys
        /// element. A null array and an empty array both produce no elements, so the server
        /// receives the same request either way.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference HostUpdateVStorageObjectMetadataEx_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore, [XmlElement("metadata")]
                KeyValue[] metadata, [XmlElement("deleteKeys")]
                string[] deleteKeys)
        {
            // The metadata elements are written before the deleteKeys elements because of their
            // order in this array, which follows the parameter order.
            object[] results = Invoke("HostUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys});
            // The reply is again only a reference, taken from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Carries both arrays by reference into the request; they are read when BeginInvoke
        /// serializes the call.
        /// </summary>
        public System.IAsyncResult BeginHostUpdateVStorageObjectMetadataEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("HostUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, callback, asyncState);
        }

        /// <summary>
        /// Returns the reference from the matching Begin call's reply, or rethrows its fault.
        /// </summary>
        public ManagedObjectReference EndHostUpdateVStorageObjectMetadataEx_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void HostUpdateVStorageObjectMetadataEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys)
        {
            this.HostUpdateVStorageObjectMetadataEx_TaskAsync(_this, id, datastore, metadata, deleteKeys, null);
        }

        /// <summary>
        /// Same two arrays as the blocking form; the result arrives through
        /// HostUpdateVStorageObjectMetadataEx_TaskCompleted.
        /// </summary>
        public void HostUpdateVStorageObjectMetadataEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, object userState)
        {
            if ((this.HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted == null))
            {
                this.HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostUpdateVStorageObjectMetadataEx_TaskOperationCompleted);
            }
            // The entries keep the blocking method's order so the serializer reads metadata and
            // deleteKeys at the positions it expects.
            this.InvokeAsync("HostUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, this.HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted, userState);
        }

        private void OnHostUpdateVStorageObjectMetadataEx_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.HostUpdateVStorageObjectMetadataEx_TaskCompleted != null))
            {
                // The typed arguments wrap the same Results array; its first entry is the returned
                // reference.
                this.HostUpdateVStorageObjectMetadataEx_TaskCompleted(this, new HostUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes only the target reference and one VslmCreateSpec, which is serialized as a single
        /// spec element with its own children. Unlike the calls above, no id or datastore is passed
        /// separately.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference CreateDisk_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                VslmCreateSpec spec)
        {
            // Two entries only, _this then spec; a null spec is left out of the request.
            object[] results = Invoke("CreateDisk_Task", new object[] {
                        _this,
                        spec});
            // The returnval element deserialized as a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of CreateDisk_Task; pair it with EndCreateDisk_Task.
        /// </summary>
        public System.IAsyncResult BeginCreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("CreateDisk_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure from the request, or returns the reference.
        /// </summary>
        public ManagedObjectReference EndCreateDisk_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void CreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec)
        {
            this.CreateDisk_TaskAsync(_this, spec, null);
        }

        /// <summary>
        /// Reports the outcome through CreateDisk_TaskCompleted, passing userState through
        /// unchanged.
        /// </summary>
        public void CreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec, object userState)
        {
            if ((this.CreateDisk_TaskOperationCompleted == null))
            {
                this.CreateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateDisk_Task", new object[] {
                        _this,
                        spec}, this.CreateDisk_TaskOperationCompleted, userState);
        }

        private void OnCreateDisk_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.CreateDisk_TaskCompleted != null))
            {
                // Raised only if a handler is attached; the reference is the first entry of
                // Results.
                this.CreateDisk_TaskCompleted(this, new CreateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike the _Task calls, this one returns a VStorageObject deserialized from returnval,
        /// so the result is data rather than a reference. path and name are plain strings, and
        /// either one is left out of the request when null.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public VStorageObject RegisterDisk([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                string path, [XmlElement()]
                string name)
        {
            // Three children are sent, _this, path and name, in this order.
            object[] results = Invoke("RegisterDisk", new object[] {
                        _this,
                        path,
                        name});
            // If the reply has no returnval element, results[0] is null and so is the value
            // returned here.
            return ((VStorageObject)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the VStorageObject is obtained later from EndRegisterDisk.
        /// </summary>
        public System.IAsyncResult BeginRegisterDisk(ManagedObjectReference _this, string path, string name, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("RegisterDisk", new object[] {
                        _this,
                        path,
                        name}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the reply if it has not arrived, then casts the first result entry as the
        /// blocking method does.
        /// </summary>
        public VStorageObject EndRegisterDisk(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((VStorageObject)(results[0]));
        }

        public void RegisterDiskAsync(ManagedObjectReference _this, string path, string name)
        {
            this.RegisterDiskAsync(_this, path, name, null);
        }

        /// <summary>
        /// The VStorageObject reaches listeners through RegisterDiskCompleted rather than as a
        /// return value.
        /// </summary>
        public void RegisterDiskAsync(ManagedObjectReference _this, string path, string name, object userState)
        {
            if ((this.RegisterDiskOperationCompleted == null))
            {
                this.RegisterDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterDiskOperationCompleted);
            }
            this.InvokeAsync("RegisterDisk", new object[] {
                        _this,
                        path,
                        name}, this.RegisterDiskOperationCompleted, userState);
        }

        private void OnRegisterDiskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.RegisterDiskCompleted != null))
            {
                // RegisterDiskCompletedEventArgs wraps the same Results array, with the
                // VStorageObject as its first entry.
                this.RegisterDiskCompleted(this, new RegisterDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// newCapacityInMB is a long, a value type, so it is always written, even when it is zero.
        /// For example, 10240 is sent as the text 10240 inside a newCapacityInMB element. The
        /// method does no conversion and no range check, so any value, including a negative one, is
        /// sent as given.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference ExtendDisk_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore, [XmlElement()]
                long newCapacityInMB)
        {
            // Four entries in parameter order; the long is boxed into the object array and unboxed
            // by the serializer.
            object[] results = Invoke("ExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB});
            // Returns the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the capacity is passed exactly as given.
        /// </summary>
        public System.IAsyncResult BeginExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("ExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, callback, asyncState);
        }

        /// <summary>
        /// Pairs with BeginExtendDisk_Task and rethrows any fault from that request.
        /// </summary>
        public ManagedObjectReference EndExtendDisk_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB)
        {
            this.ExtendDisk_TaskAsync(_this, id, datastore, newCapacityInMB, null);
        }

        /// <summary>
        /// The capacity value travels unchanged into InvokeAsync, and the outcome is raised as
        /// ExtendDisk_TaskCompleted.
        /// </summary>
        public void ExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, object userState)
        {
            if ((this.ExtendDisk_TaskOperationCompleted == null))
            {
                this.ExtendDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("ExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, this.ExtendDisk_TaskOperationCompleted, userState);
        }

        private void OnExtendDisk_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.ExtendDisk_TaskCompleted != null))
            {
                // Results, Error, Cancelled and UserState are copied through to the typed
                // arguments.
                this.ExtendDisk_TaskCompleted(this, new ExtendDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same shape as HostDeleteVStorageObjectEx_Task: three arguments, _this, id and datastore,
        /// with a ManagedObjectReference as the result.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference InflateDisk_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore)
        {
            // The order _this, id, datastore must match the parameter list above.
            object[] results = Invoke("InflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore});
            // The reference deserialized from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the reference comes from EndInflateDisk_Task.
        /// </summary>
        public System.IAsyncResult BeginInflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("InflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }

        /// <summary>
        /// Waits if needed and returns the reference, or rethrows the call's failure.
        /// </summary>
        public ManagedObjectReference EndInflateDisk_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void InflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore)
        {
            this.InflateDisk_TaskAsync(_this, id, datastore, null);
        }

        /// <summary>
        /// Reports through InflateDisk_TaskCompleted; userState identifies the call to the handler.
        /// </summary>
        public void InflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState)
        {
            if ((this.InflateDisk_TaskOperationCompleted == null))
            {
                this.InflateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInflateDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("InflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.InflateDisk_TaskOperationCompleted, userState);
        }

        private void OnInflateDisk_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.InflateDisk_TaskCompleted != null))
            {
                // Raised only when a handler is attached.
                this.InflateDisk_TaskCompleted(this, new InflateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This method has no return attribute and a void result, so the proxy reads no returnval.
        /// Success shows only as the call returning without an exception.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RenameVStorageObject([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore, [XmlElement()]
                string name)
        {
            // The results array from Invoke is discarded, since there is no return value to read.
            Invoke("RenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name});
        }

        /// <summary>
        /// Non-blocking form of the rename; the callback still fires when the reply arrives.
        /// </summary>
        public System.IAsyncResult BeginRenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("RenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke is still needed: it completes the call and rethrows any fault, even though
        /// nothing is returned.
        /// </summary>
        public void EndRenameVStorageObject(System.IAsyncResult asyncResult)
        {
            EndInvoke(asyncResult);
        }

        public void RenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name)
        {
            this.RenameVStorageObjectAsync(_this, id, datastore, name, null);
        }

        /// <summary>
        /// The outcome is raised as RenameVStorageObjectCompleted; there is no typed result to
        /// carry.
        /// </summary>
        public void RenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, object userState)
        {
            if ((this.RenameVStorageObjectOperationCompleted == null))
            {
                this.RenameVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameVStorageObjectOperationCompleted);
            }
            this.InvokeAsync("RenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, this.RenameVStorageObjectOperationCompleted, userState);
        }

        /// <summary>
        /// Unlike the other handlers, this one builds plain AsyncCompletedEventArgs, so listeners
        /// see only Error, Cancelled and UserState, and the Results from InvokeCompletedEventArgs
        /// are not used.
        /// </summary>
        private void OnRenameVStorageObjectOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.RenameVStorageObjectCompleted != null))
            {
                this.RenameVStorageObjectCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// profile is an array of VirtualMachineProfileSpec, serialized as repeated profile
        /// elements after datastore; a null or empty array sends no profile elements at all.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference UpdateVStorageObjectPolicy_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore, [XmlElement("profile")]
                VirtualMachineProfileSpec[] profile)
        {
            // Four entries in parameter order; the profile array is serialized when Invoke builds
            // the request.
            object[] results = Invoke("UpdateVStorageObjectPolicy_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile});
            // Returns the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the profile array is read when BeginInvoke serializes the request.
        /// </summary>
        public System.IAsyncResult BeginUpdateVStorageObjectPolicy_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("UpdateVStorageObjectPolicy_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile}, callback, asyncState);
        }

        /// <summary>
        /// Returns the reference, or rethrows any failure of the matching Begin call.
        /// </summary>
        public ManagedObjectReference EndUpdateVStorageObjectPolicy_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void UpdateVStorageObjectPolicy_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile)
        {
            this.UpdateVStorageObjectPolicy_TaskAsync(_this, id, datastore, profile, null);
        }

        /// <summary>
        /// Reports through UpdateVStorageObjectPolicy_TaskCompleted.
        /// </summary>
        public void UpdateVStorageObjectPolicy_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, object userState)
        {
            if ((this.UpdateVStorageObjectPolicy_TaskOperationCompleted == null))
            {
                this.UpdateVStorageObjectPolicy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVStorageObjectPolicy_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVStorageObjectPolicy_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile}, this.UpdateVStorageObjectPolicy_TaskOperationCompleted, userState);
        }

        private void OnUpdateVStorageObjectPolicy_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.UpdateVStorageObjectPolicy_TaskCompleted != null))
            {
                // The reference is the first entry of Results in the typed arguments.
                this.UpdateVStorageObjectPolicy_TaskCompleted(this, new UpdateVStorageObjectPolicy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Adds a DiskCryptoSpec to the policy call: the profile elements are written first, then
        /// one disksCrypto element, which is left out when it is null.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference UpdateVStorageObjectCrypto_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ID id, [XmlElement()]
                ManagedObjectReference datastore, [XmlElement("profile")]
                VirtualMachineProfileSpec[] profile, [XmlElement()]
                DiskCryptoSpec disksCrypto)
        {
            // The serializer reads each position as the type declared for that parameter, so the
            // entries cannot be reordered, for example by swapping profile and disksCrypto.
            object[] results = Invoke("UpdateVStorageObjectCrypto_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile,
                        disksCrypto});
            // The returnval reference deserialized from the reply.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form with the same five arguments plus the callback and state.
        /// </summary>
        public System.IAsyncResult BeginUpdateVStorageObjectCrypto_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("UpdateVStorageObjectCrypto_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile,
                        disksCrypto}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the reply and returns the reference, or rethrows the fault.
        /// </summary>
        public ManagedObjectReference EndUpdateVStorageObjectCrypto_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void UpdateVStorageObjectCrypto_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto)
        {
            this.UpdateVStorageObjectCrypto_TaskAsync(_this, id, datastore, profile, disksCrypto, null);
        }

        /// <summary>
        /// Reports through UpdateVStorageObjectCrypto_TaskCompleted, passing userState back
        /// unchanged.
        /// </summary>
        public void UpdateVStorageObjectCrypto_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto, object userState)
        {
            if ((this.UpdateVStorageObjectCrypto_TaskOperationCompleted == null))
            {
                this.UpdateVStorageObjectCrypto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVStorageObjectCrypto_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVStorageObjectCrypto_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile,
                        disksCrypto}, this.UpdateVStorageObjectCrypto_TaskOperationCompleted, userState);
        }

        private void OnUpdateVStorageObjectCrypto_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.UpdateVStorageObjectCrypto_TaskCompleted != null))
            {
                // Results, Error, Cancelled and UserState are copied into the typed arguments.
                this.UpdateVStorageObjectCrypto_TaskCompleted(this, new UpdateVStorageObjectCrypto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Like CreateDisk_Task, this takes the target and a single spec object, here a
        /// vslmInfrastructureObjectPolicySpec, and returns a reference.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference UpdateVStorageInfrastructureObjectPolicy_Task([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                vslmInfrastructureObjectPolicySpec spec)
        {
            // Two entries, _this then spec; a null spec is left out of the request.
            object[] results = Invoke("UpdateVStorageInfrastructureObjectPolicy_Task", new object[] {
                        _this,
                        spec});
            // The reference deserialized from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the reference is read back with
        /// EndUpdateVStorageInfrastructureObjectPolicy_Task.
        /// </summary>
        public System.IAsyncResult BeginUpdateVStorageInfrastructureObjectPolicy_Task(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("UpdateVStorageInfrastructureObjectPolicy_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <summary>
        /// Returns the reference, or rethrows any failure of the request.
        /// </summary>
        public ManagedObjectReference EndUpdateVStorageInfrastructureObjectPolicy_Task(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void UpdateVStorageInfrastructureObjectPolicy_TaskAsync(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec)
        {
            this.UpdateVStorageInfrastructureObjectPolicy_TaskAsync(_this, spec, null);
        }

        /// <summary>
        /// Reports through UpdateVStorageInfrastructureObjectPolicy_TaskCompleted.
        /// </summary>
        public void UpdateVStorageInfrastructureObjectPolicy_TaskAsync(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec, object userState)
        {
            if ((this.UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted == null))
            {
                this.UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVStorageInfrastructureObjectPolicy_Task", new object[] {
                        _this,
                        spec}, this.UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted, userState);
        }

        private void OnUpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted(object arg)
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            if ((this.UpdateVStorageInfrastructureObjectPolicy_TaskCompleted != null))
            {
                // Raised only if a handler is attached; the reference is the first entry of
                // Results.
                this.UpdateVStorageInfrastructureObjectPolicy_TaskCompleted(this, new UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return is an array mapped to the returnval element name, so each repeated returnval
        /// element in the reply becomes one vslmInfrastructureObjectPolicy entry, in reply order.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public vslmInfrastructureObjectPolicy[] RetrieveVStorageInfrastructureObjectPolicy([XmlElement()]
                ManagedObjectReference _this, [XmlElement()]
                ManagedObjectReference datastore)
        {
            // Only the target and the datastore reference are sent.
            object[] results = Invoke("RetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore});
            // results[0] is already an array; the cast only changes the static type.
            return ((vslmInfrastructureObjectPolicy[])(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the array is read back with
        /// EndRetrieveVStorageInfrastructureObjectPolicy.
        /// </summary>
        public System.IAsyncResult BeginRetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("RetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }

        /// <summary>
        /// Waits if needed, then returns the array that the blocking method would have returned, or
        /// rethrows the fault.
        /// </summary>
        public vslmInfrastructureObjectPolicy[] EndRetrieveVStorageInfrastructureObjectPolicy(System.IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return ((vslmInfrastructureObjectPolicy[])(results[0]));
        }

        public void RetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore)
        {
            this.RetrieveVStorageInfrastructureObjectPolicyAsync(_this, datastore, null);
        }

        /// <summary>
        /// Returns at once; userState is handed to the completion callback stored in the field
        /// below.
        /// </summary>
        public void RetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState)
        {
            if ((this.RetrieveVStorageInfrastructureObjectPolicyOperationCompleted == null))
            {
                this.RetrieveVStorageInfrastructureObjectPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageInfrastructureObjectPolicyOperationCompleted);
            }
            // The arguments are serialized as in the blocking call, and the stored callback
            // receives the outcome once the reply or an error arrives.
            this.InvokeAsync("RetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore}, this.RetrieveVStorageInfrastructureObjectPolicyOperationCompleted, userState);
        }
    }
}
