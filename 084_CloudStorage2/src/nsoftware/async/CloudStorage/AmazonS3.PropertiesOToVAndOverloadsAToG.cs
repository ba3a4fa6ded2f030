/*
 * Exposes the AmazonS3 component's settings and results as designer-aware properties, and adds
 * short async overloads for operations from AbortMultipartUpload to GetObject. Every property
 * accessor forwards to a matching Get or Set call on the obj instance and catches CodecException,
 * throwing a CloudStorageException tagged "AmazonS3" in its place. Collections, certificates and
 * the proxy come back wrapped in component-side types, and are unwrapped again on the way in. The
 * private ShouldSerialize methods tell the designer which object-valued properties to write out.
 * Each overload passes CancellationToken.None to the overload that takes a token and returns that
 * task unchanged.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;


namespace nsoftware.@async.CloudStorage {


///<summary>
///The AmazonS3 component allows you to create buckets in your Amazon S3 account and upload and download objects to and from those buckets.
///</summary>
public partial class AmazonS3 : System.ComponentModel.Component, CloudStorage2.ICloudStorageClient, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents
{
    ///<summary>A prefix used to restrict the results returned when listing objects.</summary>
    [Category("AmazonS3")]
    [Description("A prefix used to restrict the results returned when listing objects.")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ObjectPrefix
    {
        // Each getter and setter in this class has this same shape: one call on obj inside a try.
        // Only CodecException is caught, so any other exception type passes through to the caller
        // untouched.
        get {
            try
            {
                return obj.GetObjectPrefix();
            }
            catch (CloudStorage2.CodecException ex)
            {
                // The caught exception and the fixed component name are handed to the
                // CloudStorageException constructor. Callers therefore handle one exception type
                // no matter which property they touched.
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // The value goes through as given, with no null or empty check here, so any
                // validation of the prefix happens inside SetObjectPrefix. DefaultValue("") only
                // tells the designer that an empty prefix need not be written out.
                obj.SetObjectPrefix(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A list of objects in the selected buckets.</summary>
    [Category("AmazonS3")]
    [Description("A collection of objects.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public S3ObjectList Objects
    {
        get {
            try
            {
                // A new S3ObjectList is built around obj.GetObjects() on every read, so two reads
                // give two distinct wrapper instances. Compare their contents rather than their
                // references.
                return new S3ObjectList(obj.GetObjects(), true);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>Other headers as determined by the user (optional).</summary>
    [Category("AmazonS3")]
    [Description("Other headers as determined by the user (optional).")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string OtherHeaders
    {
        get {
            try
            {
                // Read and write go to the same pair of methods, GetOtherHeaders and
                // SetOtherHeaders, so a value read back is whatever obj holds at that moment.
                return obj.GetOtherHeaders();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetOtherHeaders(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>Determines whether or not local files will be overwritten.</summary>
    [Category("AmazonS3")]
    [Description("Determines if local files are overwritten.")]
    [Browsable(true)]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Overwrite
    {
        // Browsable(true) with DefaultValue(false) puts this flag in the property grid. The
        // designer writes it out only when it is true.
        get {
            try
            {
                return obj.GetOverwrite();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetOverwrite(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>Collection of all headers received in the last response.</summary>
    [Category("AmazonS3")]
    [Description("This property includes a collection of headers returned from the last request.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public HeaderList ParsedHeaders
    {
        get {
            try
            {
                // The data comes from obj.GetHeaders(); the property name does not match that
                // method name. There is no setter, and every read wraps the result in a fresh
                // HeaderList.
                return new HeaderList(obj.GetHeaders(), true);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A marker indicating what page of parts to return (optional).</summary>
    [Category("AmazonS3")]
    [Description("A marker indicating what page of parts to return next.")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PartMarker
    {
        get {
            try
            {
                // Like the other marker strings, this passes through unchanged in both directions.
                // Empty is the designer default.
                return obj.GetPartMarker();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetPartMarker(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A list of the parts in a multipart upload.</summary>
    [Category("AmazonS3")]
    [Description("A collection of multipart upload parts.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public S3PartList Parts
    {
        get {
            try
            {
                // Parts is read-only and is rebuilt from obj.GetParts() on each access, in the
                // same way as Objects.
                return new S3PartList(obj.GetParts(), true);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A set of Proxy-related properties.</summary>
    [Category("AmazonS3")]
    [Description("A set of properties related to proxy access.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy
    {
        get {
            try
            {
                // A null proxy from obj stays null here instead of becoming an empty Proxy
                // wrapper, so callers must check for null before using it.
                CloudStorage2.ProxyAuthenticator retval = obj.GetProxy();
                return (retval != null ? new Proxy(retval) : null);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // Setting null passes null straight to SetProxy, because Unwrap is only called on
                // a non-null value. This is how a proxy is cleared.
                obj.SetProxy((value != null ? value.Unwrap() : null));
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy()
    {
        // Following the ShouldSerialize convention, the designer calls this to decide whether to
        // write Proxy out; it writes it only when the getter returns non-null. The call goes
        // through the getter, so it builds a wrapper and can throw CloudStorageException.
        return (this.Proxy != null);
    }
    ///<summary>Determines the additional query parameters to be included in the request.</summary>
    [Category("AmazonS3")]
    [Description("Additional query parameters to be included in the request.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public QueryParamList QueryParams
    {
        get {
            try
            {
                // The list is built with false as its second argument, where Objects,
                // ParsedHeaders and Parts pass true; the effect of that flag lies in the list
                // type. With no setter and Content visibility, the designer writes the list's
                // contents rather than replacing the list.
                return new QueryParamList(obj.GetQueryParams(), false);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A range of bytes to request via the Range HTTP header (optional).</summary>
    [Category("AmazonS3")]
    [Description("The range of bytes to request.")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Range
    {
        get {
            try
            {
                // The range string passes through with no parsing here, so its format is whatever
                // SetRange accepts.
                return obj.GetRange();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetRange(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>The AWS region to be used to create requests.</summary>
    /// <summary>
    /// DefaultValue("us-east-1") only guides the designer's reset and serialization. It does not
    /// itself set the region on obj.
    /// </summary>
    [Category("AmazonS3")]
    [Description("The region the component will make requests against.")]
    [Browsable(true)]
    [DefaultValue("us-east-1")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Region
    {
        get {
            try
            {
                return obj.GetRegion();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetRegion(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>The secret key used to authenticate requests.</summary>
    [Category("AmazonS3")]
    [Description("The secret key to use for authentication.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string SecretKey
    {
        get {
            try
            {
                // Like the other string settings, the key is read from and written to obj without
                // any change or trimming.
                return obj.GetSecretKey();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetSecretKey(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A server certificate that is accepted unconditionally when it matches the one presented.</summary>
    [Category("AmazonS3")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLAcceptServerCert
    {
        get {
            try
            {
                // SSLAcceptServerCert reads through GetLocalCertificate and writes through
                // SetLocalCertificate. Keep both halves pointed at the same pair when changing
                // either one.
                CloudStorage2.Certificate2 retval = obj.GetLocalCertificate();
                return (retval != null ? new Certificate(retval) : null);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // A null value clears the certificate; a non-null one is unwrapped into the
                // Certificate2 that obj takes.
                obj.SetLocalCertificate((value != null ? value.Unwrap() : null));
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
    {
        // The designer writes this certificate only when one is set, which keeps null out of the
        // generated code.
        return (this.SSLAcceptServerCert != null);
    }
    ///<summary>The Certificate with PrivateKey containing the client certificate to use when making connections.</summary>
    [Category("AmazonS3")]
    [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLCert
    {
        get {
            try
            {
                // SSLCert uses the GetSigningCertificate and SetSigningCertificate pair. It has
                // the same null handling as SSLAcceptServerCert.
                CloudStorage2.Certificate2 retval = obj.GetSigningCertificate();
                return (retval != null ? new Certificate(retval) : null);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // Passing null removes the client certificate instead of calling Unwrap on it.
                obj.SetSigningCertificate((value != null ? value.Unwrap() : null));
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
    {
        // This returns true only when a client certificate is present, so an unset SSLCert leaves
        // nothing in the designer output.
        return (this.SSLCert != null);
    }
    ///<summary>SSL/TLS implementation to use.</summary>
    [Category("AmazonS3")]
    [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
    [Browsable(true)]
    [DefaultValue(AmazonS3SSLProviders.sslpAutomatic)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public AmazonS3SSLProviders SSLProvider
    {
        get {
            try
            {
                // The int from obj is cast to the enum with no range check. An unknown number
                // yields an enum value that has no named member.
                return (AmazonS3SSLProviders)obj.GetSslProvider();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // The enum's numeric value is what obj receives, so the member values of
                // AmazonS3SSLProviders must line up with what SetSslProvider expects.
                obj.SetSslProvider((int)value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>The server certificate for the last established connection.</summary>
    [Category("AmazonS3")]
    [Description("The server certificate for the last established connection.")]
    [Browsable(true)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLServerCert
    {
        get {
            try
            {
                // SSLServerCert reads GetCertificateOverride and has no setter; ReadOnly(true)
                // also keeps the property grid from editing it.
                CloudStorage2.Certificate2 retval = obj.GetCertificateOverride();
                return (retval != null ? new Certificate(retval) : null);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
    {
        // This always returns false, so the designer never writes this read-only certificate, even
        // when one is present.
        return false;
    }
    ///<summary>A byte offset specifying at which byte to start uploading or downloading an Object.</summary>
    [Category("AmazonS3")]
    [Description("The byte offset from which to resume the upload or download.")]
    [Browsable(false)]
    [DefaultValue(0L)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public long StartByte
    {
        get {
            try
            {
                // The getter casts obj to TransferEngine before calling GetStartByte, while the
                // setter calls SetStartByte directly. A failed cast throws InvalidCastException,
                // which this catch does not translate.
                return ((CloudStorage2.TransferEngine)obj).GetStartByte();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // The designer default is 0L, so a zero offset is never written out; any other
                // value goes to obj unchanged.
                obj.SetStartByte(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>The timeout for the component.</summary>
    [Category("AmazonS3")]
    [Description("The timeout for the component.")]
    [Browsable(true)]
    [DefaultValue(60)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout
    {
        get {
            try
            {
                // As with StartByte, the read goes through a cast, here to ITimeoutSettings, and
                // the write does not. Only CodecException is converted.
                return ((CloudStorage2.ITimeoutSettings)obj).GetTimeout();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                // DefaultValue(60) is metadata for the designer; the value passed here reaches
                // SetTimeout with no bounds check in this class.
                obj.SetTimeout(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>Determines whether or not to use SSL/TLS when connecting.</summary>
    [Category("AmazonS3")]
    [Description("Whether to use SSL/TLS when connecting.")]
    [Browsable(false)]
    [DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseSSL
    {
        get {
            try
            {
                // DefaultValue(true) means the designer omits this flag unless it has been turned
                // off.
                return obj.GetUseSSL();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetUseSSL(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>Determines which URL style to use (the path-style, or the virtual-host style).</summary>
    [Category("AmazonS3")]
    [Description("Determines which URL style to use when making requests.")]
    [Browsable(false)]
    [DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseVirtualHosting
    {
        get {
            try
            {
                // The bool chooses between the two URL styles named in the summary. The designer
                // treats true as the default.
                return obj.GetUseVirtualHosting();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetUseVirtualHosting(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A version id to be used when querying the object's version (optional).</summary>
    [Category("AmazonS3")]
    [Description("The object version to make requests against.")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string VersionId
    {
        get {
            try
            {
                // An empty string is the designer default for VersionId; the value goes to obj
                // without any check.
                return obj.GetVersionId();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetVersionId(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }    ///<summary>A marker indicating what page of object versions to return (optional).</summary>
    [Category("AmazonS3")]
    [Description("A marker indicating what page of object versions to return next.")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string VersionMarker
    {
        get {
            try
            {
                // Like PartMarker, this marker is stored and read back with no change, and empty
                // is the designer default.
                return obj.GetVersionMarker();
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

        set {
            try
            {
                obj.SetVersionMarker(value);
            }
            catch (CloudStorage2.CodecException ex)
            {
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
    }

    ///<summary>Aborts a multipart upload.</summary>
    public System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId) {
        // Each overload from here on passes CancellationToken.None, so calls made through them
        // cannot be cancelled; use the token overload for that. The method is not async, so it
        // returns the inner task as is and adds no state machine.
        return AbortMultipartUpload(objectName, uploadId, System.Threading.CancellationToken.None);
    }

    ///<summary>Adds the name-value pair to the Metadata collection.</summary>
    public System.Threading.Tasks.Task AddMetadata(string name, string value) {
        // The name and value go to the token overload unchanged and in the same order.
        return AddMetadata(name, value, System.Threading.CancellationToken.None);
    }

    ///<summary>Add a query parameter to the request.</summary>
    public System.Threading.Tasks.Task AddQueryParam(string name, string value) {
        // Parameters are forwarded in order along with CancellationToken.None.
        return AddQueryParam(name, value, System.Threading.CancellationToken.None);
    }

    ///<summary>Appends a local file or some transferred data to a S3 object.</summary>
    public System.Threading.Tasks.Task AppendObject(string objectName) {
        // The object name is the only argument besides the token, so what gets appended is set up
        // elsewhere on the component before the call.
        return AppendObject(objectName, System.Threading.CancellationToken.None);
    }

    ///<summary>Determines whether a Bucket exists.</summary>
    public System.Threading.Tasks.Task<bool> BucketExists() {
        // The Task<bool> comes straight from the token overload, and its result is that overload's
        // answer.
        return BucketExists(System.Threading.CancellationToken.None);
    }

    ///<summary>Determines if object versioning is enabled (either versioned or suspended).</summary>
    public System.Threading.Tasks.Task<bool> CheckVersioningEnabled() {
        // The bool result is passed through untouched from the token overload.
        return CheckVersioningEnabled(System.Threading.CancellationToken.None);
    }

    ///<summary>Merges the parts of a multipart upload.</summary>
    public System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId) {
        // The object name and upload id are forwarded in the same order they were received.
        return CompleteMultipartUpload(objectName, uploadId, System.Threading.CancellationToken.None);
    }

    ///<summary>Sets or retrieves a configuration setting.</summary>
    public System.Threading.Tasks.Task<string> Config(string configurationString) {
        // The Task<string> and its result come directly from the token overload, with no
        // processing of the configuration string here.
        return Config(configurationString, System.Threading.CancellationToken.None);
    }

    ///<summary>Duplicates an existing object, effectively renaming it, or copying it to another bucket.</summary>
    public System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName) {
        // The source name, destination bucket and destination name keep their order when
        // forwarded.
        return CopyObject(srcObjectName, destBucket, destObjectName, System.Threading.CancellationToken.None);
    }

    ///<summary>Copies a part of a multipart upload or a range of an existing object to a resulting new part.</summary>
    public System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
        // All five arguments are forwarded in declaration order, so changing the token overload's
        // parameter order would silently mismatch the strings here.
        return CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, System.Threading.CancellationToken.None);
    }

    ///<summary>Creates a Bucket.</summary>
    public System.Threading.Tasks.Task CreateBucket() {
        // The overload takes no bucket argument, so the target is the one already set on the
        // component.
        return CreateBucket(System.Threading.CancellationToken.None);
    }

    ///<summary>Creates an Object.</summary>
    public System.Threading.Tasks.Task CreateObject(string objectName) {
        // Forwards the object name with CancellationToken.None.
        return CreateObject(objectName, System.Threading.CancellationToken.None);
    }

    ///<summary>Deletes a Bucket.</summary>
    public System.Threading.Tasks.Task DeleteBucket() {
        // Like CreateBucket, this acts on the bucket already configured on the component.
        return DeleteBucket(System.Threading.CancellationToken.None);
    }

    ///<summary>Deletes an Object.</summary>
    public System.Threading.Tasks.Task DeleteObject(string objectName) {
        // Forwards the object name with CancellationToken.None.
        return DeleteObject(objectName, System.Threading.CancellationToken.None);
    }

    ///<summary>Disables object versioning.</summary>
    public System.Threading.Tasks.Task DisableVersioning() {
        // There are no arguments besides the token; the bucket comes from component state.
        return DisableVersioning(System.Threading.CancellationToken.None);
    }

    ///<summary>Processes events from the internal message queue.</summary>
    public System.Threading.Tasks.Task DoEvents() {
        // The returned task is the one produced by the token overload; nothing else runs here.
        return DoEvents(System.Threading.CancellationToken.None);
    }

    ///<summary>Enables object versioning.</summary>
    public System.Threading.Tasks.Task EnableVersioning() {
        // This mirrors DisableVersioning and likewise takes only the token.
        return EnableVersioning(System.Threading.CancellationToken.None);
    }

    ///<summary>Gets the location the bucket was created in.</summary>
    public System.Threading.Tasks.Task<string> GetBucketLocation() {
        // The location string is returned exactly as the token overload produces it.
        return GetBucketLocation(System.Threading.CancellationToken.None);
    }

    ///<summary>Generates a query string authentication link for an Object.</summary>
    public System.Threading.Tasks.Task<string> GetLink(string objectName, int expires) {
        // The expires value goes through unchanged; its unit and range are handled by the token
        // overload.
        return GetLink(objectName, expires, System.Threading.CancellationToken.None);
    }

    ///<summary>Downloads an Object.</summary>
    public System.Threading.Tasks.Task GetObject(string objectName) {
        // Forwards the object name with CancellationToken.None and returns that overload's task.
        return GetObject(objectName, System.Threading.CancellationToken.None);
    }

}
}
