/*
 * Event argument classes that carry listing, transfer, header and TLS certificate details to
 * handlers. The raiser fills internal fields and handlers read them through properties. Only
 * FragmentComplete's Interrupt and SSLServerAuthentication's Accept have setters, so they are the
 * only channel for a handler to send a decision back to the raiser after the event returns.
 * Byte-array payloads are turned into strings on each read by TextDecoder using the instance's
 * Charset.
 */
namespace nsoftware.CloudStorage {
using CloudStorage2;

public class LinodeBucketListEventArgs : System.EventArgs {
  /// <summary>
  /// Charset is read only by the text-decoding properties of classes with byte payloads. In this
  /// class it has no reader.
  /// </summary>
  internal string Charset = null;
  internal string _BucketName = null;

  /// <summary>
  /// Dates are kept as strings exactly as supplied, not parsed into DateTime.
  /// </summary>
  internal string _CreationDate = null;

  internal string _OwnerId = null;

  internal string _OwnerName = null;

  public string BucketName {
    get {
      return _BucketName;
    }
  }

  public string CreationDate {
    get {
      return _CreationDate;
    }
  }

  public string OwnerId {
    get {
      return _OwnerId;
    }
  }

  public string OwnerName {
    get {
      return _OwnerName;
    }
  }

}

public class LinodeEndTransferEventArgs : System.EventArgs {
  internal string Charset = null;

  /// <summary>
  /// Direction is a plain int with no range check. A handler sees 0 unless the raiser assigns it.
  /// </summary>
  internal int _Direction = 0;

  public int Direction {
    get {
      return _Direction;
    }
  }

}

public class LinodeFragmentCompleteEventArgs : System.EventArgs {
  internal string Charset = null;
  internal int _FragmentNumber = 0;

  internal int _FragmentCount = 0;

  /// <summary>
  /// Starts false, so an event whose handler does nothing reports no interruption.
  /// </summary>
  internal bool _Interrupt = false;

  public int FragmentNumber {
    get {
      return _FragmentNumber;
    }
  }

  public int FragmentCount {
    get {
      return _FragmentCount;
    }
  }

  /// <summary>
  /// Settable so a handler can set it to true, which the raiser may read back after the handler
  /// returns.
  /// </summary>
  public bool Interrupt {
    get {
      return _Interrupt;
    }

    set {
      _Interrupt = value;
     }
  }

}

public class LinodeHeaderEventArgs : System.EventArgs {
  internal string Charset = null;

  /// <summary>
  /// One header name and value pair per instance, so a response with several headers needs one
  /// event each.
  /// </summary>
  internal string _Field = null;

  internal string _Value = null;

  public string Field {
    get {
      return _Field;
    }
  }

  public string Value {
    get {
      return _Value;
    }
  }

}

public class LinodeObjectListEventArgs : System.EventArgs {
  internal string Charset = null;
  internal string _BucketName = null;

  internal string _ObjectName = null;

  internal string _LastModified = null;

  /// <summary>
  /// Size is a long so object sizes above int.MaxValue are not truncated. It stays 0 if the raiser
  /// never sets it.
  /// </summary>
  internal long _Size = 0;

  internal string _ETag = null;

  internal string _OwnerId = null;

  internal string _OwnerName = null;

  internal string _UploadId = null;

  internal string _VersionId = null;

  /// <summary>
  /// LatestVersion and Deleted default to false when no version data is filled in.
  /// </summary>
  internal bool _LatestVersion = false;

  internal bool _Deleted = false;

  public string BucketName {
    get {
      return _BucketName;
    }
  }

  public string ObjectName {
    get {
      return _ObjectName;
    }
  }

  public string LastModified {
    get {
      return _LastModified;
    }
  }

  public long Size {
    get {
      return _Size;
    }
  }

  public string ETag {
    get {
      return _ETag;
    }
  }

  public string OwnerId {
    get {
      return _OwnerId;
    }
  }

  public string OwnerName {
    get {
      return _OwnerName;
    }
  }

  public string UploadId {
    get {
      return _UploadId;
    }
  }

  public string VersionId {
    get {
      return _VersionId;
    }
  }

  public bool LatestVersion {
    get {
      return _LatestVersion;
    }
  }

