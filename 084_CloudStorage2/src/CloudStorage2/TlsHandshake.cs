/*
 * Runs the TLS 1.3 handshake for a QUIC connection through an SslEngine and turns its secrets into
 * PacketProtection objects for the initial, handshake and application levels. Initial keys come
 * from the connection ID and currentSalt. Handshake and application keys are built from engine
 * secrets, and RotateKeys with StartKeyUpdate and EndKeyUpdate handle application key phases.
 * Engine output produced during StartHandshake is buffered and returned, and later output goes
 * straight to SendCrypto. The class also applies a local certificate rule before forwarding engine
 * callbacks, and computes retry integrity tags.
 */
namespace CloudStorage2
{

	internal sealed partial class TlsHandshake : IBufferStream, ISslEventSink, IFolderEvents
   {
	   public static byte[] SpareKeyA = new byte[16];
	   public static byte[] SpareNonceA = new byte[12];
	   public static byte[] SpareKeyB = new byte[16];
	   public static byte[] SpareNonceB = new byte[12];
	   public static byte[] SpareSalt = new byte[20];
	   private static byte[] LegacyInitialSalt = new byte[20];
	   public static byte[] RetryKeyBytes = new byte[16];

	   public static byte[] RetryNonceBytes = new byte[12];
	   /// <summary>
	   /// currentSalt, retryKey and retryNonce take these arrays by reference, so changing their
	   /// contents affects every instance.
	   /// </summary>
	   public static byte[] InitialSalt = new byte[20];

	   private bool clientMode;
	   private byte[] storedData;
	   private byte[] storedPeerData;
	   private string serverName;
	   private TransportParameters transportParams;
	   private SslEngine sslEngine;
	   private BitWriter handshakeOutput;
	   private BitWriter handshakeInput;
	   /// <summary>
	   /// 0 before StartHandshake, 1 while the engine starts and 2 afterwards. SendWithTag uses it
	   /// to choose between buffering and sending.
	   /// </summary>
	   private int  handshakeState;
	   private PacketProtection zeroRttKeys;
	   private PacketProtection initialClientKeys;
	   private PacketProtection initialServerKeys;
	   private PacketProtection handshakeClientKeys;
	   private PacketProtection handshakeServerKeys;
	   private PacketProtection applicationClientKeys;
	   private PacketProtection applicationServerKeys;
      /// <summary>
      /// Salt for initial secret extraction; it starts as InitialSalt and ResetState restores it.
      /// </summary>
      private byte[] currentSalt;
	   private byte[] retryKey;
      private byte[] retryNonce;
      /// <summary>
      /// Connection ID the current initial keys came from. DeriveInitialKeys does nothing when
      /// asked again for the same bytes.
      /// </summary>
      private byte[] initialConnectionId;
	   private bool isUpdatingKeys;
	   private int  keyPhase;
	   private long keyUpdateTime;
	   /// <summary>
	   /// Server keys that were in use before the last RotateKeys, kept until EndKeyUpdate.
	   /// </summary>
	   private PacketProtection previousKeys;
	   /// <summary>
	   /// -1 while no key update is in progress.
	   /// </summary>
	   private long keyUpdatePacketNumber;
	   private bool acceptAnyCertificate;
		private Certificate4 trustedCertificate;
		private Certificate4 serverCertificate;
		private Certificate4 clientCertificate;
		private QuicConnection quicConnection;


