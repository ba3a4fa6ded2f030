using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;

namespace nsoftware.@async.CloudStorage{

    public partial class IBMStorage : Component, IProgressEvents, IObjectListEvents, IBlockSink, IFragmentListEvents, ISslEvents {

    

        public System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId)
        {
            // Passes CancellationToken.None, so this overload cannot be cancelled. Use the token
            // overload when the caller needs to stop a long request.
            return AbortMultipartUpload(objectName, uploadId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Every awaited operation follows one pattern. The inner call reports a failure by leaving
        /// LastError set rather than by throwing. The wrapper raises the exception event first and
        /// then throws, so handlers see the error before the caller's await fails. A CodecException
        /// escaping the inner call is rewrapped, so callers only ever have to catch
        /// CloudStorageException.
        /// </summary>
        public async System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken)
        {
            RTKCheck();
            bool locked = false;
            try {
                if (!disposed) { await AbortMultipartUploadGuard.WaitAsync(cancellationToken); locked = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.AbortMultipartUploadAsync(objectName, uploadId);
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "IBMStorage");
            } finally {
                if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (locked && !disposed) AbortMultipartUploadGuard.Release();
            }
        }

        public System.Threading.Tasks.Task AddMetadata(string name, string value)
        {
            return AddMetadata(name, value, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Metadata added here is kept by the inner object. It applies to later requests, so call
        /// this before the request that should carry it.
        /// </summary>
        public async System.Threading.Tasks.Task AddMetadata(string name, string value, System.Threading.CancellationToken cancellationToken)
        {
            RTKCheck();
            bool locked = false;
            try {
                if (!disposed) { await AddMetadataGuard.WaitAsync(cancellationToken); locked = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.AddMetadataAsync(name, value);
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "IBMStorage");
            } finally {
                if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (locked && !disposed) AddMetadataGuard.Release();
            }
        }

        public System.Threading.Tasks.Task AddQueryParam(string name, string value)
        {
            return AddQueryParam(name, value, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Query parameters added here build up in QueryParams and go out with later requests. They
        /// stay there until that list is changed.
        /// </summary>
        public async System.Threading.Tasks.Task AddQueryParam(string name, string value, System.Threading.CancellationToken cancellationToken)
        {
            RTKCheck();
            bool locked = false;
            try {
                if (!disposed) { await AddQueryParamGuard.WaitAsync(cancellationToken); locked = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.AddQueryParamAsync(name, value);
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "IBMStorage");
            } finally {
                if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (locked && !disposed) AddQueryParamGuard.Release();
            }
        }

        public System.Threading.Tasks.Task<bool> BucketExists()
        {
            return BucketExists(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<bool> BucketExists(System.Threading.CancellationToken cancellationToken)
        {
            RTKCheck();
            bool locked = false;
            try {
                if (!disposed) { await BucketExistsGuard.WaitAsync(cancellationToken); locked = true; }
                obj.UseCancellationToken(cancellationToken);
                return await obj.BucketExistsAsync();
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "IBMStorage");
            } finally {
                if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (locked && !disposed) BucketExistsGuard.Release();
            }
        }

        public System.Threading.Tasks.Task<bool> CheckVersioningEnabled()
        {
            return CheckVersioningEnabled(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Returns the versioning state reported by the inner call. If the request fails, the
        /// method throws instead of returning false.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> CheckVersioningEnabled(System.Threading.CancellationToken cancellationToken)
        {
            RTKCheck();
            bool locked = false;
            try {
                if (!disposed) { await CheckVersioningEnabledGuard.WaitAsync(cancellationToken); locked = true; }
                obj.UseCancellationToken(cancellationToken);
                return await obj.CheckVersioningEnabledAsync();
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "IBMStorage");
            } finally {
                if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (locked && !disposed) CheckVersioningEnabledGuard.Release();
            }
        }

        public System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId)
        {
            return CompleteMultipartUpload(objectName, uploadId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// The uploadId must be the one the multipart upload was started with. Parts and PartMarker
        /// hold the state that is paged through for that upload.
        /// </summary>
        public async System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken)
        {
            RTKCheck();
            bool locked = false;
            try {
                if (!disposed) { await CompleteMultipartUploadGuard.WaitAsync(cancellationToken); locked = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.CompleteMultipartUploadAsync(objectName, uploadId);
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "IBMStorage");
            } finally {
                if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (locked && !disposed) CompleteMultipartUploadGuard.Release();
            }
        }

        public System.Threading.Tasks.Task<string> Config(string configurationString)
        {
            return Config(configurationString, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Passes a raw configuration string through and returns whatever the inner object answers.
        /// Errors are surfaced the same way as for the requests.
        /// </summary>
        public System.Threading.Tasks.Task<string> Config(string configurationString, System.Threading.CancellationToken cancellationToken)
        {
            return ConfigAsync(configurationString, cancellationToken);
        }

        public System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName)
        {
            return CopyObject(srcObjectName, destBucket, destObjectName, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken)
        {
            return CopyObjectAsync(srcObjectName, destBucket, destObjectName, cancellationToken);
        }

        public System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId)
        {
            return CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// destPartNumber and destUploadId refer to an existing multipart upload on the
        /// destination. The copied data becomes that numbered part.
        /// </summary>
        public System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, System.Threading.CancellationToken cancellationToken)
        {
            return CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, cancellationToken);
        }

        public System.Threading.Tasks.Task CreateBucket()
        {
            return CreateBucket(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task CreateBucket(System.Threading.CancellationToken cancellationToken)
        {
            return CreateBucketAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task CreateObject(string objectName)
        {
            return CreateObject(objectName, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// StartByte is applied here. The documentation on StartByte says it resets to zero after
        /// each upload, so set it again before every resumed transfer.
        /// </summary>
        public System.Threading.Tasks.Task CreateObject(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            return CreateObjectAsync(objectName, cancellationToken);
        }

        public System.Threading.Tasks.Task DeleteBucket()
        {
            return DeleteBucket(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task DeleteBucket(System.Threading.CancellationToken cancellationToken)
        {
            return DeleteBucketAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task DeleteObject(string objectName)
        {
            return DeleteObject(objectName, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task DeleteObject(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            return DeleteObjectAsync(objectName, cancellationToken);
        }

        public System.Threading.Tasks.Task DisableVersioning()
        {
            return DisableVersioning(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task DisableVersioning(System.Threading.CancellationToken cancellationToken)
        {
            return DisableVersioningAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task DoEvents()
        {
            return DoEvents(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Lets the inner object process pending events. It goes through the same LastError check
        /// as a network request.
        /// </summary>
        public System.Threading.Tasks.Task DoEvents(System.Threading.CancellationToken cancellationToken)
        {
            return DoEventsAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task EnableVersioning()
        {
            return EnableVersioning(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task EnableVersioning(System.Threading.CancellationToken cancellationToken)
        {
            return EnableVersioningAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task<string> GetBucketLocation()
        {
            return GetBucketLocation(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<string> GetBucketLocation(System.Threading.CancellationToken cancellationToken)
        {
            return GetBucketLocationAsync(cancellationToken);
        }

        public System.Threading.Tasks.Task<string> GetLink(string objectName, int expires)
        {
            return GetLink(objectName, expires, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// expires is an int passed straight through. Only a link string is returned, and that
        /// value is produced only when LastError is clear.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetLink(string objectName, int expires, System.Threading.CancellationToken cancellationToken)
        {
            return GetLinkAsync(objectName, expires, cancellationToken);
        }

        public System.Threading.Tasks.Task GetObject(string objectName)
        {
            return GetObject(objectName, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// StartByte and Range shape what is downloaded. Overwrite decides whether an existing
        /// local file may be replaced.
        /// </summary>
        public System.Threading.Tasks.Task GetObject(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            return GetObjectAsync(objectName, cancellationToken);
        }

        public System.Threading.Tasks.Task GetObjectInfo(string objectName)
        {
            return GetObjectInfo(objectName, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Returns nothing directly. Results appear on the component's properties, such as
        /// ParsedHeaders, after the call completes.
        /// </summary>
        public System.Threading.Tasks.Task GetObjectInfo(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            return GetObjectInfoAsync(objectName, cancellationToken);
        }

        public System.Threading.Tasks.Task Interrupt()
        {
            return Interrupt(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Interrupt is itself awaited and error-checked. A failure to interrupt surfaces as a
        /// CloudStorageException like any other failure.
        /// </summary>
        public System.Threading.Tasks.Task Interrupt(System.Threading.CancellationToken cancellationToken)
        {
            return InterruptAsync(cancellationToken);
        }

        #region "Properties"
        /// <summary>
        /// <para>How long to wait for a connection to the server before timing out.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property is used to control the maximum amount of time to wait for a connection to the server to be 
        /// established in the event where a connection cannot initially be made. </para>
        /// <para>The default value is 60 seconds. Setting the property to 0 will cause the component to wait indefinitely 
        /// until it successfully resolves the address.</para>
        /// </remarks>
        [Description("The timeout for the component.")]
        [DefaultValue(60)]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Int32 Timeout {
            get {
                try {
                    // Read through the ITimeoutSettings interface while the setter calls obj
                    // directly. Both go to the same inner object.
                    return ((ITimeoutSettings)obj).GetTimeout();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetTimeout(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>Other headers as determined by the user (optional).</para>
        /// </summary>
        /// <remarks>
        /// <para>This is a string property that contains other headers as determined by the user. The OtherHeaders is a set of
        /// headers that can be used by advanced users who want full control over what is sent. Read the details about 
        /// OtherHeaders below.</para>
        /// <para>By using this input it is possible to override or omit any header that is sent by the component, including mandatory headers. 
        /// See the syntax section for details about the syntax of OtherHeaders.</para>
        ///  <para>
        ///<b>Note:</b> If the same header is present in multiple lines of OtherHeaders then the request will
        ///have that header multiple times. Only certain headers such as Set-Cookie are allowed to appear multiple 
        ///times by RFC 2616.
        /// </para>
        /// </remarks>
        [Description("Other headers as determined by the user (optional).")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OtherHeaders {
            get {
                try {
                    // Property accessors wrap CodecException in the same way as the async methods.
                    // They do not consult LastError.
                    return obj.GetOtherHeaders();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetOtherHeaders(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>This property includes a collection of headers returned from the last request.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property contains a collection of header/value pairs that were returned from
        /// the last HTTP response received. The collection is updated whenever a new response is received.</para>
        /// </remarks>
        [Description("This property includes a collection of headers returned from the last request.")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HeaderList ParsedHeaders {
            get {
                try {
                    // Each read builds a new HeaderList over the current headers. A held reference
                    // therefore shows the headers as they were when it was taken.
                    return new HeaderList(obj.GetHeaders(), true);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>A set of properties related to proxy access.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property is used if the component will access the internet via a firewall or proxy.  </para>
        /// </remarks>
        [Description("A set of properties related to proxy access.")]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Proxy Proxy {
            get{
                try {
                    ProxyAuthenticator value = obj.GetProxy();
                    // A null inner proxy maps to a null Proxy, and the setter below maps null
                    // back. Each read wraps the value in a new Proxy object.
                    return value==null?null:new Proxy(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    // Unwrap hands the inner authenticator to the engine. Assigning null passes
                    // null through rather than an empty proxy.
                    obj.SetProxy(value==null?null:value.Unwrap());
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// Follows the designer's ShouldSerialize naming convention. Proxy is written into designer
        /// code only when it is not null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() {
            return this.Proxy != null;
        }

        /// <summary>
        /// <para>Determines if local files are overwritten.</para>
        /// </summary>
        /// <remarks>
        /// <para>Setting this property to True allows the component to overwrite local 
        /// files with the same name. Setting this property to False will cause the 
        /// component to raise an error if a name conflict is encountered during transfer. 
        /// The default value is False.</para>
        /// </remarks>
        [Description("Determines if local files are overwritten.")]
        [DefaultValue(false)]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Overwrite {
            get {
                try {
                    return obj.GetOverwrite();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetOverwrite(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>The certificate to be used during Secure Sockets Layer (SSL) negotiation.</para>
        /// </summary>
        [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
        public Certificate SSLCert {
            get{
                try {
                    Certificate2 value = obj.GetSigningCertificate();
                    // Each read wraps the inner certificate in a new Certificate. A null inner
                    // value stays null.
                    return value==null?null:new Certificate(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetSigningCertificate(value==null?null:value.Unwrap());
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// The designer writes SSLCert only when a certificate is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() {
            return SSLCert != null;
        }
        /// <summary>
        /// <para>The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property instructs the component to use a particular SSL/TLS implementation. Users who do not have a security requirement should not concern themselves with this setting.</para>
        /// </remarks>
        [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
        [DefaultValue(IBMStorageSSLProviders.sslpAutomatic)]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public IBMStorageSSLProviders SSLProvider {
            get {
                try {
                    // The cast relies on the enum values of IBMStorageSSLProviders matching the
                    // integers used by the inner object. The setter casts the other way.
                    return (IBMStorageSSLProviders) obj.GetSslProvider();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetSslProvider((int) value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>The server certificate for the last established connection.</para>
        /// </summary>
        [Description("The server certificate for the last established connection.")]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]        
        public Certificate SSLServerCert {
            get{
                try {
                    Certificate2 value = obj.GetCertificateOverride();
                    return value==null?null:new Certificate(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            // Always false: the server certificate comes from the last connection, so it must
            // never be written into designer code.
            return false;
        }
        /// <summary>
        /// <para>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</para>
        /// </summary>
        /// <remarks>
        /// <para>When attempting a secure connection, the server will supply the client with its digital certificate as proof of identity. 
        /// Normally, if any such certificate fails verification step (such as a failed chain validation or being in a revoked certificate list), an error will occur.
        /// If this property is set, however, it will instruct the provider to unconditionally accept the server certificate if it matches the one 
        /// supplied in the property.   This property represents the serialized server certificate when sent to this property.</para>
        /// <para>This is the string representation of the certificate; i.e. Base64 encoded in PEM/BASE64 format. Be sure you don't accidentally nullify the certificate.</para>
        /// <para>If this property is not set, the default action of the provider will be to do a full chain validation on the certificate, unless
        /// DisableSSLChainVerification is set, which will omit the chain validation check.</para>
        /// </remarks>
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
        public Certificate SSLAcceptServerCert {
            get{
                try {
                    Certificate2 value = obj.GetLocalCertificate();
                    return value==null?null:new Certificate(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetLocalCertificate(value==null?null:value.Unwrap());
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() {
            // Written by the designer only when set. A null value leaves the default chain
            // validation in place.
            return SSLAcceptServerCert != null;
        }
        /// <summary>
        /// <para>The byte offset from which to resume the upload or download.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property specifies the starting byte offset of your upload or download.</para>
        /// <para>When uploading using <see cref="UploadPart"/> and a StartByte is specified,
        /// the component will skip StartByte number of bytes of LocalFile and upload the rest of LocalFile as the specified part.</para>
        /// <para>When uploading using <see cref="CreateObject"/> and a StartByte is specified,
        /// the component will skip StartByte number of bytes of LocalFile and upload the rest of LocalFile.</para>
        /// <para>When downloading using <see cref="GetObject"/> and a StartByte is specified,
        /// the component will skip the first StartByte number of bytes of the object and only download the rest.</para>
        /// <para>If the StartByte is beyond the end of LocalFile or the object to be uploaded/downloaded, an error
        /// will be raised.</para>
        /// <para>The StartByte is reset to zero after each upload or download.</para>
        /// </remarks>
        [Description("The byte offset from which to resume the upload or download.")]
        [DefaultValue(0L)]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long StartByte {
            get {
                try {
                    // Read through the TransferEngine type while the setter calls obj directly.
                    return ((TransferEngine)obj).GetStartByte();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetStartByte(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>A collection of multipart upload parts.</para>
        /// </summary>
        [Description("A collection of multipart upload parts.")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public S3PartList Parts {
            get {
                try {
                    // A new S3PartList is built on every read, so take a fresh one after each
                    // parts request.
                    return new S3PartList(obj.GetParts(), true);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>A prefix used to restrict the results returned when listing objects.</para>
        /// </summary>
        [Description("A prefix used to restrict the results returned when listing objects.")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ObjectPrefix {
            get {
                try {
                    return obj.GetObjectPrefix();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetObjectPrefix(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>A collection of objects.</para>
        /// </summary>
        [Description("A collection of objects.")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public S3ObjectList Objects {
            get {
                try {
                    // A new S3ObjectList is built on every read and reflects the current result of
                    // the last listing.
                    return new S3ObjectList(obj.GetObjects(), true);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>Additional query parameters to be included in the request.</para>
        /// </summary>
        /// <remarks>
        /// <para>The QueryParams property is used to add additional query parameters to the request.</para>
        /// </remarks>
        [Category("IBMStorage")]
        [Description("Additional query parameters to be included in the request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public QueryParamList QueryParams {
            get {
                try {
                    // Unlike HeaderList and the other lists, this one is built with false as its
                    // second argument. Content serialization lets the designer persist entries
                    // added to it.
                    return new QueryParamList(obj.GetQueryParams(), false);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>The range of bytes to request.</para>
        /// </summary>
        [Description("The range of bytes to request.")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Range {
            get {
                try {
                    return obj.GetRange();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetRange(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>The region the component will make requests against.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property represents the region the component will make requests against. The following are supported regions:</para>
        /// <para>
        /// "us":		"s3.us.cloud-object-storage.appdomain.cloud",
        /// "us-East":	"s3.us-east.cloud-object-storage.appdomain.cloud",
        /// "us-South":	"s3.us-south.cloud-object-storage.appdomain.cloud",
        /// "eu":		"s3.eu.cloud-object-storage.appdomain.cloud",
        /// "gb":		"s3.eu-gb.cloud-object-storage.appdomain.cloud",
        /// "de":		"s3.eu-de.cloud-object-storage.appdomain.cloud",
        /// "ap":		"s3.ap.cloud-object-storage.appdomain.cloud",
        /// "jp":		"s3.jp-tok.cloud-object-storage.appdomain.cloud",
        /// "au":		"s3.au-syd.cloud-object-storage.appdomain.cloud",
        /// "br":		"s3.br-sao.cloud-object-storage.appdomain.cloud"
        /// </para>
        /// </remarks>
        [Description("The region the component will make requests against.")]
        [DefaultValue("us")]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Region {
            get {
                try {
                    return obj.GetRegion();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    // The region value is passed to the inner object as given. The remarks above
                    // list the names it supports.
                    obj.SetRegion(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>The secret key to use for authentication.</para>
        /// </summary>
        [Description("The secret key to use for authentication.")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string SecretKey {
            get {
                try {
                    return obj.GetSecretKey();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    // The key is serialized visibly by the designer. Any value set at design time
                    // is written into the generated code.
                    obj.SetSecretKey(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>The object version to make requests against.</para>
        /// </summary>
        [Description("The object version to make requests against.")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VersionId {
            get {
                try {
                    return obj.GetVersionId();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    obj.SetVersionId(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>Determines which style request to use.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property is used to determine which style request to use. By default, 
        /// virtual hosting URL style requests are used. Path URL style requests are used 
        /// when this property is false. For example, an upload for "Sample.txt" to a 
        /// bucket called "MyBucket" to a bucket in the "us" region would look as 
        /// follows:</para>
        /// <para>PUT /Sample.txt HTTP/1.1<br/>
        /// Host: MyBucket.s3.us.cloud-object-storage.appdomain.cloud<br/>
        /// </para>
        /// <para>When the property is set to false, the bucket name is moved from the host into the path:</para>
        /// <para>PUT /MyBucket/Sample.txt HTTP/1.1<br/>
        /// Host: s3.us.cloud-object-storage.appdomain.cloud<br/>
        /// </para>
        /// </remarks>
        [Description("Determines which style request to use.")]
        [DefaultValue(true)]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseVirtualHosting {
            get {
                try {
                    return obj.GetUseVirtualHosting();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    // true puts the bucket in the host name, while false puts it in the path, as
                    // the remarks show.
                    obj.SetUseVirtualHosting(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>A marker indicating what page of object versions to return next.</para>
        /// </summary>
        [Description("A marker indicating what page of object versions to return next.")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VersionMarker {
            get {
                try {
                    return obj.GetVersionMarker();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    // Set to the marker from a previous listing to ask for the next page of
                    // versions. Leave it empty to start from the beginning.
                    obj.SetVersionMarker(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        /// <summary>
        /// <para>A marker indicating what page of parts to return next.</para>
        /// </summary>
        [Description("A marker indicating what page of parts to return next.")]
        [DefaultValue("")]
        [Category("IBMStorage")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PartMarker {
            get {
                try {
                    return obj.GetPartMarker();
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
            set {
                try {
                    // Set to the marker from a previous parts listing to continue paging. Leave it
                    // empty to start from the first part.
                    obj.SetPartMarker(value);
                }
                catch (CodecException ex){
                    throw new CloudStorageException(ex, "IBMStorage");
                }
            }
        }
        #endregion
    }
    }