  public bool Deleted {
    get {
      return _Deleted;
    }
  }

}

public class LinodePartListEventArgs : System.EventArgs {
  internal string Charset = null;
  /// <summary>
  /// PartNumber defaults to 0 when unset.
  /// </summary>
  internal int _PartNumber = 0;

  internal string _ObjectName = null;

  internal string _LastModified = null;

  internal long _Size = 0;

  internal string _ETag = null;

  internal string _OwnerId = null;

  internal string _OwnerName = null;

  public int PartNumber {
    get {
      return _PartNumber;
    }
  }

  public string ObjectName {
    get {
      return _ObjectName;
    }
  }

  public string LastModified {
    get {
      return _LastModified;
    }
  }

  public long Size {
    get {
      return _Size;
    }
  }

  public string ETag {
    get {
      return _ETag;
    }
  }

  public string OwnerId {
    get {
      return _OwnerId;
    }
  }

  public string OwnerName {
    get {
      return _OwnerName;
    }
  }

}

public class LinodePrefixListEventArgs : System.EventArgs {
  internal string Charset = null;
  internal string _BucketName = null;

  /// <summary>
  /// Prefix is stored as supplied, with no trimming or delimiter handling here.
  /// </summary>
  internal string _Prefix = null;

  public string BucketName {
    get {
      return _BucketName;
    }
  }

  public string Prefix {
    get {
      return _Prefix;
    }
  }

}

public class LinodeProgressEventArgs : System.EventArgs {
  internal string Charset = null;

  internal int _Direction = 0;

  internal long _BytesTransferred = 0;

  internal long _TotalBytes = 0;

  /// <summary>
  /// PercentDone is stored separately rather than computed from BytesTransferred and TotalBytes.
  /// For example, 50 of 200 bytes would read as 25 only if the raiser sets it so.
  /// </summary>
  internal int _PercentDone = 0;

  public int Direction {
    get {
      return _Direction;
    }
  }

  public long BytesTransferred {
    get {
      return _BytesTransferred;
    }
  }

  public long TotalBytes {
    get {
      return _TotalBytes;
    }
  }

  public int PercentDone {
    get {
      return _PercentDone;
    }
  }

}

public class LinodeSSLServerAuthenticationEventArgs : System.EventArgs {
  internal string Charset = null;
  internal byte[] _CertEncodedB = null;

  internal string _CertSubject = null;

  internal string _CertIssuer = null;

  internal string _Status = null;

  /// <summary>
  /// Starts false, so a handler must set Accept to true to signal acceptance of the certificate.
  /// </summary>
  internal bool _Accept = false;

  /// <summary>
  /// Returns the stored array itself, so changes a handler makes to it affect this instance.
  /// </summary>
  public byte[] CertEncodedB {
    get {
      return _CertEncodedB;
    }
  }

  /// <summary>
  /// Decodes CertEncodedB with Charset on every read, producing a new string each time.
  /// </summary>
  public string CertEncoded {
    get {
      return TextDecoder.DecodeText(CertEncodedB, Charset);
    }
  }

  public string CertSubject {
    get {
      return _CertSubject;
    }
  }

  public string CertIssuer {
    get {
      return _CertIssuer;
    }
  }

  public string Status {
    get {
      return _Status;
    }
  }

  public bool Accept {
    get {
      return _Accept;
    }

    set {
      _Accept = value;
     }
  }

}

public class LinodeStartTransferEventArgs : System.EventArgs {
  internal string Charset = null;

  internal int _Direction = 0;

  public int Direction {
    get {
      return _Direction;
    }
  }

}

public class LinodeTransferEventArgs : System.EventArgs {
  internal string Charset = null;
  internal int _Direction = 0;

  internal long _BytesTransferred = 0;

  internal int _PercentDone = 0;

  /// <summary>
  /// Raw bytes of the transferred chunk. Text below is a view of these bytes, not a separate copy.
  /// </summary>
  internal byte[] _TextB = null;

  public int Direction {
    get {
      return _Direction;
    }
  }

  public long BytesTransferred {
    get {
      return _BytesTransferred;
    }
  }

  public int PercentDone {
    get {
      return _PercentDone;
    }
  }

  public byte[] TextB {
    get {
      return _TextB;
    }
  }

  /// <summary>
  /// Decodes TextB with Charset on every read. Handlers that need the text more than once can cache
  /// the result.
  /// </summary>
  public string Text {
    get {
      return TextDecoder.DecodeText(TextB, Charset);
    }
  }

}

}