      /// <summary>
      /// sslEngine stays null until StartHandshake, so the methods that read engine secrets or
      /// extensions need it to have run first.
      /// </summary>
      public TlsHandshake(QuicConnection connection)
      {
         this.clientMode = true;
         this.storedData = CryptoBase.EmptyBytes;
         this.storedPeerData = CryptoBase.EmptyBytes;
         this.serverName = "";
         this.transportParams = null;
         this.sslEngine = null;
         this.handshakeOutput = new BitWriter();
         this.handshakeInput = new BitWriter();
         handshakeState = 0;
         this.zeroRttKeys = null;
         this.initialClientKeys = null;
         this.initialServerKeys = null;
         this.handshakeClientKeys = null;
         this.handshakeServerKeys = null;
         this.applicationClientKeys = null;
         this.applicationServerKeys = null;
         this.currentSalt = InitialSalt;
         this.retryKey = RetryKeyBytes;
         this.retryNonce = RetryNonceBytes;
         this.initialConnectionId = CryptoBase.EmptyBytes;
         this.quicConnection = null;
         this.isUpdatingKeys = false;
         this.keyPhase = 0;
         this.keyUpdateTime = 0;
         this.previousKeys = null;
         this.keyUpdatePacketNumber = -1;
         this.acceptAnyCertificate = false;
         this.trustedCertificate = null;
         this.serverCertificate = null;
         this.clientCertificate = null;

         quicConnection = connection;
      }

      public PacketProtection GetZeroRttKeys()
      {
         return zeroRttKeys;
      }

      /// <summary>
      /// Returns the same reference as GetZeroRttKeys.
      /// </summary>
      public PacketProtection GetZeroRttKeysRef()
      {
         return zeroRttKeys;
      }

      public PacketProtection GetInitialClientKeysRef()
      {
         return initialClientKeys;
      }

      public PacketProtection GetInitialServerKeys()
      {
         return initialServerKeys;
      }

      public PacketProtection GetHandshakeClientKeys()
      {
         return handshakeClientKeys;
      }

      public PacketProtection GetHandshakeServerKeys()
      {
         return handshakeServerKeys;
      }

      public PacketProtection GetApplicationClientKeys()
      {
         return applicationClientKeys;
      }

      public PacketProtection GetApplicationServerKeys()
      {
         return applicationServerKeys;
      }

      public void SetServerName(string name)
      {
         serverName = name;
      }

      public int GetKeyPhase()
      {
         return keyPhase;
      }

      public bool GetIsUpdatingKeys()
      {
         return isUpdatingKeys;
      }

      public long GetKeyUpdatePacketNumber()
      {
         return keyUpdatePacketNumber;
      }

      public PacketProtection GetPreviousKeys()
      {
         return previousKeys;
      }

      public long GetKeyUpdateTime()
      {
         return keyUpdateTime;
      }

      public System.Collections.Hashtable GetTlsExtensions()
      {
         return sslEngine.GetSslInfoTable();
      }

      /// <summary>
      /// The engine's session ticket slot carries encoded transport parameters; StartHandshake
      /// stores the local ones there. Returns null when the engine has none.
      /// </summary>
      public TransportParameters GetPeerTransportParameters()
      {
         byte[] encoded = sslEngine.GetSessionTicket();
         if (encoded == null)
            return null;

         TransportParameters parameters = new TransportParameters();
         parameters.Decode(encoded);
         return parameters;
      }

      /// <summary>
      /// Levels 0, 1 and 2 select initial, handshake and application keys. When GetCharsetName is
      /// true, sending uses client keys and receiving uses server keys, and the reverse otherwise.
      /// Any other level, or keys not yet derived, leaves keys null and the final assignment
      /// throws.
      /// </summary>
      public void SetPacketNumberForLevel(int level, bool sending, long packetNumber)
      {
         PacketProtection keys = null;

         switch (level)
         {
            case 0:
               if (sending)
               {
                  keys = quicConnection.GetCharsetName() ? GetInitialClientKeysRef() : GetInitialServerKeys();
               }
               else
               {
                  keys = quicConnection.GetCharsetName() ? GetInitialServerKeys() : GetInitialClientKeysRef();
               }
               break;
            case 1:
               if (sending)
               {
                  keys = quicConnection.GetCharsetName() ? GetHandshakeClientKeys() : GetHandshakeServerKeys();
               }
               else
               {
                  keys = quicConnection.GetCharsetName() ? GetHandshakeServerKeys() : GetHandshakeClientKeys();
               }
               break;
            case 2:
               if (sending)
               {
                  keys = quicConnection.GetCharsetName() ? GetApplicationClientKeys() : GetApplicationServerKeys();
               }
               else
               {
                  keys = quicConnection.GetCharsetName() ? GetApplicationServerKeys() : GetApplicationClientKeys();
               }
               break;
         }
         keys.PacketNumber = packetNumber;
      }

