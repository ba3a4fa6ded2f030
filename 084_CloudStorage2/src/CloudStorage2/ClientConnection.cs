/*
 * Represents one accepted socket for SecureServer and relays its socket and TLS events to that
 * server, each tagged with this object's ConnectionId. The server creates it in CreateConnection,
 * shares its sync root with it, and later calls OnSetBlockingFlag, whose value
 * IsCertChainAvailable reports back. One read can be dropped after OnConfigChanged arms a skip,
 * and cloning throws.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
namespace CloudStorage2{
internal sealed class ClientConnection : SecureSocketClient, ICloneable, IFolderEvents {
  private SecureServer server= null;
  /// <summary>
  /// Non-zero arms the one-read filter in FireReadEvent; only whether it is above zero is tested,
  /// so the 16 set in OnConfigChanged acts as a flag.
  /// </summary>
  private int skipCount= 0;
  protected internal bool IsSuspended=  false;
  protected internal string ConnectionId=  null;
  private byte[] buffer= CryptoBase.EmptyBytes;

	internal ClientConnection( SecureServer owner,  System.Net.Sockets.Socket socket,  object syncRoot,  string connectionId) : base(null, socket, syncRoot){
		server= owner;
		ConnectionId= connectionId;
	}

	public void SetLabel( string filter){
		if(connection.GetHandler()!=null)
			connection.GetHandler().SetCipherFilter( filter);
	}

	/// <summary>
	/// Returns the cipher filter of the underlying handler, read through an SslEngine cast, or "*"
	/// when no handler exists yet; SecureServer uses it to answer an SSLEnabledCipherSuites query
	/// that names this connection.
	/// </summary>
	public string UpdateDeadline(){
		if(connection.GetHandler()!=null)
			return ((SslEngine)connection.GetHandler()).GetCipherFilter();
		 else
			return "*";
	}

	public override void OnSetBlockingFlag( bool value){
		IsSuspended= value;
	}

	public override bool IsCertChainAvailable(){
		return IsSuspended;
	}

	public void SendMessage( StreamAdapter stream){
		SendStream( stream);
	}

	public override void OnConfigChanged(){
		skipCount= GetConnectionModeFlag()? 16: 0;
	}

	public override void FireConnectedEvent( int code,  string description){
		server.HandleClosed( ConnectionId, code, description);
	}

	public override void OnReadyEvent(){
		server.HandleTimeout( ConnectionId);
	}

	/// <summary>
	/// Example: with skipCount 16, a read that starts 20, 0, 0, 12 is not passed to the server, and
	/// the next read is forwarded unless OnConfigChanged arms the skip again.
	/// </summary>
	public override void FireReadEvent( byte[] data,  bool isLast){
		// Checks the first four bytes, when at least four are present, while a skip is
		// pending. After any read the skip is cleared either way.
		if(skipCount>0 && data.Length>=4 && data[0]==20 && data[1]==0 && data[2]==0 && data[3]==12)
			skipCount= 0;
		 else{
			skipCount= 0;
			server.HandleData( ConnectionId, data, isLast);
		}
	}

	public override void FireDisconnectEvent( int code,  string description){
		server.HandleDisconnected( ConnectionId, code, description);
	}

	public override void FireError( int code,  string description){
		server.HandleError( ConnectionId, code, description);
	}

	public override void FireSSLServerAuthentication( byte[] certEncoded,  string certSubject,  string certIssuer,  string status,  bool[] accept){
		server.NotifyServerAuthentication( ConnectionId, certEncoded, certSubject, certIssuer, status, accept);
	}

	public override void FireSSLStatus( string message){
		server.NotifySslStatus( ConnectionId, message);
	}

	/// <summary>
	/// The id argument is not used; the request is reported under this connection's own
	/// ConnectionId, and the same accept array is passed on so a handler can set accept[0].
	/// </summary>
	public void OnClientCertificateRequest( string id,  byte[] certEncoded,  string certSubject,  string certIssuer,  string status,  bool[] accept){
		server.NotifyServerAuthentication( ConnectionId, certEncoded, certSubject, certIssuer, status, accept);
	}

	public void OnSignRequest( string id,  string message){
		server.NotifySslStatus( ConnectionId, message);
	}

	public void OnCertificateSelect( string id,  string issuers,  string hosts,  int[] types,  string[] stores,  string[] subjects,  string[] passwords){
		server.NotifyNegotiation( ConnectionId, issuers, hosts, types, stores, subjects, passwords);
	}

	public object Clone(){
		throw new CryptoException( 702, "Clone is not supported by Connection.");
	}
}
}
