namespace nsoftware.async.CloudStorage {
  using System;
  ///<summary>This event is fired when the server presents its certificate during the secure connection.</summary>
 public class DropboxSSLServerAuthenticationEventArgs : EventArgs{
 
    /// <summary>
    /// Charset is never set here; Text-style properties pass it to TextEncoding.Decode on every
    /// read, so it must be set before handlers read CertEncoded.
    /// </summary>
    internal String Charset = null;
    ///<summary>The server certificate presented by the server.</summary>
    public byte[] CertEncodedB { get {return _CertEncodedB;} }
    /// <summary>
    /// The public getter returns this same array, so a handler that changes its contents changes
    /// what CertEncoded decodes.
    /// </summary>
    internal byte[] _CertEncodedB = null;

    ///<summary>The server certificate presented by the server, as a string decoded from the certificate bytes using the configured charset.</summary>
    public string CertEncoded { get {return global::CloudStorage2.TextEncoding.Decode(CertEncodedB, Charset);} }
    
    ///<summary>The subject of the server certificate.</summary>
    public string CertSubject { get {return _CertSubject;} }
    internal string _CertSubject = null;

    ///<summary>The issuer of the server certificate.</summary>
    public string CertIssuer { get {return _CertIssuer;} }
    internal string _CertIssuer = null;

    ///<summary>Describes the status of the server certificate.</summary>
    public string Status { get {return _Status;} }
    /// <summary>
    /// Status, subject and issuer stay null unless filled in before the event is raised.
    /// </summary>
    internal string _Status = null;

    ///<summary>This parameter governs whether the certificate will be accepted.</summary>
    /**
     *
     *If set to true, authentication will finish. If set to false, an error will be generated.<br>
     */
    public bool Accept { get{ return _Accept;} set{_Accept = value;} }
    /// <summary>
    /// Defaults to false, so the certificate is rejected and an error raised unless a handler sets
    /// Accept to true.
    /// </summary>
    internal bool _Accept = false;

    
    #region Constructor(s)
    public DropboxSSLServerAuthenticationEventArgs () :
    base() {}
    #endregion
}

}