      public void SetPacketNumber(int level, bool sending, long packetNumber) { SetPacketNumberForLevel(level, sending, packetNumber); }
      public PacketProtection HandshakeClientKeys() { return GetHandshakeClientKeys(); }
      public PacketProtection HandshakeServerKeys() { return GetHandshakeServerKeys(); }

      public bool HasHandshakeSecrets()
      {
		  return sslEngine.GetClientHandshakeSecret() != null && sslEngine.GetServerHandshakeSecret() != null;
      }

      public bool HasApplicationSecrets()
      {
		  return sslEngine.GetClientTrafficSecret() != null && sslEngine.GetServerTrafficSecret() != null;
      }

		public void DeriveInitialKeys(byte[] connectionId)
		{
			// Repeated calls with the same ID keep all existing keys, including handshake and
			// application keys.
			if (BitWriter.SameBytes(connectionId, initialConnectionId))
						return;
			try
			{
				// Extracts the initial secret from currentSalt and the connection ID with hash id
				// 3, then expands it into 32-byte client and server secrets.
				byte[] initialSecret = CipherSuite.ComputeHmac( 3, currentSalt, connectionId );
				byte[] clientSecret = PacketProtection.DeriveSecret( 3, initialSecret, "client in", 32 );
				byte[] serverSecret = PacketProtection.DeriveSecret( 3, initialSecret, "server in", 32 );

				initialClientKeys = PacketProtection.CreateProtection( clientSecret, null );
				initialServerKeys = PacketProtection.CreateProtection( serverSecret, null );
				// Recorded only after both key sets exist. Exceptions are caught and dropped, so a
				// failure keeps the old keys and ID, and a later call retries.
				initialConnectionId = connectionId;

				// New initial keys discard all later-level keys.
				handshakeClientKeys = null;
				handshakeServerKeys = null;
				applicationClientKeys = null;
				applicationServerKeys = null;
			}
			catch (System.Exception)
			{
			}
		}

      public void DeriveHandshakeKeys()
      {
		  // Derived only once, later calls keep the first keys. HasHandshakeSecrets reports
		  // whether both engine secrets are present.
		  if (handshakeClientKeys == null)
		  {
			 handshakeClientKeys = PacketProtection.CreateProtection(sslEngine.GetClientHandshakeSecret(), sslEngine.GetCurrentCipherInfo());
			 handshakeServerKeys = PacketProtection.CreateProtection(sslEngine.GetServerHandshakeSecret(), sslEngine.GetCurrentCipherInfo());
		  }
      }

      public void DeriveApplicationKeys()
      {
		  if (applicationClientKeys == null)
		  {
			 applicationClientKeys = PacketProtection.CreateProtection(sslEngine.GetClientTrafficSecret(), sslEngine.GetCurrentCipherInfo());
			 applicationServerKeys = PacketProtection.CreateProtection(sslEngine.GetServerTrafficSecret(), sslEngine.GetCurrentCipherInfo());
		  }
      }

