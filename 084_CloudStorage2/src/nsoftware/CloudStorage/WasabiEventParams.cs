using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {
    /// <summary>The information about a bucket.</summary> 
    public class WasabiBucketListEventArgs : EventArgs {
                

        /// <summary>Buckets, directories, or containers are returned as associative arrays (objects).
        ///  The name of the bucket, container, or directory.  <i>Required</i> by all cloud providers. <newpara></newpara> 
        /// </summary>
        /// <remarks>
        /// Buckets, directories, or containers are returned as associative arrays (objects).
        ///  The name of the bucket, container, or directory.  <i>Required</i> by all cloud providers. <newpara></newpara> 
        ///   In Amazon S3 there is no structure represented in bucket names, so it is common
        ///  to see some delimiter and structure by convention. Dot notation in bucket names
        ///  is allowed but discouraged. 
        /// </remarks>
        public string BucketName { get{return _BucketName;} }
        /// <summary>
        /// Internal fields are set by the Fire methods before the handler runs. Handlers can only
        /// read them through the properties.
        /// </summary>
        internal  string _BucketName;
                 

        /// <summary>The creation date of the bucket.</summary> 
        public string CreationDate { get{return _CreationDate;} }
        internal  string _CreationDate;
                 

        /// <summary>The owner ID of the account that owns the bucket.</summary> 
        public string OwnerId { get{return _OwnerId;} }
        internal  string _OwnerId;
                 

        /// <summary>The name that corresponds to the owner ID.</summary> 
        public string OwnerName { get{return _OwnerName;} }
        internal  string _OwnerName;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        /// <summary>
        /// The Fire methods set this from the provider before the handler runs. ReportEventError
        /// does not set it, so it is null there.
        /// </summary>
        private string _Charset;

        /// <summary>
        /// The internal constructor means only this assembly creates these arguments.
        /// </summary>
        internal WasabiBucketListEventArgs() : base() {}
    }
    
    /// <summary>This event fires when a document finishes transferring.</summary> 
    public class WasabiEndTransferEventArgs : EventArgs {
                

        /// <summary>Indicates the direction of the transfer.</summary> 
        public int Direction { get{return _Direction;} }
        internal  int _Direction;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiEndTransferEventArgs() : base() {}
    }
    
    /// <summary>Information about errors during data delivery.</summary> 
    public class WasabiErrorEventArgs : EventArgs {
                

        /// <summary>Error code returned (either by the service or the component).</summary> 
        public int ErrorCode { get{return _ErrorCode;} }
        internal  int _ErrorCode;
                

        /// <summary>Describes the error code reported.</summary> 
        public string Description { get{return _Description;} }
        internal  string _Description;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        /// <summary>
        /// Built both by FireError and by ReportEventError, which wraps failures from other
        /// handlers with error code -1.
        /// </summary>
        internal WasabiErrorEventArgs() : base() {}
    }
    
    /// <summary>Fires after each part in an automatic multipart upload is complete.</summary> 
    public class WasabiFragmentCompleteEventArgs : EventArgs {
                

        /// <summary>The number of the part that completed.</summary> 
        public int FragmentNumber { get{return _FragmentNumber;} }
        internal  int _FragmentNumber;
                

        /// <summary>The number of parts in the upload.</summary> 
        public int FragmentCount { get{return _FragmentCount;} }
        internal  int _FragmentCount;
                 

        /// <summary>Set this parameter to true if you would like to interrupt the current transfer. The transfer will complete, and the rest of the parts will be aborted.</summary> 
        public bool Interrupt { get{return _Interrupt;} set{_Interrupt = value;} }
        /// <summary>
        /// Writable by the handler. FireFragmentComplete copies it back to the provider after the
        /// call.
        /// </summary>
        internal  bool _Interrupt;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiFragmentCompleteEventArgs() : base() {}
    }
    
    /// <summary>A single HTTP header as returned by the server.</summary> 
    public class WasabiHeaderEventArgs : EventArgs {
                

        /// <summary>The name of the header.</summary> 
        public string Field { get{return _Field;} }
        internal  string _Field;
                

        /// <summary>The value sent by the server for this header.</summary> 
        public string Value { get{return _Value;} }
        internal  string _Value;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiHeaderEventArgs() : base() {}
    }
    
    /// <summary>Log events fire for every request and response.</summary> 
    public class WasabiLogEventArgs : EventArgs {
                

        /// <summary>This number indicates the severity of the log entry.</summary> 
        public int LogLevel { get{return _LogLevel;} }
        internal  int _LogLevel;
                

        /// <summary>This string represents the log message.</summary> 
        public string Message { get{return _Message;} }
        internal  string _Message;
                

        /// <summary>While the entry may describe an event that is generated by the component, it is also possible that the entry contains actual data sent to/from the server. In that case, the log Type is either "request" or "response". In other cases, the log Type will be "info".</summary> 
        public string LogType { get{return _LogType;} }
        internal  string _LogType;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiLogEventArgs() : base() {}
    }
    
    /// <summary>The information about an object metadata item.</summary> 
    public class WasabiMetadataListEventArgs : EventArgs {
                

        /// <summary>The name of the metadata item.</summary> 
        public string Name { get{return _Name;} }
        internal  string _Name;
                

        /// <summary>The value of the metadata item.</summary> 
        public string Value { get{return _Value;} }
        internal  string _Value;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiMetadataListEventArgs() : base() {}
    }
    
    /// <summary>The information about an object.</summary> 
    public class WasabiObjectListEventArgs : EventArgs {
                

        /// <summary>Name of the container the object is stored in. <i>Mandatory</i> by all cloud providers.</summary> 
        public string BucketName { get{return _BucketName;} }
        internal  string _BucketName;
                

        /// <summary>The object's name. This is a unique key to identify the object, <i>mandatory</i> by all cloud providers.</summary> 
        public string ObjectName { get{return _ObjectName;} }
        internal  string _ObjectName;
                

        /// <summary>The date and time the object was last modified.</summary> 
        public string LastModified { get{return _LastModified;} }
        internal  string _LastModified;
                

        /// <summary>The size of the object.</summary> 
        public long Size { get{return _Size;} }
        internal  long _Size;
                

        /// <summary>The MD5 hash of the object. May not be supported by all providers.</summary> 
        public string ETag { get{return _ETag;} }
        internal  string _ETag;
                

        /// <summary>The S3 owner id.</summary> 
        public string OwnerId { get{return _OwnerId;} }
        internal  string _OwnerId;
                

        /// <summary>The S3 owner name.</summary> 
        public string OwnerName { get{return _OwnerName;} }
        internal  string _OwnerName;
                

        /// <summary>ID of the upload.</summary> 
        public string UploadId { get{return _UploadId;} }
        internal  string _UploadId;
                

        /// <summary>ID of the object version.</summary> 
        public string VersionId { get{return _VersionId;} }
        internal  string _VersionId;
                

        /// <summary>Whether this is the latest version of the object.</summary> 
        public bool LatestVersion { get{return _LatestVersion;} }
        internal  bool _LatestVersion;
                

        /// <summary>Whether this object has been deleted.</summary> 
        public bool Deleted { get{return _Deleted;} }
        internal  bool _Deleted;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiObjectListEventArgs() : base() {}
    }
    
    /// <summary>The information about a part.</summary> 
    public class WasabiPartListEventArgs : EventArgs {
                

        /// <summary>ID of the part.</summary> 
        public int PartNumber { get{return _PartNumber;} }
        internal  int _PartNumber;
                

        /// <summary>The object's name..</summary> 
        public string ObjectName { get{return _ObjectName;} }
        internal  string _ObjectName;
                

        /// <summary>The date and time the part was last modified.</summary> 
        public string LastModified { get{return _LastModified;} }
        internal  string _LastModified;
                

        /// <summary>The size of the part.</summary> 
        public long Size { get{return _Size;} }
        internal  long _Size;
                

        /// <summary>The MD5 hash of the part.</summary> 
        public string ETag { get{return _ETag;} }
        internal  string _ETag;
                

        /// <summary>The S3 owner id.</summary> 
        public string OwnerId { get{return _OwnerId;} }
        internal  string _OwnerId;
                

        /// <summary>The S3 owner name.</summary> 
        public string OwnerName { get{return _OwnerName;} }
        internal  string _OwnerName;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiPartListEventArgs() : base() {}
    }
    
    /// <summary>The information about a prefix.</summary> 
    public class WasabiPrefixListEventArgs : EventArgs {
                

        /// <summary>Name of the container the object is stored in. <i>Mandatory</i> by all cloud providers.</summary> 
        public string BucketName { get{return _BucketName;} }
        internal  string _BucketName;
                

        /// <summary>The prefix.</summary> 
        public string Prefix { get{return _Prefix;} }
        internal  string _Prefix;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiPrefixListEventArgs() : base() {}
    }
    
    /// <summary>Fires during an upload or download to indicate transfer progress.</summary> 
    public class WasabiProgressEventArgs : EventArgs {
                

        /// <summary>Indicates the direction of the transfer.</summary> 
        public int Direction { get{return _Direction;} }
        internal  int _Direction;
                

        /// <summary>The number of bytes that have been transferred so far.</summary> 
        public long BytesTransferred { get{return _BytesTransferred;} }
        internal  long _BytesTransferred;
                

        /// <summary>The total size of the file or data. May be unavailable in some scenarios.</summary> 
        public long TotalBytes { get{return _TotalBytes;} }
        internal  long _TotalBytes;
                

        /// <summary>The percentage of the transfer that has completed. May be unavailable in some scenarios.</summary> 
        public int PercentDone { get{return _PercentDone;} }
        internal  int _PercentDone;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiProgressEventArgs() : base() {}
    }
    
    /// <summary>Fired after the server presents its certificate to the client.</summary> 
    public class WasabiSSLServerAuthenticationEventArgs : EventArgs {
                

        /// <summary>The complete certificate in binary format.</summary> 
        public byte[] CertEncoded { get{return _CertEncodedB;} }
        /// <summary>
        /// This is the provider's own array. It is not copied before being exposed.
        /// </summary>
        internal  byte[] _CertEncodedB;
                

        /// <summary>The subject of the certificate, for example "cn=www.sample.com, o=Sample Organization, c=US".</summary> 
        public string CertSubject { get{return _CertSubject;} }
        internal  string _CertSubject;
                

        /// <summary>The issuer of the certificate.</summary> 
        public string CertIssuer { get{return _CertIssuer;} }
        internal  string _CertIssuer;
                

        /// <summary>The status of the certificate.</summary> 
        public string Status { get{return _Status;} }
        internal  string _Status;
                 

        /// <summary>This parameter instructs the component to accept or reject the certificate presented by the server. If any value other than 0 is returned in this parameter, the component will accept the certificate and continue. If 0 is returned, the component will terminate the connection with an error.</summary> 
        public bool Accept { get{return _Accept;} set{_Accept = value;} }
        /// <summary>
        /// Writable by the handler. FireSSLServerAuthentication returns it to the provider through
        /// the accept array.
        /// </summary>
        internal  bool _Accept;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiSSLServerAuthenticationEventArgs() : base() {}
    }
    
    /// <summary>Fired when secure connection progress messages are available.</summary> 
    public class WasabiSSLStatusEventArgs : EventArgs {
                

        /// <summary>The status message.</summary> 
        public string Message { get{return _Message;} }
        internal  string _Message;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiSSLStatusEventArgs() : base() {}
    }
    
    /// <summary>This event fires when a document starts transferring (after the headers).</summary> 
    public class WasabiStartTransferEventArgs : EventArgs {
                

        /// <summary>Indicates the direction of the transfer.</summary> 
        public int Direction { get{return _Direction;} }
        internal  int _Direction;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiStartTransferEventArgs() : base() {}
    }
    
    /// <summary>Fired while a document transfers (delivers document).</summary> 
    public class WasabiTransferEventArgs : EventArgs {
                

        /// <summary>Indicates the direction of the transfer.</summary> 
        public int Direction { get{return _Direction;} }
        internal  int _Direction;
                

        /// <summary>The number of bytes transferred so far in the transfer.</summary> 
        public long BytesTransferred { get{return _BytesTransferred;} }
        internal  long _BytesTransferred;
                

        /// <summary>Percent of the file or data transfer that has been completed.</summary> 
        public int PercentDone { get{return _PercentDone;} }
        internal  int _PercentDone;
                

        /// <summary>The actual data transferred. If this parameter is processed, it should be set to zero length to prevent it from being stored by the component (to save space).</summary> 
        public byte[] Text { get{return _TextB;} }
        /// <summary>
        /// This is the provider's buffer. It is not copied before being exposed.
        /// </summary>
        internal  byte[] _TextB;
        
        /// <summary>The character set used by the string-type event parameters (e.g. message, log).</summary>
        public string Charset { get{ return _Charset; } set{ _Charset = value; } }
        private string _Charset;

        internal WasabiTransferEventArgs() : base() {}
    }
    
}
