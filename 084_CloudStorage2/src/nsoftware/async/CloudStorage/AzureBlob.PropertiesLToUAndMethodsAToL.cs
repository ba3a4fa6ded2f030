/*
 * Exposes AzureBlob settings and asynchronous operations as a designer-friendly Component by
 * forwarding every property read and write to the inner obj and rethrowing any CodecException as a
 * CloudStorageException tagged "AzureBlob". The Proxy, OAuth and certificate properties wrap what
 * obj returns in a public type on each read, map null to null, and unwrap on each write. Every
 * operation overload without a token hands CancellationToken.None to the overload that takes one.
 * Each token overload registers the token, runs obj's call through Task.Run and awaits it, then
 * deregisters in a finally block, so the registration is cleared whether the call completes or
 * throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Drawing.Design;
using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;

namespace nsoftware.@async.CloudStorage {
    public partial class AzureBlob : Component, IAsyncComponent, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// A plain string pass-through: the getter returns whatever obj holds and the setter hands
        /// the value to obj with no local checks. Only CodecException is translated, so any other
        /// exception type from obj propagates unchanged.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Category("AzureBlob")]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        public string LocalHost {
            get {
                try {
                    return obj.GetLocalHost();
                }
                catch(CodecException ex) {
                    // The caught exception is passed along with the component name "AzureBlob".
                    // Every accessor in this part of the class repeats this same translation.
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetLocalHost(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// There is no setter. DesignerSerializationVisibility.Content tells the designer to write
        /// out the collection's items rather than assign a new list.
        /// </summary>
        [Browsable(false)]
        [Category("AzureBlob")]
        [Description("A collection of metadata items.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AzureMetadataList Metadata {
            get {
                try {
                    // A new AzureMetadataList is built on every read, so two reads return distinct
                    // wrapper objects. The flag here is false, while PageRanges and ParsedHeaders
                    // pass true.
                    return new AzureMetadataList(obj.GetMetadata(), false);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// This property has no setter, and ReadOnly(true) shows it as read-only in a property
        /// grid.
        /// </summary>
        [Browsable(false)]
        [Category("AzureBlob")]
        [Description("This property holds the OAuth Settings.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        public OAuthSettings OAuth {
            get {
                try {
                    AuthorizationRequest2 retVal__ = obj.GetOAuth();
                    // A null from obj.GetOAuth() stays null instead of becoming an empty OAuthSettings,
                    // so callers must check for null before using it.
                    return retVal__ != null ? new OAuthSettings(retVal__) : null;
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }
        /// <summary>
        /// The designer finds ShouldSerializeOAuth by naming convention. Returning false keeps
        /// OAuth out of generated designer code, whatever its value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShouldSerializeOAuth() {
            return false;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [DefaultValue("")]
        [Description("Other headers as determined by the user (optional).")]
        public string OtherHeaders {
            get {
                try {
                    return obj.GetOtherHeaders();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetOtherHeaders(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// The designer default is false, so only a true value is written into designer code.
        /// </summary>
        [Category("AzureBlob")]
        [Description("Whether to overwrite the local file, or remote blob.")]
        [Browsable(true)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Overwrite {
            get {
                try {
                    // Reading goes through a cast of obj to TransferEngine, while the setter calls
                    // SetOverwrite on obj directly. An InvalidCastException from that cast would
                    // not be caught by the CodecException handler.
                    return ((TransferEngine) (obj)).GetOverwrite();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetOverwrite(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        [Browsable(false)]
        [Category("AzureBlob")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("A collection of page range items.")]
        public AzureRangeList PageRanges {
            // The property is getter-only, and each read wraps obj.GetPageRanges() in a fresh
            // AzureRangeList.
            get {
                try {
                    return new AzureRangeList(obj.GetPageRanges(), true);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        [Browsable(false)]
        [Category("AzureBlob")]
        [Description("This property includes a collection of headers returned from the last request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HeaderList ParsedHeaders {
            get {
                try {
                    // A new HeaderList is created on every read, so code that compares instances
                    // by reference sees a different object each time.
                    return new HeaderList(obj.GetHeaders(), true);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [Description("A prefix used to restrict the results returned when listing blobs or containers.")]
        [DefaultValue("")]
        public string Prefix {
            get {
                try {
                    // The empty-string default means a blank prefix is not written by the
                    // designer. Any other value is handed to obj as is.
                    return obj.GetPrefix();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetPrefix(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        [Category("AzureBlob")]
        [Description("A set of properties related to proxy access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Proxy Proxy {
            get {
                try {
                    ProxyAuthenticator retVal__ = obj.GetProxy();
                    // A missing proxy object from obj is returned as null rather than as an empty
                    // Proxy.
                    return retVal__ != null ? new Proxy(retVal__) : null;
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    // Assigning null passes null to obj. Otherwise the wrapped ProxyAuthenticator
                    // is taken out with Unwrap and handed over.
                    obj.SetProxy(value == null ? null : value.Unwrap());
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }
        /// <summary>
        /// Proxy is persisted only when one is set. Because this reads the Proxy property, a
        /// CodecException from obj surfaces here as a CloudStorageException during designer
        /// serialization.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShouldSerializeProxy() {
            return this.Proxy != null;
        }

        /// <summary>
        /// The property is getter-only but marked Browsable with Content serialization. The
        /// designer therefore fills the existing list's items instead of replacing the list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("AzureBlob")]
        [Browsable(true)]
        [Description("Additional query parameters to be included in the request.")]
        public QueryParamList QueryParams {
            get {
                try {
                    return new QueryParamList(obj.GetQueryParams(), false);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [DefaultValue("")]
        [Description("The range of bytes to request.")]
        public string Range {
            get {
                try {
                    // The stored range string is returned exactly as obj holds it, with no parsing
                    // in this wrapper.
                    return obj.GetRange();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetLocalFileName(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [DefaultValue("")]
        [Description("The blob snapshot to make requests against.")]
        public string Snapshot {
            get {
                try {
                    // The snapshot string is neither validated nor reformatted here; obj receives
                    // and returns it unchanged.
                    return obj.GetSnapshot();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetSnapshot(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// The Editor attribute lets a property grid choose the certificate through
        /// CertificateUITypeEditor. Content serialization writes the certificate's own properties.
        /// </summary>
        [Category("AzureBlob")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
        public Certificate SSLAcceptServerCert {
            get {
                try {
                    Certificate2 retVal__ = obj.GetLocalCertificate();
                    // A null Certificate2 from obj becomes null, not an empty Certificate.
                    return retVal__ != null ? new Certificate(retVal__) : null;
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    // Null is forwarded as null. A non-null Certificate is unwrapped to its
                    // Certificate2 before obj receives it.
                    obj.SetLocalCertificate(value == null ? null : value.Unwrap());
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }
        /// <summary>
        /// The certificate is persisted only when set. It reads through the getter, so designer
        /// serialization sees the same null mapping as callers do.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShouldSerializeSSLAcceptServerCert() {
            return SSLAcceptServerCert != null;
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("AzureBlob")]
        [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
        [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
        public Certificate SSLCert {
            get {
                try {
                    Certificate2 retVal__ = obj.GetSigningCertificate();
                    // As with the other certificate properties, a null from obj stays null.
                    return retVal__ != null ? new Certificate(retVal__) : null;
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetSigningCertificate(value == null ? null : value.Unwrap());
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }
        /// <summary>
        /// The designer writes SSLCert only when a certificate is present.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShouldSerializeSSLCert() {
            return SSLCert != null;
        }

        /// <summary>
        /// The designer default is sslpAutomatic. Any other selection is written into designer
        /// code.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("AzureBlob")]
        [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
        [DefaultValue(AzureBlobSSLProviders.sslpAutomatic)]
        public AzureBlobSSLProviders SSLProvider {
            get {
                try {
                    // The enum and obj's integer code are converted with plain casts and no range
                    // check. An integer from obj that matches no AzureBlobSSLProviders member
                    // comes back as an undefined enum value rather than being rejected.
                    return (AzureBlobSSLProviders) obj.GetSslProvider();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetSslProvider((int) value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// The property is read-only in the grid and has no setter.
        /// </summary>
        [Category("AzureBlob")]
        [Description("The server certificate for the last established connection.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
        [Browsable(true)]
        public Certificate SSLServerCert {
            get {
                try {
                    Certificate2 retVal__ = obj.GetCertificateOverride();
                    // A null from obj yields null, so callers must check it before use.
                    return retVal__ != null ? new Certificate(retVal__) : null;
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }
        /// <summary>
        /// Returning false means this certificate is never persisted, even when one is present.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShouldSerializeSSLServerCert() {
            return false;
        }

        /// <summary>
        /// DefaultValue is given as 0L so it matches the long type. The designer compares defaults
        /// with Equals, and a boxed int 0 would never equal a boxed long 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [DefaultValue(0L)]
        [Description("The byte offset from which to resume the upload or download.")]
        public long StartByte {
            get {
                try {
                    // Like Overwrite, reading casts obj to TransferEngine, while the setter calls
                    // obj directly.
                    return ((TransferEngine) (obj)).GetStartByte();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetStartByte(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// The designer default is 60, so only other values are persisted.
        /// </summary>
        [Category("AzureBlob")]
        [Description("The timeout for the component.")]
        [Browsable(true)]
        [DefaultValue(60)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Timeout {
            get {
                try {
                    // Reading goes through obj's ITimeoutSettings interface, while writing uses
                    // SetBlockingTimeout on obj itself.
                    return ((ITimeoutSettings) (obj)).M();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetBlockingTimeout(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// The property maps onto obj's HTTPS flag and defaults to true, so only a false value is
        /// written by the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [Description("Whether to use SSL/TLS when connecting.")]
        [DefaultValue(true)]
        public bool UseSSL {
            get {
                try {
                    return obj.IsHttps();
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetHttps(value);
                }
                catch(CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
        }

        /// <summary>
        /// Overloads of this shape pass CancellationToken.None, so the operation cannot be
        /// cancelled through a token. The returned task is the token overload's own task, with no
        /// extra async state machine.
        /// </summary>
        public Task AbortCopy(string destBlob, string copyId)
        {
          return AbortCopy(destBlob, copyId, CancellationToken.None);
        }


        /// <summary>
        /// The int argument is forwarded as is, with no range check at this layer.
        /// </summary>
        public Task AddBlock(string id, int blockListType)
        {
          return AddBlock(id, blockListType, CancellationToken.None);
        }


        public Task AddMetadata(string name, string value)
        {
          return AddMetadata(name, value, CancellationToken.None);
        }


        public Task AddQueryParam(string name, string value)
        {
          return AddQueryParam(name, value, CancellationToken.None);
        }


        public Task AppendBlock(string appendBlob)
        {
          return AppendBlock(appendBlob, CancellationToken.None);
        }


        public Task Authorize()
        {
          return Authorize(CancellationToken.None);
        }


        public Task CalcAuthorization()
        {
          return CalcAuthorization(CancellationToken.None);
        }


        public Task ClearPages(string pageBlob, long byteOffset, long pageCount)
        {
          return ClearPages(pageBlob, byteOffset, pageCount, CancellationToken.None);
        }


        /// <summary>
        /// Config returns a Task&lt;string&gt;, so its result is read by awaiting the returned
        /// task.
        /// </summary>
        public Task<string> Config(string configurationString)
        {
          return Config(configurationString, CancellationToken.None);
        }


        /// <summary>
        /// CopyBlob's string result comes from the token overload's task unchanged.
        /// </summary>
        public Task<string> CopyBlob(string srcBlob, string destBlob, string destContainer)
        {
          return CopyBlob(srcBlob, destBlob, destContainer, CancellationToken.None);
        }


        public Task CreateBlob(string blob, int blobType, long pageBlobSize)
        {
          return CreateBlob(blob, blobType, pageBlobSize, CancellationToken.None);
        }


        public Task CreateContainer()
        {
          return CreateContainer(CancellationToken.None);
        }


        /// <summary>
        /// The blob name is forwarded unchanged, and the snapshot's string result is passed back
        /// from the token overload's task.
        /// </summary>
        public Task<string> CreateSnapshot(string blob)
        {
          return CreateSnapshot(blob, CancellationToken.None);
        }


        /// <summary>
        /// deleteAction is an int passed straight through, so any value reaches the token overload
        /// unchecked.
        /// </summary>
        public Task DeleteBlob(string blob, int deleteAction)
        {
          return DeleteBlob(blob, deleteAction, CancellationToken.None);
        }


        public Task DeleteContainer()
        {
          return DeleteContainer(CancellationToken.None);
        }


        public Task GetBlob(string blob)
        {
          return GetBlob(blob, CancellationToken.None);
        }


        public Task GetBlobInfo(string blob)
        {
          return GetBlobInfo(blob, CancellationToken.None);
        }
        /// <summary>
        /// The token is registered before any work starts and is never passed to Task.Run.
        /// Cancellation therefore reaches the operation only through that registration.
        /// </summary>
        public async Task GetBlobInfo(string blob, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // Task.Run moves obj's call onto the thread pool so the caller's thread is not
              // blocked. If the call returns a task, Task.Run unwraps it, so this await waits for
              // the inner work and rethrows its exception.
              await Task.Run(() => obj.GetBlobInfoAsync(blob));
            }
            finally
            {
              // This runs on success, failure or cancellation, so the registration made above
              // never outlives this call.
              DeregisterCancellationToken();
            }
        }

        public Task<int> GetContainerACL()
        {
          return GetContainerACL(CancellationToken.None);
        }
        public async Task<int> GetContainerACL(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The result is stored in retVal and returned after the await. Because return sits
              // inside try, the finally block still deregisters before the caller receives the
              // value.
              var retVal = await Task.Run(() => obj.GetContainerACLAsync());
              return retVal;
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public Task GetContainerInfo()
        {
          return GetContainerInfo(CancellationToken.None);
        }
        public async Task GetContainerInfo(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The call's effects stay inside obj; nothing is returned to the caller beyond
              // completion of the task.
              await Task.Run(() => obj.GetContainerInfoAsync());
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public Task<string> GetLink(string blob, string permissions, string startTime, string expiryTime)
        {
          return GetLink(blob, permissions, startTime, expiryTime, CancellationToken.None);
        }
        public async Task<string> GetLink(string blob, string permissions, string startTime, string expiryTime, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The four strings are captured by the lambda and forwarded unchanged. No parsing of
              // the time strings happens here, so their format is whatever obj accepts.
              var retVal = await Task.Run(() => obj.GetLinkAsync(blob, permissions, startTime, expiryTime));
              return retVal;
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public Task GetUserDelegationKey(string startTime, string expiryTime)
        {
          return GetUserDelegationKey(startTime, expiryTime, CancellationToken.None);
        }
        public async Task GetUserDelegationKey(string startTime, string expiryTime, CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // Both time strings are captured and forwarded to obj as given, inside the same
              // register, run and deregister sequence.
              await Task.Run(() => obj.F(startTime, expiryTime));
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        public Task Interrupt()
        {
          return Interrupt(CancellationToken.None);
        }
        /// <summary>
        /// Interrupt uses the same Register and Deregister pair around its own call as every other
        /// token overload in this part of the class.
        /// </summary>
        public async Task Interrupt(CancellationToken cancellationToken)
        {
            RegisterCancellationToken(cancellationToken);
            try
            {
              // The call runs through Task.Run like the others, so even the interrupt request is
              // awaited off the caller's thread.
              await Task.Run(() => obj.InterruptAsync());
            }
            finally
            {
              DeregisterCancellationToken();
            }
        }

        /// <summary>
        /// Only the token-free overload is here. It forwards all four arguments plus
        /// CancellationToken.None, so duration and leaseAction are passed through unchecked.
        /// </summary>
        public Task Lease(string blob, int leaseAction, string newLeaseId, int duration)
        {
          return Lease(blob, leaseAction, newLeaseId, duration, CancellationToken.None);
        }
    }
}
