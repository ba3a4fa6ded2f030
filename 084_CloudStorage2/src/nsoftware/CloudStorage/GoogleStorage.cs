namespace nsoftware.CloudStorage {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using System.ComponentModel;

  #region Event Arg Classes

  public class GoogleStorageBucketListEventArgs : EventArgs {
    /// <summary>
    /// The constructor is internal, so only the component creates these args. Handlers receive them
    /// already filled in.
    /// </summary>
    internal GoogleStorageBucketListEventArgs() {}
    string _Charset;
    internal string _BucketName;
    internal string _CreationDate;
    internal string _OwnerId;
    internal string _OwnerName;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public string BucketName {
      get { return _BucketName; }
      set { _BucketName = value; }
    }
    public string CreationDate {
      get { return _CreationDate; }
      set { _CreationDate = value; }
    }
    public string OwnerId {
      get { return _OwnerId; }
      set { _OwnerId = value; }
    }
    public string OwnerName {
      get { return _OwnerName; }
      set { _OwnerName = value; }
    }
  }

  public class GoogleStorageEndTransferEventArgs : EventArgs {
    internal GoogleStorageEndTransferEventArgs() {}
    string _Charset;
    internal int _Direction;

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int Direction {
      get { return _Direction; }
      set { _Direction = value; }
    }
  }

  public class GoogleStorageErrorEventArgs : EventArgs {
    internal GoogleStorageErrorEventArgs() {}
    string _Charset;
    internal int _ErrorCode;
    internal string _Description;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int ErrorCode {
      get { return _ErrorCode; }
      set { _ErrorCode = value; }
    }
    public string Description {
      get { return _Description; }
      set { _Description = value; }
    }

  }

  public class GoogleStorageFragmentCompleteEventArgs : EventArgs {
    internal GoogleStorageFragmentCompleteEventArgs() {}
    string _Charset;
    internal int _FragmentNumber;
    internal int _FragmentCount;
    internal bool _Interrupt;

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int FragmentNumber {
      get { return _FragmentNumber; }
      set { _FragmentNumber = value; }
    }
    public int FragmentCount {
      get { return _FragmentCount; }
      set { _FragmentCount = value; }
    }
    public bool Interrupt {
      get { return _Interrupt; }
      set { _Interrupt = value; }
    }
  }

  public class GoogleStorageHeaderEventArgs : EventArgs {
    internal GoogleStorageHeaderEventArgs() {}
    string _Charset;
    internal string _Field;
    internal string _Value;

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public string Field {
      get { return _Field; }
      set { _Field = value; }
    }
    public string Value {
      get { return _Value; }
      set { _Value = value; }
    }
  }

  public class GoogleStorageLogEventArgs : EventArgs {
    internal GoogleStorageLogEventArgs() {}
    string _Charset;
    internal int _LogLevel;
    internal string _Message;
    internal string _LogType;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int LogLevel {
      get { return _LogLevel; }
      set { _LogLevel = value; }
    }
    public string Message {
      get { return _Message; }
      set { _Message = value; }
    }
    public string LogType {
      get { return _LogType; }
      set { _LogType = value; }
    }
  }

  public class GoogleStorageMetadataListEventArgs : EventArgs {
    internal GoogleStorageMetadataListEventArgs() {}
    string _Charset;
    internal string _Name;
    internal string _Value;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    public string Value {
      get { return _Value; }
      set { _Value = value; }
    }
  }

  public class GoogleStorageObjectListEventArgs : EventArgs {
    internal GoogleStorageObjectListEventArgs() {}
    string _Charset;
    internal string _BucketName;
    internal string _ObjectName;
    internal string _LastModified;
    internal long _Size;
    internal string _ETag;
    internal string _OwnerId;
    internal string _OwnerName;
    internal string _UploadId;
    internal string _VersionId;
    internal bool _LatestVersion;
    internal bool _Deleted;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public string BucketName {
      get { return _BucketName; }
      set { _BucketName = value; }
    }
    public string ObjectName {
      get { return _ObjectName; }
      set { _ObjectName = value; }
    }
    public string LastModified {
      get { return _LastModified; }
      set { _LastModified = value; }
    }
    public long Size {
      get { return _Size; }
      set { _Size = value; }
    }
    public string ETag {
      get { return _ETag; }
      set { _ETag = value; }
    }
    public string OwnerId {
      get { return _OwnerId; }
      set { _OwnerId = value; }
    }
    public string OwnerName {
      get { return _OwnerName; }
      set { _OwnerName = value; }
    }
    public string UploadId {
      get { return _UploadId; }
      set { _UploadId = value; }
    }
    public string VersionId {
      get { return _VersionId; }
      set { _VersionId = value; }
    }
    public bool LatestVersion {
      get { return _LatestVersion; }
      set { _LatestVersion = value; }
    }
    public bool Deleted {
      get { return _Deleted; }
      set { _Deleted = value; }
    }
  }

  public class GoogleStoragePartListEventArgs : EventArgs {
    internal GoogleStoragePartListEventArgs() {}
    string _Charset;
    internal int _PartNumber;
    internal string _ObjectName;
    internal string _LastModified;
    internal long _Size;
    internal string _ETag;
    internal string _OwnerId;
    internal string _OwnerName;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int PartNumber {
      get { return _PartNumber; }
      set { _PartNumber = value; }
    }
    public string ObjectName {
      get { return _ObjectName; }
      set { _ObjectName = value; }
    }
    public string LastModified {
      get { return _LastModified; }
      set { _LastModified = value; }
    }
    public long Size {
      get { return _Size; }
      set { _Size = value; }
    }
    public string ETag {
      get { return _ETag; }
      set { _ETag = value; }
    }
    public string OwnerId {
      get { return _OwnerId; }
      set { _OwnerId = value; }
    }
    public string OwnerName {
      get { return _OwnerName; }
      set { _OwnerName = value; }
    }
  }

  public class GoogleStoragePrefixListEventArgs : EventArgs {
    internal GoogleStoragePrefixListEventArgs() {}
    string _Charset;
    internal string _BucketName;
    internal string _Prefix;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public string BucketName {
      get { return _BucketName; }
      set { _BucketName = value; }
    }
    public string Prefix {
      get { return _Prefix; }
      set { _Prefix = value; }
    }
  }

  public class GoogleStorageProgressEventArgs : EventArgs {
    internal GoogleStorageProgressEventArgs() {}
    string _Charset;
    internal int _Direction;
    internal long _BytesTransferred;
    internal long _TotalBytes;
    internal int _PercentDone;

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int Direction {
      get { return _Direction; }
      set { _Direction = value; }
    }
    public long BytesTransferred {
      get { return _BytesTransferred; }
      set { _BytesTransferred = value; }
    }
    public long TotalBytes {
      get { return _TotalBytes; }
      set { _TotalBytes = value; }
    }
    public int PercentDone {
      get { return _PercentDone; }
      set { _PercentDone = value; }
    }
  }

  public class GoogleStorageSSLServerAuthenticationEventArgs : EventArgs {
    internal GoogleStorageSSLServerAuthenticationEventArgs() {}
    string _Charset;
    internal byte[] _CertEncodedB;
    /// <summary>
    /// Decoded on every read and never cached. CertEncoded always reflects the current contents of
    /// _CertEncodedB.
    /// </summary>
    string _CertEncoded {
      get { return CloudStorage2.TextDecoder.DecodeUtf8(_CertEncodedB); }
    }
    internal string _CertSubject;
    internal string _CertIssuer;
    internal string _Status;
    internal bool _Accept;

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }

    public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }
    public string CertEncoded {
      get { return _CertEncoded; }
    }
    public string CertSubject {
      get { return _CertSubject; }
      set { _CertSubject = value; }
    }
    public string CertIssuer {
      get { return _CertIssuer; }
      set { _CertIssuer = value; }
    }
    public string Status {
      get { return _Status; }
      set { _Status = value; }
    }
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }
  }

  public class GoogleStorageSSLStatusEventArgs : EventArgs {
    internal GoogleStorageSSLStatusEventArgs() {}
    string _Charset;
    internal string _Message;


    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public string Message {
      get { return _Message; }
      set { _Message = value; }
    }
  }

  public class GoogleStorageStartTransferEventArgs : EventArgs {
    internal GoogleStorageStartTransferEventArgs() {}
    string _Charset;
    internal int _Direction;

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int Direction {
      get { return _Direction; }
      set { _Direction = value; }
    }
  }

  public class GoogleStorageTransferEventArgs : EventArgs {
    internal GoogleStorageTransferEventArgs() {}
    string _Charset;
    internal int _Direction;
    internal long _BytesTransferred;
    internal int _PercentDone;
    internal byte[] _TextB;
    /// <summary>
    /// Decoded with the Charset in effect at the moment Text is read. If a handler assigns Charset
    /// before reading Text, the bytes are decoded with the new value.
    /// </summary>
    string _Text {
      get { return CloudStorage2.TextDecoder.DecodeText(_TextB, _Charset); }
    }

    public string Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
    public int Direction {
      get { return _Direction; }
      set { _Direction = value; }
    }
    public long BytesTransferred {
      get { return _BytesTransferred; }
      set { _BytesTransferred = value; }
    }
    public int PercentDone {
      get { return _PercentDone; }
      set { _PercentDone = value; }
    }
    public byte[] TextB {
      get { return _TextB; }
    }
    public string Text {
      get { return _Text; }
    }
  }

  #endregion

  /// <summary>
  /// Used to transfer files and manage buckets in Google Cloud Storage.
  /// </summary>
  [ LicenseProviderAttribute(typeof(GoogleStorageExtraValues)) ]
  [DefaultEvent("OnTransfer")]
  public partial class GoogleStorage: Component, CloudStorage2.ISslEventSink, CloudStorage2.IStorageService2, CloudStorage2.IFragmentEvents, CloudStorage2.IObjectEvents, CloudStorage2.ITransferEvents {

    private object syncObj;
    private string rtk;
    private bool rtk_pass;
    private License lob;
    private SynchronizationContext invoker;
    private CloudStorage2.GoogleStorageEngine obj;

    #region Public Methods

    /// <summary>
    /// Aborts the specified multipart upload, and removes all its parts from Google.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Calling this method will stop a multipart upload and delete its parts from Google. It will not delete the object.  
    /// </para>
    /// <para><b>Note</b>: Only authenticated users can invoke this method.</para>
    /// <para>
    /// Once this method has been called, the object is no longer available for upload, and the returned upload Id becomes invalid.
    /// </para>
    /// </remarks>
    /// <param name="objectName">The name of the object to abort.</param>
    /// <param name="uploadId">The Id of the upload to abort.</param>
    public void AbortMultipartUpload(String objectName, String uploadId) {
      RTKCheck();
      try {
        // CryptoException from the engine is rewrapped as CloudStorageException, tagged with the
        // component name. Other exception types pass through unchanged. Every public member
        // follows this pattern.
        obj.DeleteMultipartUpload(objectName, uploadId);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Adds the specified query parameter to the request. 
    /// </summary>
    /// <remarks>
    /// <para>
    /// Query parameters are also set by the component when certain operations are performed. For example, 
    /// "acl" is submitted when the <A HREF="%GoogleStoragesig.html#_base_GoogleStorage_UpdateBucketACL_MethodText">UpdateBucketACL</A> method is called.
    /// </para>
    /// <para>
    /// Query parameters can be removed using the QueryParams.Remove or QueryParams.Clear methods.
    /// </para>
    /// </remarks>
    /// <param name="name">Name of the parameter.</param>
    /// <param name="value">Value of the parameter.</param>				
    public void AddQueryParam(String name, String value) {
      RTKCheck();
      try {
        obj.AddQueryParam(name, value);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Adds a metadata element.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The set of name/value pairs to be sent in the metadata when the object is uploaded.
    /// </para>
    /// <para>
    /// Every time this method is called, a new element is added to the metadata collection. Any number of
    /// metadata elements can be made.
    /// </para>
    /// <para>
    /// These metadata elements may be removed using the Metadata.Remove or Metadata.Clear methods.
    /// </para>
    /// </remarks>
    /// <param name="name"> Gets the name of the metadata element.</param>
    /// <param name="value">Gets the value of the metadata element. </param>				
    public void AddMetadata(String name, String value) {
      RTKCheck();
      try {
        obj.AddMetadata(name, value);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Authenticates the component with Google.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method is normally called automatically as necessary.
    /// </para>
    /// The call sends the user's 
    /// <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_OAuth_AccessToken">OAuth AccessToken</A> to Google if it was 
    /// specified, else its project id is sent and the user may be redirected to 
    /// a web page to enter the received code in the first call made to Google.
    /// Any necessary transactions are automatically completed before returning.
    /// </remarks>
    public void Authorize() {
      RTKCheck();
      try {
        obj.Authorize();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Checks to see if a bucket exists.
    /// </summary>
    /// <remarks>
    /// This method uses HTTP HEAD to test if a bucket exists in Google. If the bucket exists, true is 
    /// returned. If the bucket does not exist false is returned.
    /// </remarks>
    public bool BucketExists() {
      RTKCheck();
      try {
        return obj.BucketExists();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Calculates the Authorization for the specified settings.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_Authorization">Authorization</A> property is normally calculated by the component 
    /// itself based on the other properties, and is not available (returns empty value) until after a call is made.
    /// </para>
    /// <para>
    /// To expose the generated authorization before a call, this method may be invoked; it will then calculate
    /// the Authorization and set the Authorization property.
    /// </para>
    /// </remarks>
    public void CalcAuthorization() {
      RTKCheck();
      try {
        ((CloudStorage2.HttpClientImpl)obj).IsAbsoluteTimeout();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Determines whether or not a bucket has versioning turned on.
    /// </summary>
    public bool CheckVersioningEnabled() {
      RTKCheck();
      try {
        return obj.VersioningEnabled();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Completes a multipart upload.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Calling this method assembles all uploaded parts and completes the multipart upload. This operation is idempotent; 
    /// however, once this method is called, the upload-id becomes invalid.
    /// </para>
    /// <para>
    /// This method expects data to present itself in a certain way (see the 
    /// <A HREF="https://cloud.google.com/storage/docs/json_api/v1/objects/compose">Google Cloud Storage Documentation</A> for more information).
    /// The component does not handle these operations automatically.
    /// </para>
    /// </remarks>
    /// <param name="objectName">The name of the object being uploaded.</param>
    /// <param name="uploadId">The id of the object being uploaded.</param>
    /// <seealso cref="ObjectData">ObjectData Property</seealso>
    public void CompleteMultipartUpload(String objectName, String uploadId) {
      RTKCheck();
      try {
        obj.CompleteMultipartUpload(objectName, uploadId);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Composes a new object from existing objects.
    /// </summary>
    /// <param name="composedObjectName">The name of the object to create.</param>
    public void ComposeObjects(String composedObjectName) {
      RTKCheck();
      try {
        obj.ComposeObject(composedObjectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Sets the component's configuration data.
    /// </summary>
    /// <remarks>
    /// <b>Configure</b> is used for setting custom configuration settings, usually to enable an advanced feature of the component.
    /// </remarks>
    /// <param name="configurationString">A string consisting of the name of a configuration value, an equals sign, and the value for that configuration (name=value).</param>
    public string Config(string configurationString) {
      // These keys are answered before RTKCheck runs. Build and license information can be read
      // without passing the license check.
      if (configurationString == "NodeID") return CloudStorage2.SystemInfo2.NodeId();
      if (configurationString == "BuildInfo") return "24.0.9046";
      if (configurationString == "MajorVersion") return "24";
      if (configurationString == "LicenseInfo") return CloudStorage2.LicenseHelper2.X(48, typeof(GoogleStorage), rtk, "");
      // Consumes the whole string and returns an empty result. It never reaches the engine's own
      // configuration handling.
      if (configurationString.StartsWith("SetEditionAndPlat=", System.StringComparison.InvariantCulture)) { CloudStorage2.LicenseHelper2.R(configurationString.Substring("SetEditionAndPlat=".Length)); return ""; }
      // A setting whose name starts with UseFIPSCompliantAPI and that contains an '=' after its
      // first character triggers an extra license call. The setting is then passed on to the
      // engine like any other.
      if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) CloudStorage2.LicenseHelper2.G(this.rtk); 
      RTKCheck();
      try {
        // All other settings go to the engine, which returns the resulting value as a string.
        return obj.ApplyConfigProperty(configurationString);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Copies an object to another bucket or object.
    /// </summary>
    /// <param name="srcObjectName">The name of the source object; you may also include a version-id after a "?" as in the following example: myDir/myFile.gif?versionid=DPTFdIlhH8IKMEyQMX8xaCEgFKglcTLl</param>
    /// <param name="destBucket">The bucket of the destination object.</param>
    /// <param name="destObjectName">The name of the destination object.</param>
    public void CopyObject(String srcObjectName, String destBucket, String destObjectName) {
      RTKCheck();
      try {
        obj.CopyObject(srcObjectName, destBucket, destObjectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Creates a new bucket.
    /// </summary>
    /// <remarks>
    /// This method is called after the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_Bucket">Bucket</A> property has been set.
    /// </remarks>
    public void CreateBucket() {
      RTKCheck();
      try {
        obj.CreateBucket();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Creates and uploads an empty object.
    /// </summary>
    /// <remarks>
    /// This method is called after the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_Bucket">Bucket</A> property has been set.
    /// </remarks>
    /// <param name="objectName">The name of the object to create.</param>
    public void CreateObject(String objectName) {
      RTKCheck();
      try {
        obj.CreateObject(objectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Deletes a bucket.
    /// </summary>
    /// <remarks>
    /// This method is called after the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_Bucket">Bucket</A> property has been set.
    /// </remarks>
    public void DeleteBucket() {
      RTKCheck();
      try {
        obj.DeleteBucket();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Deletes an object.
    /// </summary>
    /// <remarks>
    /// This method is called after the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_Bucket">Bucket</A> property has been set.
    /// </remarks>
    /// <param name="objectName">The name of the object to delete.</param>
    public void DeleteObject(String objectName) {
      RTKCheck();
      try {
        obj.DeleteObject(objectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Disables versioning on a bucket.
    /// </summary>
    public void DisableVersioning() {
      RTKCheck();
      try {
        obj.SuspendVersioning();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Processes events from the internal message queue.
    /// </summary>
    /// <remarks>
    /// This method can be used to force the component to list of pending events.
    /// Note that normal event delivery is hindered when the component is busy.
    /// </remarks>
    public void DoEvents() {
      RTKCheck();
      try {
        ((CloudStorage2.ExpectSession)obj).Yield();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Turns on versioning on a bucket.
    /// </summary>
    public void EnableVersioning() {
      RTKCheck();
      try {
        obj.EnableVersioning();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Gets the location of a bucket.
    /// </summary>
    public string GetBucketLocation() {
      RTKCheck();
      try {
        return obj.GetBucketLocation();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Downloads an object.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The object is downloaded to either a file on disk at the path specified in 
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_LocalFile">LocalFile</A> property, or in memory and 
    /// available at <A HREF="GoogleStoragefld.html#_base_GoogleStorage_ObjectData">ObjectData</A> property. 
    /// This depends on what has been specified by the user prior to this method call. To download the object to a file on 
    /// disk, set <A HREF="GoogleStoragefld.html#_base_GoogleStorage_LocalFile">LocalFile</A> to the path of the file where the 
    /// object will be downloaded. If <A HREF="GoogleStoragefld.html#_base_GoogleStorage_LocalFile">LocalFile</A> is not set, then the 
    /// object will be written to memory as <A HREF="GoogleStoragefld.html#_base_GoogleStorage_ObjectData">ObjectData</A> if it is found. 
    /// </para>
    /// </remarks>
    /// <param name="objectName">The name of the object to download. May be followed by a query string, such as "?versionid=...".</param>
    public void GetObject(String objectName) {
      RTKCheck();
      try {
        obj.GetObject(objectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Gets information about an object.
    /// </summary>
    /// <param name="objectName">The name of the object. May be followed by a query string, such as "?versionid=...".</param>
    public void GetObjectInfo(String objectName) {
      RTKCheck();
      try {
        obj.GetObjectInfo(objectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Interrupts the current method.
    /// </summary>
    /// <remarks>
    /// Calling this method will cause the current method invoked to exit gracefully as soon as possible.
    /// </remarks>
    public void Interrupt() {
      RTKCheck();
      try {
        obj.InterruptSession();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Lists buckets owned by the project.
    /// </summary>
    public void ListBuckets() {
      RTKCheck();
      try {
        obj.ListBuckets();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Lists the multipart uploads that match the specified parameters.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Calling this method will return all of a bucket's current and partial objects with active multipart uploads.
    /// </para>
    /// <para>
    /// <b>Note</b>: Only authenticated users can invoke this method. Authentication is automatically 
    /// performed by the component.
    /// </para>
    /// </remarks>
    public void ListMultipartUploads() {
      RTKCheck();
      try {
        obj.ListMultipartUploads();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Lists objects in a bucket.
    /// </summary>
    public void ListObjects() {
      RTKCheck();
      try {
        obj.ListObjects();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Lists parts of a specified multipart upload.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Calling this method will return all of an object's uploaded parts for a specific multipart upload ID.
    /// </para>
    /// <para>
    /// <b>Note</b>: Only authenticated users can invoke this method. Authentication is automatically performed 
    /// by the component.
    /// </para>
    /// </remarks>
    /// <param name="objectName">The name of the multipart object being uploaded.</param>
    /// <param name="uploadId">The id of the multipart object being uploaded.</param>
    public void ListParts(String objectName, String uploadId) {
      RTKCheck();
      try {
        obj.ListParts(objectName, uploadId);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Lists all versions of all objects in a bucket.
    /// </summary>
    public void ListVersions() {
      RTKCheck();
      try {
        obj.ListVersions();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Reset the component.
    /// </summary>
    /// <remarks>
    /// This method will reset the component to its initial state.
    /// </remarks>
    public void Reset() {
      RTKCheck();
      try {
        obj.ResetConnectionState();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Resets the request headers.
    /// </summary>
    public void ResetHeaders() {
      RTKCheck();
      try {
        obj.SetOtherHeadersSetting("");
        obj.SetContentTypeSetting("");
        obj.SetContentDispositionSetting("");
        obj.SetRangeSetting("");
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Sends a custom request to Google.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A custom request may be created if the desired request does not have a method implemented to support it. This allows access to the full range of the API functionality that
    /// 's documented at the <A HREF="https://cloud.google.com/storage/docs/json_api/v1">Google Cloud Storage API Documentation</A>. For instance, a custom request could be crafted to change replication config for a given bucket.
    /// </para>
    /// <para>
    /// <b>Note</b>: Only authenticated users can invoke this method. Authentication is automatically performed by the component.
    /// </para>
    /// </remarks>
    /// <param name="httpMethod">The request method.</param>
    /// <param name="objectName">The name of the object to modify. May be followed by a query string, such as "?versionid=...".</param>
    /// <param name="requestBody">The request body.</param>
    public void SendCustomRequest(String httpMethod, String objectName, String requestBody) {
      RTKCheck();
      try {
        obj.SendCustomRequest(httpMethod, objectName, requestBody);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Sets a stream that the downloaded object will be written to.
    /// </summary>
    /// <param name="downloadStream">The stream that object data is written to.</param>
    public void SetDownloadStream(System.IO.Stream downloadStream) {
      RTKCheck();
      try {
        // The stream is cast to the engine's adapter type. A plain Stream that is not that type
        // makes the cast throw InvalidCastException, which is not converted to
        // CloudStorageException.
        obj.E((CloudStorage2.StreamAdapter) downloadStream);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Sets a stream that an uploaded object will be read from.
    /// </summary>
    /// <param name="uploadStream">The stream that object data is read from.</param>
    public void SetUploadStream(System.IO.Stream uploadStream) {
      RTKCheck();
      try {
        // Same cast rule as SetDownloadStream: the stream must already be the engine's adapter
        // type.
        obj.K((CloudStorage2.StreamAdapter) uploadStream);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Starts a multipart upload.
    /// </summary>
    /// <remarks>
    /// Calling this method starts a multipart upload, returning its upload ID. This ID can then be used for subsequent UploadPart 
    /// and CompleteMultipartUpload calls.
    /// 
    /// <b>Note</b>: Only authenticated users can invoke this method. Authentication is automatically
    /// performed by the component.
    /// </remarks>
    /// <param name="objectName">The name of the object being uploaded.</param>
    /// <returns>The upload id.</returns>
    public String StartMultipartUpload(String objectName) {
      RTKCheck();
      try {
        // The returned id is what UploadPart, ListParts, CompleteMultipartUpload and
        // AbortMultipartUpload expect.
        return obj.StartMultipartUpload(objectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Updates the access control list of the current bucket.
    /// </summary>
    public void UpdateBucketACL() {
      RTKCheck();
      try {
        obj.SetBucketAcl();
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Updates the access control list of an object on Google Cloud Storage.
    /// </summary>
    /// <param name="objectName">The name of the object to modify. May be followed by a query string, such as "?versionid=...".</param>
    public void UpdateObjectACL(String objectName) {
      RTKCheck();
      try {
        obj.SetObjectAcl(objectName);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    /// <summary>
    /// Uploads/copies an individual part of a multipart upload.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Calling this method uploads a single part of a multipart upload specified by its upload ID. If there is already a part 
    /// uploaded with the specified part number, it will be overwritten with the new data. 
    /// </para>
    /// <para>
    /// The data that is to be uploaded must be preset using the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_ObjectData">ObjectData</A> 
    /// property, or the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_SetObjectData_MethodText">SetObjectData</A> method.
    /// </para>
    /// </remarks>
    /// <param name="objectName">The name of the object being uploaded.</param>
    /// <param name="partNumber">The number of the current part being uploaded.</param>
    /// <param name="uploadId">The Id of the upload. Upload has to be started with the <A HREF="%GoogleStoragefld.html#_base_GoogleStorage_StartMultipartUpload_MethodText">StartMultipartUpload</A> method, which will return value for this parameter.</param>
    public void UploadPart(String objectName, int partNumber, String uploadId) {
      RTKCheck();
      try {
        obj.UploadPart(objectName, partNumber, uploadId);
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Fires once for each bucket returned when listing buckets.
    /// </summary>
    /// <remarks>
    /// This event fires when the response has been received, after the request has been made with the
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_ListBuckets_MethodText">ListBuckets</A> method.
    /// The event fires once for each bucket found.
    /// </remarks>
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event OnBucketListHandler OnBucketList;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (OnBucketList != null) {
        GoogleStorageBucketListEventArgs e = new GoogleStorageBucketListEventArgs();
        // Charset is captured when the event fires. The Transfer event uses it later to decode
        // Text when that property is read.
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._BucketName = bucketName;
        e._CreationDate = creationDate;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;

        try {
          // Marshal only when a context is set and it is not the current one. When the event is
          // already on that context, a direct call avoids the deadlock InvokeEvent would hit.
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnBucketList, e);
          } else OnBucketList(this, e);
        }
        catch (Exception ex) {
          // A handler exception never propagates into the engine's call stack. It is reported
          // through OnError, with code -1 and the handler's message appended, and then stored on
          // the engine with SetError.
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnBucketListHandler(object sender, GoogleStorageBucketListEventArgs e);

    /// <summary>
    /// This event fires when a document finishes transferring.
    /// </summary>
    /// <remarks>
    /// The EndTransfer event reports the completion of document transfers. It is always accompanied by a
    /// <A HREF="GoogleStoragesig.html#_base_GoogleStorage_OnStartTransfer_MethodText">StartTransfer</A> event.
    /// </remarks>
    [Description("This event fires when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (OnEndTransfer != null) {
        GoogleStorageEndTransferEventArgs e = new GoogleStorageEndTransferEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnEndTransfer, e);
          } else OnEndTransfer(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnEndTransferHandler(object sender, GoogleStorageEndTransferEventArgs e);

    /// <summary>
    /// Fired when information is available about errors during data delivery.
    /// </summary>
    /// <remarks>
    /// The Error event is fired in case of exceptional conditions during GoogleStorage event processing. The ErrorCode parameter
    /// will designate the condition that occurred. Listening for this event allows the client to handle errors in a
    /// non-linear way instead of placing the code immediately after the method call.
    /// </remarks>
    [Description("Fired when information is available about errors during data delivery.")]
    public event OnErrorHandler OnError;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        GoogleStorageErrorEventArgs e = new GoogleStorageErrorEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._ErrorCode = errorCode;
        e._Description = description;
      
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnError, e);
          } else OnError(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnErrorHandler(object sender, GoogleStorageErrorEventArgs e);

    /// <summary>
    /// Fires after each part in an automatic multipart upload is complete.
    /// </summary>
    /// <remarks>
    /// This event fires after the upload of a single part in the automatic multipart upload process. The user may increment some UI or status indicator.  To interrupt
    /// the process, the Interrupt parameter may be set to true. Interrupting the process this way does not truncate the multipart
    /// upload. The user must explicitly call the <A HREF="GoogleStoragesig.html#_base_GoogleStorage_AbortMultipartUpload_MethodText">AbortMultipartUpload</A> method.
    /// </remarks>
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event OnFragmentCompleteHandler OnFragmentComplete;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (OnFragmentComplete != null) {
        GoogleStorageFragmentCompleteEventArgs e = new GoogleStorageFragmentCompleteEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._FragmentNumber = fragmentNumber;
        e._FragmentCount = fragmentCount;
        e._Interrupt = interrupt[0];

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnFragmentComplete, e);
          } else OnFragmentComplete(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
        // Copied back even when the handler threw. Any Interrupt value the handler set before
        // failing still reaches the engine.
        interrupt[0] = e._Interrupt;
      }
    }

    public delegate void OnFragmentCompleteHandler(object sender, GoogleStorageFragmentCompleteEventArgs e);

    /// <summary>
    /// Fired every time a header line comes in.
    /// </summary>
    /// <remarks>
    /// The component stores the headers in the response in the <A HREF="GoogleStoragefld.html#_base_GoogleStorage_ParsedHeaders">ParsedHeaders</A> property.
    /// </remarks>
    [Description("Fired every time a header line comes in.")]
    public event OnHeaderHandler OnHeader;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string value) {
      if (OnHeader != null) {
        GoogleStorageHeaderEventArgs e = new GoogleStorageHeaderEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Field = field;
        e._Value = value;
        
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnHeader, e);
          } else OnHeader(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnHeaderHandler(object sender, GoogleStorageHeaderEventArgs e);

    /// <summary>
    /// Fired once for each log message.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This event is fired whenever the component logs any information. The event parameters include 
    /// <i>LogLevel</i>, <i>Message</i> and <i>LogType</i>, representing the importance level of the message, 
    /// the message itself, and the type of log entry, respectively. The amount and details of logging depends
    /// on the <A HREF="GoogleStoragefld.html#_base_GoogleStorage_Config_MethodText">LogLevel</A> configuration setting.
    /// </para>
    /// <para>
    /// The <i>LogType</i> can be used for custom logging filtration, for example, to filter calls and responses.
    /// </para>
    /// </remarks>
    [Description("Fired once for each log message.")]
    public event OnLogHandler OnLog;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (OnLog != null) {
        GoogleStorageLogEventArgs e = new GoogleStorageLogEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
        
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnLog, e);
          } else OnLog(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnLogHandler(object sender, GoogleStorageLogEventArgs e);

    /// <summary>
    /// Fires once for each metadata item returned when object information and metadata is retrieved.
    /// </summary>
    /// <remarks>
    /// The Metadata event fires when the response has been received, after the request has been made with
    /// the <A HREF="GoogleStoragefld.html#_base_GoogleStorage_GetObjectInfo_MethodText">GetObjectInfo</A> method. The event fires once 
    /// for each metadata collection found.
    /// </remarks>
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event OnMetadataListHandler OnMetadataList;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string value) {
      if (OnMetadataList != null) {
        GoogleStorageMetadataListEventArgs e = new GoogleStorageMetadataListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Name = name;
        e._Value = value;

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnMetadataList, e);
          } else OnMetadataList(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnMetadataListHandler(object sender, GoogleStorageMetadataListEventArgs e);

    /// <summary>
    /// Fires once for each object, object version, or multipart upload returned when listing such items.
    /// </summary>
    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event OnObjectListHandler OnObjectList;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (OnObjectList != null) {
        GoogleStorageObjectListEventArgs e = new GoogleStorageObjectListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._BucketName = bucketName;
        e._ObjectName = objectName;
        e._LastModified = lastModified;
        e._Size = size;
        e._ETag = ETag;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;
        e._UploadId = uploadId;
        e._VersionId = versionId;
        e._LatestVersion = latestVersion;
        e._Deleted = deleted;

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnObjectList, e);
          } else OnObjectList(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnObjectListHandler(object sender, GoogleStorageObjectListEventArgs e);

    /// <summary>
    /// Fires once for every part returned when listing a multipart upload's parts.
    /// </summary>
    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event OnPartListHandler OnPartList;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
      if (OnPartList != null) {
        GoogleStoragePartListEventArgs e = new GoogleStoragePartListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._PartNumber = partNumber;
        e._ObjectName = objectName;
        e._LastModified = lastModified;
        e._Size = size;
        e._ETag = ETag;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnPartList, e);
          } else OnPartList(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnPartListHandler(object sender, GoogleStoragePartListEventArgs e);

    /// <summary>
    /// Fires once for each common prefix returned when listing objects.
    /// </summary>
    /// <remarks>
    /// When calling the <A HREF="GoogleStoragefld.html#_base_GoogleStorage_ListObjects_MethodText">ListObjects</A> method, 
    /// if there are any common prefixes, this event can fire. Common prefixes can occur when a bucket's objects are 
    /// organized hierarchically - for example, if the objects are structured in a similar way to files on a hard disk. For 
    /// more information on using prefixes and delimiters to filter results, see the Google Cloud Storage Documentation.
    /// </remarks>
    [Description("Fires once for each common prefix returned when listing objects.")]
    public event OnPrefixListHandler OnPrefixList;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string bucketName, string prefix) {
      if (OnPrefixList != null) {
        GoogleStoragePrefixListEventArgs e = new GoogleStoragePrefixListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._BucketName = bucketName;
        e._Prefix = prefix;

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnPrefixList, e);
          } else OnPrefixList(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnPrefixListHandler(object sender, GoogleStoragePrefixListEventArgs e);

    /// <summary>
    /// Fires during an upload or download to indicate transfer progress.
    /// </summary>
    /// <remarks>
    /// The component will fire this event after each block of data is transferred to or from the server. 
    /// The number of bytes transferred in the current call is given in the BytesTransferred parameter.   
    /// The total number of bytes transferred is given in the TotalBytes parameter.   
    /// The PercentDone parameter contains the approximate percentage of the transfer that has been completed.
    /// </remarks>
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event OnProgressHandler OnProgress;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (OnProgress != null) {
        GoogleStorageProgressEventArgs e = new GoogleStorageProgressEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnProgress, e);
          } else OnProgress(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnProgressHandler(object sender, GoogleStorageProgressEventArgs e);

    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    /// <remarks>
    /// This event is used when a secure connection is being used. It is fired when a server certificate is presented.
    /// The information about the certificate, and the status of the certificate validation (as determined by internal rules) are presented
    /// to the user. If the programmer wishes to allow a server certificate that failed internal validation, set
    /// Accept to true.
    /// </remarks>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        GoogleStorageSSLServerAuthenticationEventArgs e = new GoogleStorageSSLServerAuthenticationEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnSSLServerAuthentication, e);
          } else OnSSLServerAuthentication(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
        // Written back unconditionally, after the catch block. A handler that sets Accept and then
        // throws still changes the result.
        accept[0] = e._Accept;
      }
    }

    public delegate void OnSSLServerAuthenticationHandler(object sender, GoogleStorageSSLServerAuthenticationEventArgs e);

    /// <summary>
    /// Fired when secure connection progress messages are available.
    /// </summary>
    /// <remarks>
    /// The event is fired to indicate changes in the secure connection.
    /// </remarks>
    [Description("Fired when secure connection progress messages are available.")]
    public event OnSSLStatusHandler OnSSLStatus;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        GoogleStorageSSLStatusEventArgs e = new GoogleStorageSSLStatusEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Message = message;
        
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnSSLStatus, e);
          } else OnSSLStatus(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnSSLStatusHandler(object sender, GoogleStorageSSLStatusEventArgs e);

    /// <summary>
    /// This event fires when a document starts transferring (after the headers).
    /// </summary>
    /// <remarks>
    /// The StartTransfer event is fired when the document starts transferring.  It's always accompanied by a 
    /// EndTransfer event.  
    /// </remarks>
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (OnStartTransfer != null) {
        GoogleStorageStartTransferEventArgs e = new GoogleStorageStartTransferEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnStartTransfer, e);
          } else OnStartTransfer(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnStartTransferHandler(object sender, GoogleStorageStartTransferEventArgs e);

    /// <summary>
    /// Fired while a document transfers (delivers document).
    /// </summary>
    /// <remarks>
    /// The Transfer event is fired while the document transfers. It's normally caused by the <A HREF="GoogleStoragesig.html#_base_GoogleStorage_GetObject_MethodText">GetObject</A> 
    /// method, but may also happen during reception of multipart responses. For this reason, the PercentDone
    /// parameter may be unreliable, and so receipt of this event should not be used to indicate progress; use the
    /// <A HREF="GoogleStoragesig.html#_base_GoogleStorage_OnProgress">Progress</A> event instead.
    /// 
    /// The end of the transfer is always marked by an <A HREF="GoogleStoragesig.html#_base_GoogleStorage_OnEndTransfer">EndTransfer</A> event.
    /// </remarks>
    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (OnTransfer != null) {
        GoogleStorageTransferEventArgs e = new GoogleStorageTransferEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;

        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnTransfer, e);
          } else OnTransfer(this, e);
        }
        catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    public delegate void OnTransferHandler(object sender, GoogleStorageTransferEventArgs e);

    /// <summary>
    /// Raises OnError directly for a failure in another event's handler. It does not marshal
    /// through InvokeThrough, so it runs on the engine's thread. Charset is left unset on these
    /// args.
    /// </summary>
    private void ReportEventError(CloudStorage2.CryptoException ce) {
      if (OnError != null) {
        GoogleStorageErrorEventArgs e = new GoogleStorageErrorEventArgs();
        e._ErrorCode = ce.Code();
        e._Description = ce.MessageText();
        OnError(this, e);
      }
    }
    /// <summary>
    /// If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    /// <remarks>
    /// If set to a valid Control, all event calls are synchronized through it.
    /// </remarks>
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    [DefaultValue(null)]
    public SynchronizationContext InvokeThrough {
      // Null means events run on the engine's thread. When it is set, every Fire method blocks
      // until the handler has run on this context.
      get { return this.invoker; }
      set { this.invoker = value; }
    }
    /// <summary>
    /// Runs a handler on the InvokeThrough context and blocks the calling thread until it has
    /// finished. The lock on syncObj keeps posted handlers in order: a second event cannot be
    /// posted while the first is still pending. Post is asynchronous, so the loop waits on syncObj
    /// in 10 ms slices until the posted delegate sets finished.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
      lock (syncObj) {
        bool finished = false;
        System.Exception handlerError = null;
        // An exception thrown by the handler is kept and thrown again on this thread, so the
        // caller's catch block in the Fire methods sees it.
        invoker.Post(delegate(object obj) {
          try {
            onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
          } catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
            // Set in finally, so a handler that throws still ends the wait loop below. Without
            // this, the calling thread would spin forever.
            finished = true;
          }
        }, null);
        // Polls rather than waiting for a signal. If the context's thread is the one blocked here,
        // the posted delegate can never run. The Fire methods avoid this by posting only when the
        // context differs from SynchronizationContext.Current.
        while (!finished) {
          CloudStorage2.ThreadWaiter.WaitOn(syncObj, 10);
        }
        if (handlerError != null) throw handlerError;
      }
    }
    #endregion

    private static object GetHttpContext()
    {
      try {
        // Any failure while probing is treated as "no context", which selects the last licensing
        // branch in the constructor.
        return httpCtx != null ? httpCtx : GetHttpContextBase();
      }
      catch {
        return null;
      }
    }

    private static object GetHttpContextBase()
    {
      return null;
    }

    private static readonly object licenseManagerLock = new object();
    private static object httpCtx = null;

    #region ' Constructors '

    public GoogleStorage() : this((IContainer) null, (String) null) {}

    public GoogleStorage(String rtk) : this((IContainer) null, rtk) {}

    public GoogleStorage(IContainer container) : this(container, (String) null) {}

    /// <summary>
    /// All public constructors end here. Engine defaults are applied first, then the license is
    /// resolved. The defaults match the DefaultValue attributes on the properties: timeout 60,
    /// region "us", follow redirects never, SSL provider automatic.
    /// </summary>
    public GoogleStorage(IContainer container, String rtk) 
	{
      this.rtk_pass = false;
      if (container != null)
        container.Add(this);

      try {
        // syncObj must exist before the engine is built. The engine receives it, and InvokeEvent
        // locks on the same object.
        syncObj = new Object();
        this.obj = new CloudStorage2.GoogleStorageEngine(this, this.syncObj);
        ((CloudStorage2.CryptoBase)obj).SetLabel("CloudStorage");
        ((CloudStorage2.CryptoBase)obj).SetDescription("9046");
        // Engine errors while applying defaults are swallowed. The constructor still completes,
        // and failures show up on first use instead.
        obj.SetAccessPolicySetting(0);
        obj.SetAuthorizationToken("");
        obj.SetBucketSetting("");
        obj.n(0);
        obj.SetFollowRedirects(0);
        ((CloudStorage2.IEngineOptions)obj).SetPartMarker("");
        obj.X(false);
        obj.SetProjectId("");
        obj.SetRegionSetting("us");
        obj.SetSslProviderKind(0);
        obj.SetTimeoutSeconds(60);
      }
      catch (CloudStorage2.CryptoException) {
      }

      // An explicit key is checked right away, so a bad key fails in the constructor rather than
      // on the first method call.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      } else if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) {
       // LicenseManager.CurrentContext is process-wide. It is swapped under a lock and restored in
       // finally, so other components validating at the same time see the original context again.
       // Validation failures on this path are ignored.
       lock(typeof(LicenseManager)) {
        LicenseContext prevCtx = LicenseManager.CurrentContext;
        try {
          LicenseManager.CurrentContext = new CloudStorage2.RuntimeLicenseContext();
          LicenseManager.LockContext(licenseManagerLock);
          LicenseManager.Validate(typeof(GoogleStorage), this);
        } catch (Exception) {
        }
         finally{
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = prevCtx;
        }
       }
      }
      else {
        // The default path. An invalid license throws from the constructor here. The returned
        // license is kept in lob and disposed with the component.
        lob = LicenseManager.Validate(typeof(GoogleStorage), this);
      }
    }
    #endregion

    #region ' Licensing and Disposal '

    /// <summary>
    /// Runtime license key.
    /// </summary>
    [Category("GoogleStorage")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // A non-empty key that has already been set or derived is returned as is. Otherwise the
      // helper is asked to derive one, and any failure leaves the value empty.
      get {
        if (rtk != null && rtk.Length > 0) {
          return rtk;
        }
        try {
          int code = 0;
          rtk = CloudStorage2.LicenseHelper2.C(48, typeof(GoogleStorage), ref code);
        }
        catch (Exception) {
        }
        return rtk != null ? rtk : "";
      }
      set {
        // Null or empty assignments are ignored, so designer serialization of "" cannot wipe a
        // key.
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        // "-" is the one value that clears the stored key. The next get will then try to derive a
        // key again.
        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    /// The license is checked once per instance. After the first success, rtk_pass skips the check,
    /// so changing RuntimeLicense afterwards has no effect on this instance. If the check throws,
    /// rtk_pass stays false and the next call checks again.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        CloudStorage2.LicenseHelper2.G(48, typeof(GoogleStorage), rtk);
        rtk_pass = true;
      }
    }

    /// <summary>
    /// The license is released before the engine. Both are nulled or skipped when already gone, so
    /// a repeated Dispose does nothing more.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    /// <summary>
    /// base.Dispose runs in finally, so container removal still happens if releasing the engine
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    #endregion

    #region ' Properties '

    /// <summary>
    /// Information about the component.
    /// </summary>
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Cloud Storage 2024 - www.vendor.example")]
    [Editor(typeof(AboutGoogleStorageTypeEditor), typeof(UITypeEditor))]
    public string About {
      // Returns a fixed string. The setter is empty, so designer assignments are accepted and
      // discarded.
      get { return "Cloud Storage 2024 [Build 9046]"; }
      set { }
    }
    /// <summary>
    /// An object that can be used to synchronize access to this component.
    /// </summary>
    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      // Reads return the engine's own sync root. Assignments replace the object that the engine
      // uses for synchronisation.
      get { return ((CloudStorage2.CryptoBase)obj).GetSyncRoot(); }
      set { obj.SetSyncRoot(value); }
    }
    /// <summary>
    /// The canned access policy to apply to a bucket or object.
    /// </summary>
    /// <remarks>
    /// All buckets and objects belonging to projects have a default permission set on them (such as 
    /// "Share publicly"). This property will override the default settings with one of the canned access 
    /// policies detailed below when the next request for <A HREF="GoogleStoragefld.html#_base_GoogleStorage_CreateBucket_MethodText">CreateBucket</A>,
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_UpdateObjectACL_MethodText">UpdateObjectACL</A>, or 
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_UpdateBucketACL_MethodText">UpdateBucketACL</A> is made.
    /// </remarks>
    [Description("The canned access policy to apply to a bucket or object.")]
    [Browsable(true)]
    [DefaultValue(GoogleStorageAccessPolicies.ptPrivate)]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public GoogleStorageAccessPolicies AccessPolicy {
      get {
        try {
          return (GoogleStorageAccessPolicies) obj.AccessPolicySetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetAccessPolicySetting((int) value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }

    /// <summary>
    /// OAuth 2.0 Authorization Token.
    /// </summary>
    [Category("GoogleStorage")]
    [Description("OAuth 2.0 Authorization Token.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public string Authorization {
      get {
        try {
          return obj.GetAuthorizationValue();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetAuthorizationToken(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Gets the name of the current bucket.
    /// </summary>
    /// <remarks>
    /// This property displays and sets the name of the bucket that the object is manipulating.
    /// </remarks>
    [Category("GoogleStorage")]
    [Description("Selects a bucket.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public string Bucket {
      get {
        try {
          return obj.BucketSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetBucketSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A collection of buckets.
    /// </summary>
    [Description("A collection of buckets.")]
    [Browsable(false)]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public S3BucketList Buckets {
      get {
        try {
          // Each read wraps the engine's current list in a new collection object. Keep one
          // reference while iterating instead of reading the property repeatedly.
          return new S3BucketList(obj.ListedBuckets(), true);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Content disposition to send for an object.
    /// </summary>
    /// <remarks>
    /// This property allows the user to specify the content disposition header to send when uploading an object.
    /// </remarks>
    [Category("GoogleStorage")]
    [Description("Content disposition to send for an object.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string ContentDisposition {
      get {
        try {
          return obj.ContentDispositionSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetContentDispositionSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Content type to send for an object.
    /// </summary>
    [Category("GoogleStorage")]
    [Description("Content type to send for an object.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string ContentType {
      get {
        try {
          return obj.ContentTypeSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetContentTypeSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The encryption algorithm.
    /// </summary>
    /// <remarks>
    /// This property displays the encryption algorithm being used to encrypt objects when the 
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_EncryptionPassword">EncryptionPassword</A> property is set.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(GoogleStorageEncryptionAlgorithms.eaAES)]
    [Category("GoogleStorage")]
    [Description("The encryption algorithm.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public GoogleStorageEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          return (GoogleStorageEncryptionAlgorithms) ((CloudStorage2.IEngineOptions)obj).GetSyncRoot();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.n((int) value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The encryption password.
    /// </summary>
    /// <remarks>
    /// The <A HREF="GoogleStoragefld.html#_base_GoogleStorage_EncryptionPassword">EncryptionPassword</A> property is used
    /// to encrypt or decrypt upon uploads or downloads.
    /// </remarks>
    [Category("GoogleStorage")]
    [Description("The encryption password.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string EncryptionPassword {
      get {
        try {
          return ((CloudStorage2.IEngineOptions)obj).ChildNodes();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          ((CloudStorage2.IEngineOptions)obj).SetThreadUICulture(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A set of properties related to firewall access.
    /// </summary>
    [Category("GoogleStorage")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public Firewall Firewall {
      get {
        try {
          CloudStorage2.FirewallSettings2 ex = obj.GetFirewallSettings();
          // A null engine value yields null instead of a wrapper. ShouldSerializeFirewall uses
          // that to skip designer output.
          return ex != null ? new Firewall(ex) : null;
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          // A null assignment is passed through as null and is not unwrapped.
          obj.SetFirewallSettings(value != null ? value.Unwrap() : null);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return Firewall != null;
    }
    /// <summary>
    /// Determines what happens when the server issues a redirect.
    /// </summary>
    [Description("Determines what happens when the server issues a redirect.")]
    [Browsable(true)]
    [DefaultValue(GoogleStorageFollowRedirects.frNever)]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public GoogleStorageFollowRedirects FollowRedirects {
      get {
        try {
          return (GoogleStorageFollowRedirects) obj.GetFollowRedirects();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetFollowRedirects((int) value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The current status of the component.
    /// </summary>
    /// <remarks>This property is Set to False only while there is a call in progress, whether it's
    /// a synchronous call, or asynchronous (after it has returned). Idle returns as True only when the
    /// component is ready for a method to be called.</remarks>
    [Browsable(true)]
    [Category("GoogleStorage")]
    [Description("The current status of the component.")]
    [DefaultValue(true)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Idle {
      get {
        try {
          return obj.IsIdle();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The location of the local file.
    /// </summary>
    /// <remarks>
    /// This property is used to specify the local source file name for uploads, or the destination file name for downloads. 
    /// When used in conjunction with an upload or download method (i.e. when uploading or downloading to/from file), this property 
    /// is required and the file must exist.
    /// 
    /// This property will only be used in upload methods if <A HREF="GoogleStoragefld.html#_base_GoogleStorage_SetUploadStream_MethodText">SetUploadStream</A> is not called before the invoking the upload method.
    /// This property will only be used in download methods if <A HREF="GoogleStoragefld.html#_base_GoogleStorage_SetDownloadStream_MethodText">SetDownloadStream</A> is not called before invoking the download method.
    /// </remarks>
    [Description("The location of the local file.")]
    [Browsable(true)]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string LocalFile {
      get {
        try {
          return ((CloudStorage2.IEngineOptions)obj).GetTimeoutSeconds();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          ((CloudStorage2.IEngineOptions)obj).SetPartMarker(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    /// <remarks>
    /// This property is used to specify a local interface to use when connecting or listening.
    /// For example, when connecting, the specific network interface (NIC) the socket will use can be specified by
    /// setting LocalHost to the IP address of the NIC. The port will be automatically selected by the underlying 
    /// networking service. Or, when listening, setting LocalHost specifies the particular network interface 
    /// that should be listened on.
    /// 
    /// When left blank, <i>LocalHost</i> defaults to the system-designated <A HREF="%GoogleStoragepdir_local_addr_all.html">IP_ADDR_ALL</A> 
    /// interface, signifying that all packets with the client's port number will be delivered to the client, regardless of the packet's destination address.
    /// </remarks>
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [Browsable(true)]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        try {
          return obj.GetLocalHostName();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetLocalHost(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A collection of metadata items.
    /// </summary>
    /// <remarks>
    /// This collection allows users to specify <i>name/value</i> pairs which, when set, are sent with the request.
    /// The collection can be populated using <A HREF="GoogleStoragefld.html#_base_GoogleStorage_AddMetadata_MethodText">AddMetadata</A>.
    /// </remarks>
    [Category("GoogleStorage")]
    [Description("A collection of metadata items.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    public S3MetadataList Metadata {
      get {
        try {
          return new S3MetadataList(obj.MetadataItems(), false);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// This property holds the OAuth Settings.
    /// </summary>
    [Category("GoogleStorage")]
    [Description("This property holds the OAuth Settings.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [ReadOnly(true)]
    public OAuthSettings OAuth {
      get {
        try {
          CloudStorage2.AuthorizationRequest ex = obj.y();
          return ex != null ? new OAuthSettings(ex) : null;
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeOAuth() {
      // OAuth settings are never written by the designer, even though the property has a value.
      return false;
    }
    /// <summary>
    /// The data that was downloaded, or that should be uploaded.
    /// </summary>
    /// <remarks>
    /// This property allows the user to retrieve object data (eg. if the user performs a download without specifying a 
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_LocalFile">LocalFile</A>) or to set data that is to be uploaded.
    /// 
    /// <b>Note</b>: This property applies only when data is to be downloaded (i.e. retrieved from the server) or uploaded 
    /// to the server and no LocalFile or stream has been set. For example, this would be used if the user wants to download 
    /// to memory rather than to a local file. Also, this would be used if the user is working in memory, and wants to upload 
    /// but not to a local file. When a local file or stream is specified for either of these two cases, this property is 
    /// ignored.
    /// </remarks>
    [Browsable(false)]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] ObjectDataB {
      get {
        try {
          return obj.ObjectDataBytes();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          // Stores a copy of the array, so later changes by the caller to their own array do not
          // alter the data to be uploaded.
          obj.SetObjectDataBytes(value != null ? (byte[]) value.Clone() : null);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The data that was downloaded, or that should be uploaded.
    /// </summary>
    [Browsable(false)]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    public string ObjectData {
      get {
        try {
          // The text view decodes the same bytes as ObjectDataB using the engine's charset.
          // Setting it replaces those bytes with the encoded string.
          return CloudStorage2.TextDecoder.DecodeText(obj.ObjectDataBytes(), ((CloudStorage2.CryptoBase)obj).GetCharsetName());
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetObjectDataBytes(CloudStorage2.TextDecoder.EncodeText(value, ((CloudStorage2.CryptoBase)obj).GetCharsetName()));
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Stores only length bytes starting at offset. This lets a slice of a larger buffer be
    /// uploaded without copying it first.
    /// </summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      try {
        obj.SetObjectDataBytes(CloudStorage2.ByteArrayHelper.CopyBytes(value, offset, length));
      }
      catch (CloudStorage2.CryptoException ex) {
        throw new CloudStorageException(ex, "GoogleStorage");
      }
    }
    /// <summary>
    /// The delimiter string to use when listing objects.
    /// </summary>
    [Description("The delimiter string to use when listing objects.")]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string ObjectDelimiter {
      get {
        try {
          return obj.DelimiterSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetDelimiterSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A marker indicating what page of objects to return next.
    /// </summary>
    [Description("A marker indicating what page of objects to return next.")]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string ObjectMarker {
      get {
        try {
          return obj.ObjectMarkerSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetObjectMarkerSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A prefix used to restrict the results returned when listing objects.
    /// </summary>
    [Description("A prefix used to restrict the results returned when listing objects.")]
    [Browsable(false)]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ObjectPrefix {
      get {
        try {
          return obj.ObjectPrefixSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetObjectPrefixSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A collection of objects.
    /// </summary>
    [Description("A collection of objects.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Category("GoogleStorage")]
    public S3ObjectList Objects {
      get {
        try {
          return new S3ObjectList(obj.ListedObjects(), false);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Other headers as determined by the user (optional).
    /// </summary>
    [Description("Other headers as determined by the user (optional).")]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string OtherHeaders {
      get {
        try {
          return obj.OtherHeadersSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetOtherHeadersSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Determines if local files are overwritten.
    /// </summary>
    /// <remarks>
    /// This property determines what to do if a local file already exists. When Overwrite is set to True, the object is 
    /// downloaded regardless. If Overwrite is set to False, however, the object is only downloaded if the object specified
    /// is newer than the existing local file. This can also be thought of as a way to synchronize a local file with the object
    /// stored on the server, as it results in no action being taken if the local file is already up-to-date.
    /// </remarks>
    [Browsable(true)]
    [Category("GoogleStorage")]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Determines if local files are overwritten.")]
    public bool Overwrite {
      get {
        try {
          return ((CloudStorage2.IEngineOptions)obj).GetTls13KeyShareGroups();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.X(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// This property includes a collection of headers returned from the last request.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This property includes a collection of headers returned from the last request.
    /// </para>
    /// <para>
    /// The existance and definition of these headers depends on the service being used.
    ///  Consult the Google API Documentation for more information as to what should be expected.
    /// </para>
    /// </remarks>
    [Description("This property includes a collection of headers returned from the last request.")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    public HeaderList ParsedHeaders {
      get {
        try {
          return new HeaderList(obj.GetResponseHeaders(), true);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A marker indicating what page of parts to return next.
    /// </summary>
    [Description("A marker indicating what page of parts to return next.")]
    [DefaultValue("")]
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string PartMarker {
      get {
        try {
          return obj.PartMarkerSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetPartMarkerSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A collection of multipart upload parts.
    /// </summary>
    [Browsable(false)]
    [Category("GoogleStorage")]
    [Description("A collection of multipart upload parts.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public S3PartList Parts {
      get {
        try {
          return new S3PartList(obj.ListedParts(), true);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The Id of the project.
    /// </summary>
    [Category("GoogleStorage")]
    [DefaultValue("")]
    [Description("The Id of the project.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public string ProjectId {
      get {
        try {
          return obj.GetProjectId();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetProjectId(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A set of properties related to proxy access.
    /// </summary>
    /// <remarks>
    /// This property is a set of fine tuning properties for HTTP proxy access. These properties must be set properly in conjunction
    /// with the <A HREF="GoogleStoragesig.html#_base_GoogleStorage_Firewall">Firewall</A> property to enable successful HTTP access
    /// through the firewall.
    /// </remarks>
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get {
        try {
          CloudStorage2.AuthCredentials ex = obj.GetProxySettings();
          return ex != null ? new Proxy(ex) : null;
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetProxySettings(value != null ? value.Unwrap() : null);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return Proxy != null;
    }
    /// <summary>
    /// Additional query parameters to be included in the request.
    /// </summary>
    /// <remarks>
    /// This property is a collection of query parameters to be included in requests.
    /// 
    /// Query parameters are used when performing various operations. For example, 
    /// "acl" is submitted when the <A HREF="GoogleStoragefld.html#_base_GoogleStorage_UpdateBucketACL_MethodText">UpdateBucketACL</A> method is called.
    /// </remarks>
    [Category("GoogleStorage")]
    [Description("Additional query parameters to be included in the request.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public QueryParamList QueryParams {
      get {
        try {
          return new QueryParamList(obj.QueryParamItems(), false);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The range of bytes to request.
    /// </summary>
    /// <remarks>
    /// This property allows the user to specify a range of bytes within an object to download when GetObject is called (Eg. "0-20"). 
    /// </remarks>
    [Category("GoogleStorage")]
    [Description("The range of bytes to request.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string Range {
      get {
        try {
          return obj.RangeSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetRangeSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The location the component will create buckets in.
    /// </summary>
    [Browsable(true)]
    [Category("GoogleStorage")]
    [Description("The location the component will create buckets in.")]
    [DefaultValue("us")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Region {
      get {
        try {
          return obj.RegionSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetRegionSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    /// <remarks>
    /// This property is used by the client to specify a certificate to accept unconditionally.  If this property is set and the
    /// server sends a matching certificate, the client will accept the certificate without calling the
    /// <A HREF="GoogleStoragesig.html#_base_GoogleStorage_OnSSLServerAuthentication">OnSSLServerAuthentication</A>
    /// event.
    /// </remarks>
    [Category("GoogleStorage")]
    [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Browsable(true)]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          CloudStorage2.Certificate4 ex = obj.GetLocalCertificate();
          return ex != null ? new Certificate(ex) : null;
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetLocalCertificate(value != null ? value.Unwrap() : null);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return this.SSLAcceptServerCert != null;
    }
    /// <summary>
    /// The certificate to be used during Secure Sockets Layer (SSL) negotiation.
    /// </summary>
    /// <remarks>
    /// This property normally is relevant only when working with the server component. On the client side, the
    /// server's certificate is verified (if the
    /// <A HREF="GoogleStoragefld.html#_base_GoogleStorage_SSLAcceptServerCert">SSLAcceptServerCert</A> property is not nil).
    /// However, in situations where a client needs to present a certificate to the server (for example
    /// client authentication in SSL connections), this property must be set before the first connection with SSL enabled is made.
    /// </remarks>
    [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
    [Browsable(true)]
    [Category("GoogleStorage")]
    public Certificate SSLCert {
      get {
        try {
          CloudStorage2.Certificate4 ex = obj.GetClientCertificate();
          return ex != null ? new Certificate(ex) : null;
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetClientCertificate(value != null ? value.Unwrap() : null);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return this.SSLCert != null;
    }
    /// <summary>
    /// The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(GoogleStorageSSLProviders.sslpAutomatic)]
    [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
    [Category("GoogleStorage")]
    public GoogleStorageSSLProviders SSLProvider {
      get {
        try {
          return (GoogleStorageSSLProviders) obj.GetSslProviderKind();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetSslProviderKind((int) value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    /// <remarks>
    /// This is the server certificate for the last established connection. It may be examined after a
    /// connection has completed to determine the particulars of the server certificate.
    /// </remarks>
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("The server certificate for the last established connection.")]
    [ReadOnly(true)]
    public Certificate SSLServerCert {
      get {
        try {
          CloudStorage2.Certificate4 ex = obj.GetRemoteCertificate();
          return ex != null ? new Certificate(ex) : null;
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      // The server certificate only exists after a connection, so it is never serialized.
      return false;
    }
    /// <summary>
    /// The byte offset from which to resume the download.
    /// </summary>
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("The byte offset from which to resume the download.")]
    [DefaultValue(0L)]
    public long StartByte {
      get {
        try {
          return ((CloudStorage2.IEngineOptions)obj).GetThreadCulture();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          ((CloudStorage2.IEngineOptions)obj).u(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The timeout for the component.
    /// </summary>
    /// <remarks>If this property is set to 0, the component will not time out, or block during any call. If this property
    /// is set to a positive value, any call to the component will block until the call completes, or until the timeout expires,
    /// in which case a timeout error (40003) will be returned.</remarks>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("GoogleStorage")]
    [Description("The timeout for the component.")]
    [DefaultValue(60)]
    public int Timeout {
      get {
        try {
          return ((CloudStorage2.ExpectSession)obj).GetTimeoutSeconds();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetTimeoutSeconds(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Whether to use SSL/TLS when connecting.
    /// </summary>
    [Category("GoogleStorage")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Whether to use SSL/TLS when connecting.")]
    [DefaultValue(true)]
    [Browsable(false)]
    public bool UseSSL {
      get {
        try {
          return obj.UseSslSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetUseSslSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// Determines which style request to use.
    /// </summary>
    /// <remarks>
    /// Google's REST interface supports two styles when submitting requests. The style differ slightly in how 
    /// the buckets and objects are specified (i.e. where they appear in the URL, the path of the file being transferred, etc.). 
    /// This property determines which style should be used:   
    /// 
    /// When UseVirtualHosting is set to True, the request is made using virtual-hosted style.  In this 
    /// style the bucket (or project if another bucket-level operation is underway) is included in the host name (eg. bucket.storage.googleapis.com), and the 
    /// path to the object is set to the path of the file. 
    /// When UseVirtualHosting is set to False, the request will instead be made using path style.  In this 
    /// style, the bucket or project is still included in the path, however, it is included there instead of in the host name.
    /// Also, when path style is used, the host name will remain as storage.googleapis.com.
    /// </remarks>
    [Description("Determines which style request to use.")]
    [Browsable(false)]
    [Category("GoogleStorage")]
    [DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseVirtualHosting {
      get {
        try {
          return obj.UseVirtualHostingSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetUseVirtualHostingSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// The object version to make requests against.
    /// </summary>
    [Category("GoogleStorage")]
    [DefaultValue("")]
    [Description("The object version to make requests against.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string VersionId {
      get {
        try {
          return obj.VersionIdSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetVersionIdSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    /// <summary>
    /// A marker indicating what page of object versions to return next.
    /// </summary>
    /// <remarks>
    /// For more information on object version paging, read the 
    /// documentation at <A HREF="https://cloud.google.com/storage/docs/json_api/v1">Google Cloud Storage</A>.
    /// </remarks>
    [Browsable(false)]
    [Category("GoogleStorage")]
    [DefaultValue("")]
    [Description("A marker indicating what page of object versions to return next.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string VersionMarker {
      get {
        try {
          return obj.VersionMarkerSetting();
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
      set {
        try {
          obj.SetVersionMarkerSetting(value);
        }
        catch (CloudStorage2.CryptoException ex) {
          throw new CloudStorageException(ex, "GoogleStorage");
        }
      }
    }
    #endregion ' Properties '
  }
}
