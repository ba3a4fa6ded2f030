namespace nsoftware.CloudStorage {
  using System;

  /// <summary>
  /// The EventArgs class for BucketList.
  /// </summary>
  public class GoogleStorageBucketListEventArgs : EventArgs {

    /// <summary>
    /// Code page used by the string accessors that decode byte fields; null leaves the choice to
    /// the decoder.
    /// </summary>
    internal string Charset = null;
    /// <summary>
    /// Every field stays null or zero until the component fills it before raising the event.
    /// </summary>
    internal string _BucketName = null;
    internal string _CreationDate = null;
    internal string _OwnerId = null;
    internal string _OwnerName = null;

    /// <summary>
    /// The name of the bucket.
    /// </summary>
    public string BucketName {
      get { return _BucketName; }
    }

    /// <summary>
    /// The creation date of the bucket.
    /// </summary>
    public string CreationDate {
      get { return _CreationDate; }
    }

    /// <summary>
    /// The id of the bucket owner.
    /// </summary>
    public string OwnerId {
      get { return _OwnerId; }
    }

    /// <summary>
    /// The name of the bucket owner.
    /// </summary>
    public string OwnerName {
      get { return _OwnerName; }
    }


    public GoogleStorageBucketListEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for EndTransfer.
  /// </summary>
  public class GoogleStorageEndTransferEventArgs : EventArgs {

    internal string Charset = null;
    internal int _Direction = 0;

    /// <summary>
    /// Direction of transfer. 0 is download, 1 is upload.
    /// </summary>
    public int Direction {
      get { return _Direction; }
    }


    public GoogleStorageEndTransferEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for FragmentComplete.
  /// </summary>
  public class GoogleStorageFragmentCompleteEventArgs : EventArgs {

    /// <summary>
    /// Code page for decoding; no property of this class reads it.
    /// </summary>
    internal string Charset = null;
    internal int _FragmentNumber = 0;
    internal int _FragmentCount = 0;
    /// <summary>
    /// Starts false each time; a handler sets it to true to stop the multipart upload.
    /// </summary>
    internal bool _Interrupt = false;

    /// <summary>
    /// The number of the fragment just uploaded.
    /// </summary>
    public int FragmentNumber {
      get { return _FragmentNumber; }
    }

    /// <summary>
    /// The number of fragments.
    /// </summary>
    public int FragmentCount {
      get { return _FragmentCount; }
    }

    /// <summary>
    /// Whether the component should cease multipart upload operations.
    /// </summary>
    public bool Interrupt {
      get { return _Interrupt; }
      set { _Interrupt = value; }
    }

    public GoogleStorageFragmentCompleteEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for Header.
  /// </summary>
  public class GoogleStorageHeaderEventArgs : EventArgs {

    internal string Charset = null;
    internal string _Field = null;
    internal string _Value = null;

    /// <summary>
    /// Name of the HTTP header field.
    /// </summary>
    public string Field {
      get { return _Field; }
    }

    /// <summary>
    /// Value of the HTTP header field's data.
    /// </summary>
    public string Value {
      get { return _Value; }
    }


    public GoogleStorageHeaderEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for ObjectList.
  /// </summary>
  public class GoogleStorageObjectListEventArgs : EventArgs {

    /// <summary>
    /// Optional fields such as UploadId and VersionId stay null when the listing does not supply
    /// them.
    /// </summary>
    internal string Charset = null;
    internal string _BucketName = null;
    internal string _ObjectName = null;
    internal string _LastModified = null;
    /// <summary>
    /// Size is a long so objects larger than 2 GB keep their full byte count.
    /// </summary>
    internal long _Size = 0;
    internal string _ETag = null;
    internal string _OwnerId = null;
    internal string _OwnerName = null;
    internal string _UploadId = null;
    internal string _VersionId = null;
    /// <summary>
    /// Both version flags default to false when the listing carries no version data.
    /// </summary>
    internal bool _LatestVersion = false;
    internal bool _Deleted = false;

    /// <summary>
    /// The name of the container holding the object.
    /// </summary>
    public string BucketName {
      get { return _BucketName; }
    }

    /// <summary>
    /// The name of the object.
    /// </summary>
    public string ObjectName {
      get { return _ObjectName; }
    }

    /// <summary>
    /// The last modified date of the object.
    /// </summary>
    public string LastModified {
      get { return _LastModified; }
    }

    /// <summary>
    /// The size in bytes of the object.
    /// </summary>
    public long Size {
      get { return _Size; }
    }

    /// <summary>
    /// The entity tag representing the object.
    /// </summary>
    public string ETag {
      get { return _ETag; }
    }

    /// <summary>
    /// The id of the object owner.
    /// </summary>
    public string OwnerId {
      get { return _OwnerId; }
    }

    /// <summary>
    /// The name of the object owner.
    /// </summary>
    public string OwnerName {
      get { return _OwnerName; }
    }

    /// <summary>
    /// The upload ID for multipart uploads.
    /// </summary>
    public string UploadId {
      get { return _UploadId; }
    }

    /// <summary>
    /// The version of the object.
    /// </summary>
    public string VersionId {
      get { return _VersionId; }
    }

    /// <summary>
    /// Whether this is the most recent version of the object.
    /// </summary>
    public bool LatestVersion {
      get { return _LatestVersion; }
    }

    /// <summary>
    /// Whether the version of the object has been deleted.
    /// </summary>
    public bool Deleted {
      get { return _Deleted; }
    }


    public GoogleStorageObjectListEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for PartList.
  /// </summary>
  public class GoogleStoragePartListEventArgs : EventArgs {

    internal string Charset = null;
    internal int _PartNumber = 0;
    internal string _ObjectName = null;
    internal string _LastModified = null;
    /// <summary>
    /// A long, as in ObjectList, so large part sizes are not truncated.
    /// </summary>
    internal long _Size = 0;
    internal string _ETag = null;
    internal string _OwnerId = null;
    internal string _OwnerName = null;

    /// <summary>
    /// The number of the upload part.
    /// </summary>
    public int PartNumber {
      get { return _PartNumber; }
    }

    /// <summary>
    /// The name of the object for which the part is being uploaded.
    /// </summary>
    public string ObjectName {
      get { return _ObjectName; }
    }

    /// <summary>
    /// The last modified date for the upload part.
    /// </summary>
    public string LastModified {
      get { return _LastModified; }
    }

    /// <summary>
    /// The size in bytes of the part.
    /// </summary>
    public long Size {
      get { return _Size; }
    }

    /// <summary>
    /// The entity tag representing the part.
    /// </summary>
    public string ETag {
      get { return _ETag; }
    }

    /// <summary>
    /// The id of the part owner.
    /// </summary>
    public string OwnerId {
      get { return _OwnerId; }
    }

    /// <summary>
    /// The name of the part owner.
    /// </summary>
    public string OwnerName {
      get { return _OwnerName; }
    }


    public GoogleStoragePartListEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for PrefixList.
  /// </summary>
  public class GoogleStoragePrefixListEventArgs : EventArgs {

    internal string Charset = null;
    internal string _BucketName = null;
    internal string _Prefix = null;

    /// <summary>
    /// The name of the container with objects in the prefix.
    /// </summary>
    public string BucketName {
      get { return _BucketName; }
    }

    /// <summary>
    /// The prefix held in the bucket.
    /// </summary>
    public string Prefix {
      get { return _Prefix; }
    }


    public GoogleStoragePrefixListEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for Progress.
  /// </summary>
  public class GoogleStorageProgressEventArgs : EventArgs {

    /// <summary>
    /// Direction uses the same 0 for download, 1 for upload convention as StartTransfer and
    /// EndTransfer.
    /// </summary>
    internal string Charset = null;
    internal int _Direction = 0;
    internal long _BytesTransferred = 0;
    /// <summary>
    /// TotalBytes is zero until the component sets it, so a handler computing a ratio from it must
    /// guard against division by zero.
    /// </summary>
    internal long _TotalBytes = 0;
    /// <summary>
    /// PercentDone is stored as a whole number, for example 512 of 2048 bytes gives 25.
    /// </summary>
    internal int _PercentDone = 0;

    /// <summary>
    /// Direction of transfer. 0 is download, 1 is upload.
    /// </summary>
    public int Direction {
      get { return _Direction; }
    }

    /// <summary>
    /// The number of bytes transferred in the last data packet.
    /// </summary>
    public long BytesTransferred {
      get { return _BytesTransferred; }
    }

    /// <summary>
    /// The total number of bytes that will be transferred.
    /// </summary>
    public long TotalBytes {
      get { return _TotalBytes; }
    }

    /// <summary>
    /// The percentage of the transfer that has been completed.
    /// </summary>
    public int PercentDone {
      get { return _PercentDone; }
    }


    public GoogleStorageProgressEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for SSLServerAuthentication.
  /// </summary>
  public class GoogleStorageSSLServerAuthenticationEventArgs : EventArgs {

    internal string Charset = null;
    /// <summary>
    /// The raw certificate bytes are kept so the string form can be decoded using Charset on each
    /// read.
    /// </summary>
    internal byte[] _CertEncodedB = null;
    internal string _CertSubject = null;
    internal string _CertIssuer = null;
    internal string _Status = null;
    /// <summary>
    /// Starts false each time; the handler sets it to true to accept a certificate the component
    /// would otherwise reject.
    /// </summary>
    internal bool _Accept = false;

    /// <summary>
    /// The server certificate to be validated.
    /// </summary>
    public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }
    /// <summary>
    /// The server certificate to be validated.
    /// </summary>
    public string CertEncoded {
      // Decoded anew on every access, so reading it repeatedly in a handler repeats the
      // conversion.
      get { return CloudStorage2.TextDecoder.y(CertEncodedB, Charset);}
    }

    /// <summary>
    /// The subject of the certificate.
    /// </summary>
    public string CertSubject {
      get { return _CertSubject; }
    }

    /// <summary>
    /// A string containing the issuer of the certificate.
    /// </summary>
    public string CertIssuer {
      get { return _CertIssuer; }
    }

    /// <summary>
    /// Status of the certificate.
    /// </summary>
    public string Status {
      get { return _Status; }
    }

    /// <summary>
    /// If the server certificate is expected or should be accepted anyway set to true.
    /// </summary>
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }


    public GoogleStorageSSLServerAuthenticationEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for StartTransfer.
  /// </summary>
  public class GoogleStorageStartTransferEventArgs : EventArgs {

    internal string Charset = null;
    internal int _Direction = 0;

    /// <summary>
    /// Direction of transfer. 0 is download, 1 is upload.
    /// </summary>
    public int Direction {
      get { return _Direction; }
    }


    public GoogleStorageStartTransferEventArgs() : base() { }
  }

  /// <summary>
  /// The EventArgs class for Transfer.
  /// </summary>
  public class GoogleStorageTransferEventArgs : EventArgs {

    internal string Charset = null;
    internal int _Direction = 0;
    internal long _BytesTransferred = 0;
    internal int _PercentDone = 0;
    /// <summary>
    /// Raw bytes of the current packet; Text decodes them using Charset, so binary data should be
    /// read through TextB.
    /// </summary>
    internal byte[] _TextB = null;

    /// <summary>
    /// Direction of transfer. 0 is download, 1 is upload.
    /// </summary>
    public int Direction {
      get { return _Direction; }
    }

    /// <summary>
    /// The number of bytes transferred in the last data packet.
    /// </summary>
    public long BytesTransferred {
      get { return _BytesTransferred; }
    }

    /// <summary>
    /// The most current percentage of the file that has been transferred.
    /// </summary>
    public int PercentDone {
      get { return _PercentDone; }
    }

    /// <summary>
    /// The data being transferred.
    /// </summary>
    public byte[] TextB {
      get { return _TextB; }
    }
    /// <summary>
    /// The data being transferred.
    /// </summary>
    public string Text {
      // Decoded anew on every access; a null TextB is passed straight to the decoder.
      get { return CloudStorage2.TextDecoder.y(TextB, Charset);}
    }


    public GoogleStorageTransferEventArgs() : base() { }
  }
}