		public void ProcessHandshakeMessage(byte[] message)
		{
			try
			{
				sslEngine.ProcessIncomingHandshake(message);
			}
			catch (System.Exception e)
			{
				// Any engine failure surfaces as a CryptoException built from the original
				// exception.
				throw new CryptoException(e);
			}
		}

      
      public byte[] StartHandshake(TransportParameters transportParameters)
      {
         try
         {
            // State 1 makes SendWithTag buffer the engine's first flight in handshakeOutput
            // instead of sending it.
            handshakeState = 1;
            sslEngine = new SslEngine(clientMode, 0);

            this.sslEngine.SetServerNameOverride(quicConnection.RemoteHostName()); 
            this.sslEngine.SetEventSinks(this); 
            this.sslEngine.SetSendCertRequest(true); 
            this.sslEngine.SetProtocolFlags(12288); 
            this.sslEngine.SetCipherFilter("TLS_AES_128_GCM_SHA256;TLS_AES_256_GCM_SHA384;TLS_CHACHA20_POLY1305_SHA256"); 
            this.sslEngine.SetTls13Groups("ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1"); 
            this.sslEngine.UseAlpnProtocols(serverName);
            // The local transport parameters travel through the engine's session ticket field.
            this.sslEngine.SetSessionTicket(transportParameters.Encode());
            this.sslEngine.StartHandshake(this); 

            // The buffered first flight goes back to the caller. From state 2 on, further output
            // goes to SendCrypto directly.
            byte[] handshakeData = handshakeOutput.GetBytes();
            handshakeOutput.Empty();
            handshakeState = 2;
            return handshakeData;
         }
            catch (System.Exception)
         {
            // Any failure during setup returns null instead of throwing.
            return null;
         }
      }

      
      public byte[] ComputeVerifyData(byte[] connectionId, byte[] packet)
      {
         try
         {
            // Pseudo-packet layout: a one-byte connection ID length, the ID, then the packet
            // bytes.
            ByteReader pseudoPacket = new ByteReader();

            pseudoPacket.WriteUInt8(connectionId.Length);
            pseudoPacket.WriteBytes(connectionId);
            pseudoPacket.WriteBytes(packet);

            CipherSuite suite = PacketProtection.CreateAes128Suite();
				if ((object) suite.GetCipher() is PrimitiveGcmCipher)
				  ((PrimitiveGcmCipher)(object)suite.GetCipher()).SetStateFlag(false);
            suite.InitializeCipher( retryKey, CryptoBase.EmptyBytes );
            suite.UpdateAeadState( retryNonce, pseudoPacket.ToArray(), null );
            // Encrypting an empty plaintext with the pseudo-packet as associated data yields only
            // the authentication tag. Any error returns an empty array instead.
            return suite.EncryptBlock( CryptoBase.EmptyBytes );
         }
         catch (System.Exception)
         {
			 return CryptoBase.EmptyBytes;
         }
      }

      /// <summary>
      /// Both application directions step to the next key phase. Only the server keys in use before
      /// the step are kept, in previousKeys.
      /// </summary>
      public void RotateKeys()
      {
		  applicationClientKeys = PacketProtection.DeriveNextKeys(applicationClientKeys);
		  previousKeys = applicationServerKeys;
		  applicationServerKeys = PacketProtection.DeriveNextKeys(applicationServerKeys);
      }


      public void StartKeyUpdate(long packetNumber, int phase)
      {
         // StartKeyUpdate and EndKeyUpdate must alternate; a second start without an end throws.
         if (isUpdatingKeys)
            throw new CryptoException("startKeyUpdating: IsKeyUpdating is true");

         isUpdatingKeys = true;
         // The update ends one probe timeout from now, ignoring ack delay. With no RTT samples
         // that is 333 + 664 = 997 later.
         keyUpdateTime = ArrayHelper.NowMillis() +  quicConnection.RoundTripEstimator().GetPtoDuration(0);
         keyUpdatePacketNumber = packetNumber;
         keyPhase = phase;

         quicConnection.VerboseLog("KeyUpdate Start: PktNum(" + packetNumber + "), KeyPhase(" + phase + ")");
      }

      public void EndKeyUpdate()
      {
         if (!isUpdatingKeys)
            throw new CryptoException("endKeyUpdating: IsKeyUpdating is false");

         isUpdatingKeys = false;
         keyUpdateTime = 0;
         keyUpdatePacketNumber = -1;
         previousKeys = null;

         quicConnection.VerboseLog("KeyUpdate End");
      }

      /// <summary>
      /// Returns to the constructor state but keeps clientMode, serverName, the connection,
      /// acceptAnyCertificate, trustedCertificate and clientCertificate.
      /// </summary>
      public void ResetState()
      {

         storedData = CryptoBase.EmptyBytes;
         storedPeerData = CryptoBase.EmptyBytes;
         transportParams = null;
         sslEngine = null;
         handshakeOutput.Empty();
         handshakeInput.Empty();
         handshakeState = 0;
         zeroRttKeys = null;
         initialClientKeys = null;
         initialServerKeys = null;
         handshakeClientKeys = null;
         handshakeServerKeys = null;
         applicationClientKeys = null;
         applicationServerKeys = null;
         currentSalt = InitialSalt;
         retryKey = RetryKeyBytes;
         retryNonce = RetryNonceBytes;
         initialConnectionId = CryptoBase.EmptyBytes;
         isUpdatingKeys = false;
         keyPhase = 0;
         keyUpdateTime = 0;
         previousKeys = null;
         keyUpdatePacketNumber = -1;
         serverCertificate = null;
      }

		  
      /// <summary>
      /// Always returns 0, reading nothing.
      /// </summary>
      public int WriteFromBuffer(byte[] @out, int offset, int length)
      {
         return 0;
      }

      public void SendWithTag(byte[] data, int dataOfs, int dataLen, int dataType, int flags)
      {
         // In any state other than 2, output accumulates in handshakeOutput for StartHandshake to
         // return.
         if (handshakeState == 2)
            quicConnection.SendCrypto(data);
         else
            handshakeOutput.Add(data);
      }

      public void SendTagged(byte[] data)
      {

      }

      public void OnError(CryptoException error)
      {

      }

      public void OnIdle()
      {
         // The engine's idle callback is forwarded as ApplicationKeysReady.
         quicConnection.ApplicationKeysReady();
      }

      public void ReleaseHandler(bool release)
      {

      }

      public void RequestPoll()
      {
      }
     
      public void FireSSLStatus(string statusMessage)
      {
         quicConnection.SslStatus(statusMessage);
      }
     
      /// <summary>
      /// accept is a one-element array used as an in-out flag. The local decision is made first,
      /// and the connection's handler then sees it and may change it.
      /// </summary>
      public void FireSSLServerAuthentication(byte[] cert, string certEncoded, string certSubject,
	      string certIssuer, bool[] accept)
      {
         Certificate4 receivedCertificate = new Certificate4( cert );
				// acceptAnyCertificate wins. Otherwise a trusted certificate with non-empty PEM
				// accepts when it equals TlsUtilities.Wildcard or matches the received PEM bytes.
				// A value that is already true is left alone.
				if (acceptAnyCertificate)
				  accept[0] = true;
				else
				if (trustedCertificate != null)
				{
				  byte[] trustedBytes = trustedCertificate.GetPemBytes();
				  if (!accept[0] && trustedBytes.Length != 0)
				  {
					if (ByteArrayHelper.BytesEqual(trustedBytes, TlsUtilities.Wildcard))
					  accept[0] = true;
					else
					  accept[0] = ByteArrayHelper.SameBytes(trustedBytes, receivedCertificate.GetPemBytes());
				  }
				}
				// Stored whatever the decision.
				serverCertificate   = receivedCertificate;

         quicConnection.SslServerAuthentication(cert, certEncoded, certSubject, certIssuer, accept);
      }
     
      public void OnClientCertificateRequest(string certAuthority, byte[] certDistinguishedName, string certEncoded, string certSubject, string certIssuer, bool[] printInfo)
      {
         quicConnection.SslClientAuthentication(certAuthority, certDistinguishedName, certEncoded, certSubject, certIssuer, printInfo);
      }

      
      public void OnSignRequest(string connId, string invalidationId)
      {
         quicConnection.SignRequest(connId, invalidationId);
      }
      
      public void OnCertificateSelect(string connId, string cipher, string cipherStrength, int[] protVersion, string[] serverNetworkAddress, string[] clientNetworkAddress, string[] sessionID)
      {
         quicConnection.CertificateSelect(connId, cipher, cipherStrength, protVersion, serverNetworkAddress, clientNetworkAddress, sessionID);
      }


   } // TlsHandshake
}
