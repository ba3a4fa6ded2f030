using System;

namespace CloudStorage2 
{
	internal sealed class NtlmAuthenticator2 : EnvironmentInfo 
	{
		// Private fields.
		private int negotiatedFlags = 0; // Negotiated flags from the challenge message
		private bool serverSide = false;
		// RC4 cipher created from the client sealing key.
		private CryptoEngine2 clientSealCipher = null;
		// RC4 cipher created from the server sealing key.
		private CryptoEngine2 serverSealCipher = null;
		// Client signing key.
		private byte [] clientSigningKey = null;
		// Client sealing key.
		private byte [] clientSealKey = null;
		// Server signing key.
		private byte [] serverSigningKey = null;
		// Server sealing key.
		private byte [] serverSealKey = null;
		// Character set used in messages.
		private string charset = "ASCII";
		private string userName = "";
		private string userDomain = "";
		private string userPassword = "";
		private string workstationName = "";
		private string remoteHostName = "";
		private bool useSystemSspi = false;
		private bool extendedProtection = false;
		private bool sendNtlmResponse = true;
		// Credentials handle of the system security API.
		private object credentials = null;
		// Security context of the system security API.
		private object securityContext = null;
		private int contextFlags = 0;
		// Whether NTLMv2 responses are generated.
		private bool ntlmV2Enabled = false;
		private bool signAndSealRequested = false;
		private Certificate4 channelBindingCertificate = null;
		private TextBuilder trace = new TextBuilder ();

		/// <summary>
		/// Create NTLM authentication mechanism instance supporting
		/// the specified security level.
		/// </summary>
		/// <param name="server_side">
		/// true if instance is for server-side of authentication;
		/// false otherwise.
		/// </param>
		/// <param name="system_sspi">
		/// true if authentication instance should use the system SSPI libraries; false if instance should use emulated NTLM code.
		/// </param>
		/// <param name="extended_protection">
		/// true if instance should create security context enabling extended protection;
		/// false if server side should not offer extended protection, or client side
		/// should not provide the channel binding token.
		/// </param>
		public NtlmAuthenticator2 (bool server_side, bool system_sspi, bool extended_protection) 
		{
			this.serverSide = server_side;
			this.useSystemSspi = system_sspi;
			this.extendedProtection = extended_protection;
		}

		/// <summary>
		/// Returns the diagnostic information.
		/// </summary>
		/// <returns> Diagnostic log.
		/// </returns>
		public string GetTraceText () 
		{
			return this.trace.AsString ();
		}

		/// <summary>
		/// Sets whether the NTLM response is also sent as the LM response.
		/// </summary>
		/// <param name="value">
		/// true if the NTLM response is reused as the LM response; false otherwise.
		/// </param>
		public void SetSendNtlmResponse (bool value) 
		{
			this.sendNtlmResponse = value;
		}

		/// <summary>
		/// Sets the certificate used for tls-server-end-point channel binding.
		/// </summary>
		/// <param name="new_channel_binder">
		/// The certificate of the remote host.
		/// </param>
		public void SetChannelBindings (Certificate4 new_channel_binder) 
		{
			this.channelBindingCertificate = new_channel_binder;
		}

		~NtlmAuthenticator2 () 
		{
			this.ReleaseCredentials ();
		}

		/// <summary>
		/// Releases the credentials and security context of the system security API.
		/// </summary>
		public void ReleaseCredentials () 
		{
			if (IsSystemSecurityAvailable ()) {
				if (this.credentials != null || this.securityContext != null) {
					NativeMethods.ReleaseContext (ref this.credentials, ref this.securityContext);
				} // if (security objects present).
			} // if (system security available).
			// If inheiriting class needs a finalizer, with this call the garbage collector will not call the finalizer.
			System.GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Determines if the system security API can be used (Windows, not Mono).
		/// </summary>
		/// <returns>
		/// true if the system security API is available; false otherwise.
		/// </returns>
		private bool IsSystemSecurityAvailable () 
		{
			bool framework = false;
			if (!CryptoBase.IsMonoRuntime ()) {
				framework = CryptoBase.IsWindowsPlatform ();
			} // if (not Mono).
			return framework;
		}

		/// <summary>
		/// Determines whether the authentication token contains the Kerberos mechanism OID.
		/// </summary>
		/// <param name="token">Potential authentication token.</param>
		/// <returns>true if token contains the Kerberos OID;
		/// false otherwise.
		/// </returns>
		public static bool IsKerberosToken (string token) 
		{
			if (ByteArrayHelper.IsEmptyText (token)) return false; 
			else return NtlmAuthenticator2.IndexOf (StringUtil.FromBase64 (token), NtlmAuthenticator2.KerberosOid) > 0;
		}

		// The first position of the pattern in the data, or -1.
		private static int IndexOf (byte[] data, byte[] pattern) 
		{
			for (int i = 0; i + pattern.Length <= data.Length; i++) {
				if (ByteBuffer3.BytesEqual (data, i, pattern, 0, pattern.Length)) return i;
			}
			return -1;
		}

		/// <summary>
		/// Determines whether the authentication token appears to be
		/// an NTLM authenticate message.
		/// </summary>
		/// <param name="token">
		/// Potential NTLM authentication token.
		/// </param>
		/// <returns>
		/// true if token appears to be an NTLM authenticate message; false otherwise.
		/// </returns>
		public static bool IsAuthenticateMessage (string token) 
		{
			if (ByteArrayHelper.IsEmptyText (token)) return false;
			else {
				if (token.StartsWith ("NTLM ", System.StringComparison.Ordinal)) token = ByteArrayHelper.SubstringStartingAt (token, 5);
				byte [] NTLM = { 78, 84, 76, 77, 83, 83, 80, 0, 3, 0, 0, 0 };
				return BitWriter.StartsWith (StringUtil.FromBase64 (token), NTLM);
			} // else (token supplied).
		}

		/// <summary>
		/// Gets a token for authentication.
		/// </summary>
		/// <param name="protocol">
		/// Server protocol (may be ignored by mechanism).
		/// </param>
		/// <param name="user">
		/// Full or partial user name (may be ignored by mechanism).
		/// </param>
		/// <param name="domain">
		/// Domain/realm that authenticating user is in (may be ignored
		/// by mechanism).
		/// </param>
		/// <param name="password">
		/// Password for authenticating user (may be ignored by mechanism).
		/// </param>
		/// <param name="remote_host">
		/// Remote host to which authentication is occurring.
		/// </param>
		/// <param name="token">
		/// Authentication token from server, if any.
		/// </param>
		/// <param name="schannel">
		/// Secure channel context.
		/// </param>
		/// <returns>
		/// Array containing authenticated data for server.
		/// </returns>
		public byte[] GenerateAuthToken (string protocol, string user, string domain, string password, string remote_host, byte[] token, object schannel)
		{
			// If there is a new authentication:
			if (token == null || token.Length == 0) {
				this.trace = new TextBuilder (); // clear log
			} // if (new authentication).
			// Determine domain/user from user as necessary.
			if (domain.Length == 0) {
				int index = user.IndexOf ("\\", System.StringComparison.Ordinal);
				if (index > -1) { // = separator found.
					domain = ByteArrayHelper.SubstringBetween (user, 0, index);
					user = ByteArrayHelper.SubstringStartingAt (user, index+1);
				} // if (separator found).
			} // if (no domain provided).
			if (!user.Equals (this.userName) || !domain.Equals (this.userDomain) || !password.Equals (this.userPassword) || !remote_host.Equals (this.remoteHostName)) {
				this.userName = user;
				this.userDomain = domain;
				this.userPassword = password;
				this.remoteHostName = remote_host;
			} // if (something is different).
			byte [] output;
			if (IsSystemSecurityAvailable ()) {
				if (ByteArrayHelper.SameIgnoringCase ("Negotiate", protocol) || ByteArrayHelper.SameIgnoringCase ("Kerberos", protocol) || (this.userName.Length == 0 && this.userPassword.Length == 0) || this.useSystemSspi) {
					if (token == null || token.Length == 0) {
						NativeMethods.ReleaseContext (ref this.credentials, ref this.securityContext); // done in case something weird happens
					} // if (empty token).
					// If we're supposed to, get SSPI credentials and a usable token.
					this.trace.Add ("Getting authentication token (System SSPI).").Add("\r\n");
					try {
						this.trace.Add("Parameters:").Add("\r\n");
						this.trace.Add("\tauth=\"").Add(protocol).Add("\", remote host=\"").Add(remote_host).Add("\"");
						this.trace.Add(", user=\"").Add(user).Add("\", domain=\"").Add(domain).Add("\"");
						this.trace.Add(", password(len)=\"").Add(password != null ? password.Length.ToString () ?? "" : "null").Add("\"");
						this.trace.Add(", server side=\"").Add(this.serverSide).Add("\", credentials=\"").Add(this.credentials == null ? "null" : this.credentials.ToString ()).Add("\"");
						this.trace.Add(", security context=\"").Add(this.securityContext == null ? "null" : this.securityContext.ToString ()).Add("\", schannel context=\"").Add(schannel == null ? "null" : schannel.ToString ()).Add("\"");
						this.trace.Add(", extended protection=\"").Add(this.extendedProtection).Add("\", flags=\"").Add(this.contextFlags).Add("\"").Add("\r\n");
						if (token != null && token.Length != 0) {
							this.trace.Add("Input token - ");
							NtlmAuthenticator2.TraceToken (token, this.trace);
						} // if (input token exists).
						token = NativeMethods.NextHandshakeToken (protocol, remote_host, user, domain, password, token, this.serverSide, ref this.credentials, ref this.securityContext, schannel, this.extendedProtection, this.contextFlags, this.trace);
						if (token != null && token.Length != 0) {
							this.trace.Add("Generated token - ");
							NtlmAuthenticator2.TraceToken (token, this.trace);
						} // if (output token exists).
						string system_user = NativeMethods.GetContextUserName (this.securityContext, this.credentials);
						if (!ByteArrayHelper.IsEmptyText (system_user)) {
							this.trace.Add("\tSystem User: ").Add(system_user).Add("\r\n");
						} // if (user).
						output = token;
					}
					finally {
						this.trace.Add("Finished getting authentication token (System SSPI).").Add("\r\n");
					}
					return output;
				} // if (system SSPI is used).
			} // if (system security available).
			// Emulated NTLM.
			try {
				this.trace.Add("Getting authentication token.").Add("\r\n");
				this.trace.Add("Parameters:").Add("\r\n");
				this.trace.Add("\tprotocol=\"").Add(protocol).Add("\", user=\"").Add(user).Add("\"");
				this.trace.Add(", domain=\"").Add(domain).Add("\", password(len)=\"").Add(password != null ? password.Length.ToString () ?? "" : "null").Add("\"");
				this.trace.Add(", server=\"").Add(remote_host).Add("\"");
				this.trace.Add(", server side=\"").Add(this.serverSide).Add("\r\n");
				if (token != null && token.Length != 0) {
					this.trace.Add("Input token - ");
					NtlmAuthenticator2.TraceToken (token, this.trace);
				} // if (input token exists).
				if (!this.serverSide) {
					byte [] temp_output = null;
					if (token == null || token.Length == 0) {
						this.trace.Add("Generating negotiate data.").Add("\r\n");
						temp_output = this.CreateNegotiateMessage ();
					}
					else {
						this.trace.Add("Generating authentication data.").Add("\r\n");
						temp_output = this.CreateAuthenticateMessage (token);
					} // if (NTLMSSP authentication message).
					this.trace.Add("Generated token - ");
					NtlmAuthenticator2.TraceToken (temp_output, this.trace);
					output = temp_output;
				} // if (a client).
				else output = EnvironmentInfo.EmptyBytes;
			}
			finally {
				this.trace.Add("Finished getting authentication token.").Add("\r\n");
			}
			return output;
		} // public byte [] GenerateAuthToken (protocol, user, domain, password, remote, challenge).

		/// <summary>
		/// Determines the user name associated with the authentication credentials
		/// of the system security API.
		/// Returns empty string if the system security API is not used.
		/// </summary>
		/// <returns>
		/// credential user name.
		/// </returns>
		public string GetSystemUserName () 
		{
			if (IsSystemSecurityAvailable ()) {
				if (!(this.userName.Length != 0 || this.userPassword.Length != 0) || this.useSystemSspi) {
					return NativeMethods.GetContextUserName (this.securityContext, this.credentials); // get windows name
				} // if (windows information, or user name/password have not been specified).
			} // if (system security available).
			return "";
		}

		/// <summary>
		/// Creates RC4 cipher from the server sealing key.
		/// </summary>
		private void EnsureServerSealCipher () 
		{
			if (this.serverSealCipher == null && this.serverSealKey != null) {
				try {
					this.serverSealCipher = new CryptoEngine2 ();
					this.serverSealCipher.InitializeCipher ("rc4", this.serverSealKey, EnvironmentInfo.EmptyBytes, true, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.None);
				}
				catch (System.Security.Cryptography.CryptographicException ce) {
					throw new CryptoException (ce);
				}
			} // if (cipher needed).
		} // private void EnsureServerSealCipher ().

		/// <summary>
		/// Creates RC4 cipher from the client sealing key.
		/// </summary>
		private void EnsureClientSealCipher () 
		{
			if (this.clientSealCipher == null && this.clientSealKey != null) {
				try {
					this.clientSealCipher = new CryptoEngine2 ();
					this.clientSealCipher.InitializeCipher ("rc4", this.clientSealKey, EnvironmentInfo.EmptyBytes, true, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.None);
				}
				catch (System.Security.Cryptography.CryptographicException ce) {
					throw new CryptoException (ce);
				}
			} // if (cipher needed).
		} // private void EnsureClientSealCipher ().

		/// <summary>
		/// Unseals a buffer using the GSS-API unwrap method.
		/// </summary>
		/// <param name="buffer">
		/// Data buffer containing sealed data.
		/// </param>
		/// <param name="offset">
		/// Location in buffer of beginning of sealed data.
		/// </param>
		/// <param name="conf_state">
		/// Receives whether the data was encrypted (system SSPI only).
		/// </param>
		/// <returns>
		/// Unsealed data buffer.
		/// </returns>
		public byte[] UnsealMessage (byte[] buffer, int offset, bool [] conf_state) {
			if (IsSystemSecurityAvailable () && this.useSystemSspi) { // system sspi configured.
				bool conf_state_bool = false;
				byte [] unsealed_buffer = NativeMethods.UnsealMessage (this.securityContext, buffer, offset, ref conf_state_bool);
				conf_state [0] = conf_state_bool;
				return unsealed_buffer;
			} // if (system sspi).
			byte [] header = ByteArrayHelper.CopyBytes (buffer, 0, 16); // get header
			CryptoEngine2 seal; 
			if (this.serverSide) {
				this.EnsureClientSealCipher ();
				seal = this.clientSealCipher;
			}
			else {
				this.EnsureServerSealCipher ();
				seal = this.serverSealCipher;
			} // if (a server).
			try {
				if (seal != null) {
					byte [] message = seal.DecryptBlock (buffer, header.Length, buffer.Length-header.Length, false);
					byte [] signing_key = this.serverSide ? this.clientSigningKey : this.serverSigningKey;
					if (signing_key != null) { // signature: HMAC-MD5 of sequence number and message, RC4-encrypted with key exchange
						byte [] checksum = ByteArrayHelper.CopyBytes (NtlmAuthenticator2.HmacMd5 (ByteArrayHelper.Concat (ByteArrayHelper.CopyBytes (header, 12, 4), message), signing_key), 0, 8);
						if ((this.negotiatedFlags & KeyExchange) == KeyExchange) checksum = seal.DecryptBlock (checksum, 0, 8, false);
						if (!ByteArrayHelper.BytesEqual (checksum, ByteArrayHelper.CopyBytes (header, 4, 8))) throw new CryptoException (0, "Could not unseal message: invalid message signature.");
					} // if (signing key).
					return message;
				}
			}
			catch (System.Exception e) {
				throw new CryptoException (e);
			}
			return new byte[0];
		} // public byte [] UnsealMessage (buffer, offset, conf_state).

		/// <summary>
		/// Sets whether NTLMv2 responses are generated.
		/// </summary>
		/// <param name="new_set">True to use NTLMv2.</param>
		public void SetNtlmV2Enabled (bool new_set) 
		{
			this.ntlmV2Enabled = new_set;
		}

		/// <summary>
		/// Checks whether NTLMv2 responses are generated.
		/// </summary>
		/// <returns>True when NTLMv2 is used.</returns>
		public bool IsNtlmV2Enabled () 
		{
			return this.ntlmV2Enabled;
		}

		/// <summary>
		/// Sets a flag for requesting signing, sealing and key exchange.
		/// </summary>
		/// <param name="state">
		/// set to true to request signing and sealing;
		/// false otherwise.
		/// </param>
		public void SetSignAndSealRequested (bool state) 
		{
			this.signAndSealRequested = state;
		}

		/// <summary>
		/// Determines if signing, sealing and key exchange are requested.
		/// </summary>
		/// <returns>
		/// true if requested; false otherwise.
		/// </returns>
		public bool IsSignAndSealRequested () 
		{
			return this.signAndSealRequested;
		}

		/// <summary>
		/// Private method to add the version structure to a buffer.
		/// </summary>
		/// <param name="buff">
		/// buffer to which to add information.
		/// </param>
		private static void WriteVersion (ByteReader buff) 
		{
			buff.AppendByte (NtlmAuthenticator2.VersionMajor); // major version
			buff.AppendByte (NtlmAuthenticator2.VersionMinor); // minor version
			buff.WriteUInt16 (NtlmAuthenticator2.VersionBuild); // build number
			buff.WriteBytes (new byte [3]); // null (reserved)
			buff.WriteUInt8 (NtlmAuthenticator2.NtlmRevision);
		} // private static void WriteVersion (buff).

		/// <summary>
		/// Private method to add an optional string to a buffer.
		/// </summary>
		/// <param name="buff">
		/// buffer to which to add string.
		/// </param>
		/// <param name="in_string">
		/// string to add.
		/// </param>
		/// <param name="charset">
		/// character set in which to encode text.
		/// </param>
		/// <param name="buffer_length">
		/// local buffer offset of the security buffer field.
		/// </param>
		/// <param name="flag">
		/// flags to which to add the bit-mask.
		/// </param>
		/// <param name="adds">
		/// bit-mask for flag to add.
		/// </param>
		private static void AddOptionalString (ByteReader buff, string in_string, string charset, int buffer_length, int [] flag, int adds) 
		{
			NtlmAuthenticator2.AddOptionalBuffer (buff, NtlmAuthenticator2.EncodeString (in_string, charset), buffer_length, flag, adds);
		} // private static void AddOptionalString (buff, in_string, charset, buffer_length, flag, adds).

		/// <summary>
		/// Private method to add an optional buffer to a buffer.
		/// </summary>
		/// <param name="buff">
		/// buffer to which to add data.
		/// </param>
		/// <param name="in_buffer">
		/// data to add.
		/// </param>
		/// <param name="buffer_length">
		/// local buffer offset of the security buffer field.
		/// </param>
		/// <param name="flag">
		/// flags to which to add the bit-mask.
		/// </param>
		/// <param name="adds">
		/// bit-mask for flag values to add.
		/// </param>
		private static void AddOptionalBuffer (ByteReader buff, byte [] in_buffer, int buffer_length, int [] flag, int adds) 
		{
			if (in_buffer.Length != 0) {
				NtlmAuthenticator2.WriteBufferField (buff, in_buffer, buffer_length);
				flag [0] |= adds;
			} // if (input buffer has data).
		}

		/// <summary>
		/// Private method to add a string to a buffer.
		/// </summary>
		/// <param name="buff">
		/// buffer to which to add string.
		/// </param>
		/// <param name="in_string">
		/// string to add.
		/// </param>
		/// <param name="charset">
		/// character set in which to encode text.
		/// </param>
		/// <param name="buffer_position">
		/// local buffer offset of buffer length and value.
		/// </param>
		private static void WriteStringField (ByteReader buff, string in_string, string charset, int buffer_position) 
		{
			NtlmAuthenticator2.WriteBufferField (buff, NtlmAuthenticator2.EncodeString (in_string, charset), buffer_position);
		} // private static void WriteStringField (buff, in_string, charset, position).

		/// <summary>
		/// Private method to add data to a buffer and fill in its security buffer field.
		/// </summary>
		/// <param name="buff">
		/// buffer to which to add data.
		/// </param>
		/// <param name="in_buffer">
		/// data to add.
		/// </param>
		/// <param name="buffer_position">
		/// local buffer offset of buffer length and value.
		/// </param>
		private static void WriteBufferField (ByteReader buff, byte [] in_buffer, int buffer_position) {
			if (in_buffer.Length != 0) {
				buff.PutUInt16At (buffer_position, in_buffer.Length); // length
				buff.PutUInt16At (buffer_position + 2, in_buffer.Length); // max length
				buff.PutUInt32At (buffer_position + 4, buff.GetLength ()); // pointer
				buff.WriteBytes (in_buffer);
			} // if (in_buffer).
		} // private static void WriteBufferField (buff, in_buffer, position).

		/// <summary>
		/// Private method to create an NTLM negotiate message
		/// (signature, message type 1, flags, domain, workstation and version).
		/// </summary>
		/// <returns>
		/// Negotiate NTLM token.
		/// </returns>
		private byte[] CreateNegotiateMessage () 
		{
			ByteReader buff = new ByteWriter ();
			// Signature fields (8 bytes)
			buff.WriteAscii ("NTLMSSP\0");
			buff.WriteUInt32(1); // type 1
			buff.WriteUInt32(0); // flags
			buff.WriteUInt64(0); // domain
			buff.WriteUInt64(0); // workstation
			this.charset = "ASCII";
			string cconly_dom = "";
			try {
				cconly_dom = ThreadWaiter.HostName ();
			} catch (System.Exception) {
			}
			if (this.serverSide) {
				this.remoteHostName = cconly_dom;
			}
			else {
				if (!(this.workstationName.Length > 0)) {
					this.workstationName = NtlmAuthenticator2.NormalizeWorkstation (cconly_dom);
				} // if (no workstation supplied).
			} // if (a server).
			NtlmAuthenticator2.WriteVersion (buff);
			int [] flag = { (int) NtlmAuthenticator2.Negotiate56 | Negotiate128 | NegotiateVersion | ExtendedSessionSecurity | AlwaysSign | NegotiateNtlm | RequestTarget | NegotiateOem | NegotiateUnicode }; // Negotiate bit-mask
			if (this.IsSignAndSealRequested ()) {
				flag [0] |= NegotiateSign | NegotiateSeal | KeyExchange;
			}
			this.negotiatedFlags = flag [0];
			NtlmAuthenticator2.AddOptionalString (buff, this.userDomain, this.charset, 16, flag, OemDomainSupplied);
			NtlmAuthenticator2.AddOptionalString (buff, this.workstationName, this.charset, 24, flag, OemWorkstationSupplied);
			buff.PutUInt32At (12, flag [0]);
			return buff.ToArray ();
		} // private byte [] CreateNegotiateMessage ().

		/// <summary>
		/// Private method to create an NTLM authenticate message from the server's
		/// challenge message.
		/// </summary>
		/// <param name="type2">
		/// Type 2 NTLMSSP token.
		/// </param>
		/// <returns>
		/// authentication NTLM token.
		/// </returns>
		private byte[] CreateAuthenticateMessage (byte[] type2) 
		{
			ByteReader received_buffer = new ByteWriter (type2);
			if (!(received_buffer.ReadSignature ().Equals ("NTLMSSP"))) {
				throw new CryptoException (0, "Could not process server's NTLM authentication token: invalid signature.");
			}
			if (!(received_buffer.ReadInt32 () == 2)) {
				throw new CryptoException (0, "Could not process server's NTLM authentication token: invalid message type.");
			}
			int target_name_len = received_buffer.ReadInt16 (); // Target name security buffer length
			received_buffer.ReadInt16 (); // Target name security buffer maximum length
			int target_name_offset = received_buffer.ReadInt32 (); // Target name security buffer offset.
			string target_name = "";
			int chal_neg_flags = received_buffer.ReadInt32 (); // Negotiate flags bit-mask
			this.negotiatedFlags = chal_neg_flags;
			if ((chal_neg_flags & NegotiateUnicode) == NegotiateUnicode) {
				this.negotiatedFlags &= ~NegotiateOem; // if server supports unicode, OEM is not needed.
				this.charset = "utf-16";
			}
			else if (!((chal_neg_flags & NegotiateOem) == NegotiateOem)) {
				throw new CryptoException (0, "Could not process server's NTLM authentication token: no charset negotiated.");
			}
			if ((chal_neg_flags & ExtendedSessionSecurity) != ExtendedSessionSecurity && !((chal_neg_flags & NegotiateNtlm) == NegotiateNtlm)) {
				throw new CryptoException (0, "Could not process server's NTLM authentication token: no NTLM version negotiated.");
			}
			if (!((chal_neg_flags & ExtendedSessionSecurity) == ExtendedSessionSecurity)) {
				this.negotiatedFlags &= ~ExtendedSessionSecurity; // no extended session security negotiated.
			}
			if ((chal_neg_flags & RequestTarget) == RequestTarget) {
				target_name = NtlmAuthenticator2.DecodeString (received_buffer.BytesAt (target_name_offset, target_name_len), this.charset);
				this.negotiatedFlags |= TargetInfo;
			}
			byte [] server_challenge = received_buffer.ReadBytes (8); //  Server challenge.
			received_buffer.ReadBytes (8); // Reserved (empty).
			ObjectList target_info = new ObjectList ();
			if ((chal_neg_flags & TargetInfo) == TargetInfo) {
				int target_info_len = received_buffer.ReadInt16 ();
				received_buffer.ReadInt16 ();
				int target_info_offset = received_buffer.ReadInt32 ();
				ByteReader target_info_buffer = new ByteWriter (received_buffer.BytesAt (target_info_offset, target_info_len));
				PayloadEntry entry = new PayloadEntry (target_info_buffer);
				while (entry.Tag != 0) { // MsvAvEOL
					target_info.Add (entry);
					entry = new PayloadEntry (target_info_buffer);
				} // while (not the end of the target information).
			} // if (target information).
			if ((chal_neg_flags & NegotiateVersion) == NegotiateVersion) {
				received_buffer.ReadByte (); // Major version.
				received_buffer.ReadByte (); // Minor version.
				received_buffer.ReadInt16 (); // Build number.
				received_buffer.ReadBytes (3); // null
				received_buffer.ReadByte (); // NTLM Current Revision.
			} // if (OS version).
			ByteReader resp_buf = new ByteWriter ();
			resp_buf.WriteAscii ("NTLMSSP\0");
			resp_buf.WriteUInt32 (3); // type 3
			resp_buf.WriteUInt64 (0L); // LM response
			resp_buf.WriteUInt64 (0L); // NTLM response
			resp_buf.WriteUInt64 (0L); // domain
			resp_buf.WriteUInt64 (0L); // user
			resp_buf.WriteUInt64 (0L); // workstation
			resp_buf.WriteUInt64 (0L); // session key
			resp_buf.WriteUInt32 (this.negotiatedFlags);
			NtlmAuthenticator2.WriteVersion (resp_buf);
			byte [] nt_hash = this.ComputeNtHash ();
			byte [] response = null;
			byte [] response_short = null;
			byte [] user_session_key = EnvironmentInfo.EmptyBytes;
			byte [] session_key = null;
			if (this.IsNtlmV2Enabled ()) {
				byte [] client_challenge = CryptoEngine2.GenerateRandomBytes (8);
				byte [] ntlm_hash_v2 = NtlmAuthenticator2.HmacMd5 (NtlmAuthenticator2.EncodeString ((this.userName.ToUpper (System.Globalization.CultureInfo.InvariantCulture) + this.userDomain), "utf-16"), nt_hash); // 16 bytes
				if ((this.negotiatedFlags & TargetInfo) == TargetInfo) { // no LMv2 response
					response_short = new byte [0];
				} 
				else {
					response_short = NtlmAuthenticator2.ComputeV2Response (ntlm_hash_v2, client_challenge, server_challenge); // 24 bytes
				} // if (target info data).
				byte [] channel_bind = this.GetChannelBindingHash ();
				if (channel_bind != null) {
					target_info.Add (new PayloadEntry (10, channel_bind));
				}
				target_info.Add (new PayloadEntry ()); // end of list
				byte [] blob = NtlmAuthenticator2.CreateBlob (target_info, client_challenge);
				response = NtlmAuthenticator2.ComputeV2Response (ntlm_hash_v2, blob, server_challenge);
				if ((this.negotiatedFlags & (NegotiateSign | NegotiateSeal)) != 0) {
					byte [] base_session_key = NtlmAuthenticator2.HmacMd5 (ByteArrayHelper.Concat (server_challenge, blob), ntlm_hash_v2);
					base_session_key = NtlmAuthenticator2.HmacMd5 (base_session_key, ntlm_hash_v2);
					session_key = base_session_key;
					if ((this.negotiatedFlags & KeyExchange) == KeyExchange) {
						session_key = CryptoEngine2.GenerateRandomBytes (16);
						user_session_key = this.Rc4Encrypt (base_session_key, session_key, 0, session_key.Length);
					}
				}
			} // if (NTLMv2).
			else {
				if ((this.negotiatedFlags & ExtendedSessionSecurity) == ExtendedSessionSecurity) {
					// LM response = client challenge padded with zeros to 24 bytes.
					byte [] client_challenge = CryptoEngine2.GenerateRandomBytes (8);
					ByteReader extendedChallenge = new ByteWriter ();
					extendedChallenge.WriteBytes (server_challenge);
					extendedChallenge.WriteBytes (client_challenge);
					response = NtlmAuthenticator2.ComputeDesResponse (nt_hash, NtlmAuthenticator2.Md5 (extendedChallenge.ToArray ()));
					response_short = new byte [24];
					ArrayHelper.ArrayCopy (client_challenge, 0, response_short, 0, 8);
					for (int idx = 8; idx < 24; idx++) {
						response_short [idx] = 0x0;
					} // for (each 0 padded after client challenge).
				} // if (extended session security).
				else {
					response = NtlmAuthenticator2.ComputeDesResponse (nt_hash, server_challenge);
					if (this.sendNtlmResponse) {
						response_short = response;
					} // if (NTLM response reused).
					else {
						byte [] lm_hash = NtlmAuthenticator2.ComputeLmHash (this.userPassword);
						response_short = NtlmAuthenticator2.ComputeDesResponse (lm_hash, server_challenge);
					} // else (LM response).
				} // else (no extended session security).
				if ((this.negotiatedFlags & (NegotiateSign | NegotiateSeal)) != 0) {
					byte [] NTLMSSPHash = NtlmAuthenticator2.Md4 (nt_hash);
					if ((this.negotiatedFlags & ExtendedSessionSecurity) == ExtendedSessionSecurity) {
						byte [] EncryptedSessionKey = NtlmAuthenticator2.HmacMd5 (ByteArrayHelper.Concat (server_challenge, ByteArrayHelper.CopyBytes (response_short, 0, 8)), NTLMSSPHash);
						session_key = CryptoEngine2.GenerateRandomBytes (16);
						user_session_key = this.Rc4Encrypt (EncryptedSessionKey, session_key, 0, session_key.Length);
					} // RC4-encrypted
					else {
						session_key = this.ComputeLmSessionKey (NTLMSSPHash, response_short, server_challenge);
					} // not-RC4
				} // if (signing or sealing).
			} // if (NTLMv1).
			if ((this.negotiatedFlags & NegotiateSign) == NegotiateSign) {
				this.clientSigningKey = this.CreateSigningKey (session_key, "Client");
				this.serverSigningKey = this.CreateSigningKey (session_key, "Server");
			}
			if ((this.negotiatedFlags & NegotiateSeal) == NegotiateSeal) {
				this.clientSealKey = this.CreateSealingKey (session_key, "Client");
				this.serverSealKey = this.CreateSealingKey (session_key, "Server");
			}
			NtlmAuthenticator2.WriteStringField (resp_buf, this.userDomain, this.charset, 28); // domain
			NtlmAuthenticator2.WriteStringField (resp_buf, this.userName, this.charset, 36); // user
			NtlmAuthenticator2.WriteStringField (resp_buf, this.workstationName, this.charset, 44); // host
			NtlmAuthenticator2.WriteBufferField (resp_buf, response_short, 12); // LM resp
			NtlmAuthenticator2.WriteBufferField (resp_buf, response, 20); // NTLM resp
			NtlmAuthenticator2.WriteBufferField (resp_buf, user_session_key, 52); // session key
			return resp_buf.ToArray ();
		} // private byte [] CreateAuthenticateMessage (byte [] type2).

		/// <summary>
		/// Gets the hash of the channel bindings for the channel binding certificate.
		/// </summary>
		/// <returns>Hash of the channel bindings.</returns>
		private byte[] GetChannelBindingHash () 
		{
			if (this.channelBindingCertificate == null) {
				return null;
			}
			byte [] hash = CryptoEngine2.ComputeHash ("sha256", this.channelBindingCertificate.GetRawCertificate ());
			byte [] tls_server_end_point = ByteArrayHelper.Latin1Bytes ("tls-server-end-point:");
			// Allocate application data of prefix and hash size.
			byte [] application_data = new byte [tls_server_end_point.Length + hash.Length];
			// Copies values into the array with offsets.
			ArrayHelper.ArrayCopy (tls_server_end_point, 0, application_data, 0, tls_server_end_point.Length);
			ArrayHelper.ArrayCopy (hash, 0, application_data, tls_server_end_point.Length, hash.Length);
			BundledPacket channel_bindings = new BundledPacket ();
			channel_bindings.Footer = application_data;
			return NtlmAuthenticator2.Md5 (channel_bindings.Serialize ());
		} // private byte [] GetChannelBindingHash ().

		/// <summary>
		/// Constructs a blob given the target information and a client challenge.
		/// </summary>
		/// <returns>
		/// The NTLMv2 client blob.
		/// </returns>
		private static byte[] CreateBlob (ObjectList name_ipf, byte [] client_challenge) 
		{
			ByteWriter blob = new ByteWriter ();
			blob.WriteUInt8 (1); // RespVer
			blob.WriteUInt8 (1); // HiRespVer
			blob.WriteUInt8 (0);
			blob.WriteUInt8 (0);
			blob.WriteUInt32(0);
			long utcTime = ArrayHelper.NowMillis ();
			utcTime += FileTimeEpochMillis;
			utcTime *= 10000;
			blob.WriteUInt64(utcTime); // current time
			blob.WriteBytes (client_challenge);
			blob.WriteUInt32(0);
			if (name_ipf != null) {
				for (int i = 0; i < name_ipf.Count; i++) {
					PayloadEntry ipf_atom = (PayloadEntry) name_ipf [i];
					blob.WriteBytes (ipf_atom.Serialize ());
				} // for (each entry).
			} 
			blob.WriteUInt32 (0);
			return blob.GetContent ();
		} // private static byte[] CreateBlob (name_ipf, client_challenge).

		/// <summary>
		/// Return the bytes of a string in the text encoding specified.
		/// </summary>
		/// <param name="a">
		/// String to convert.
		/// </param>
		/// <param name="charset">
		/// Charset to use.
		/// </param>
		/// <returns>
		/// Encoded bytes.
		/// </returns>
		private static byte[] EncodeString (string a, string charset) 
		{
			try {
				return System.Text.Encoding.GetEncoding (charset).GetBytes (a);
			}
			catch (System.Exception ue) {
				throw new CryptoException (ue, 0, "Could not get bytes for charset \"" + charset + "\".");
			}
		} // private static byte[] EncodeString (a, charset).

		/// <summary>
		/// Return a string for the input array with the text encoding specified.
		/// </summary>
		/// <param name="a">
		/// Byte array to convert.
		/// </param>
		/// <param name="charset">
		/// Charset to use to convert the bytes into a string.
		/// </param>
		/// <returns>
		/// String made from the passed byte array.
		/// </returns>
		private static string DecodeString (byte[] a, string charset) 
		{
			try {
				return System.Text.Encoding.GetEncoding (charset).GetString (a, 0, a.Length);
			}
			catch (System.Exception ue) {
				throw new CryptoException (ue, 0, "Could not get string for charset \"" + charset + "\".");
			}
		} // private static String DecodeString (a, charset).

		/// <summary>
		/// Compute the session key when extended session security is not used.
		/// </summary>
		/// <param name="session_key">
		/// Default session key.
		/// </param>
		/// <param name="response">
		/// LM response.
		/// </param>
		/// <param name="server_challenge">
		/// Server challenge.
		/// </param>
		/// <returns>
		/// The session key.
		/// </returns>
		private byte[] ComputeLmSessionKey (byte[] session_key, byte[] response, byte[] server_challenge) 
		{
			byte [] response_short = null;
			byte [] lm_hash = NtlmAuthenticator2.ComputeLmHash (this.userPassword);
			if ((this.negotiatedFlags & NegotiateLmKey) == NegotiateLmKey) { // LM key.
				byte [] LM_HASH = ByteArrayHelper.CopyBytes (lm_hash, 0, 7);
				byte [] CC = ByteArrayHelper.CopyBytes (response, 0, 8); 
				byte [] hash1 = new byte[8];
				NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (LM_HASH), CC, hash1, 0);
				byte [] hash2 = new byte[8];
				NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (new byte [] { lm_hash [7], 0xBD, 0xBD, 0xBD, 0xBD, 0xBD, 0xBD }), CC, hash2, 0);
				response_short = ByteArrayHelper.Concat (hash1, hash2);
			} 
			else if ((this.negotiatedFlags & NonNtSessionKey) == NonNtSessionKey) { // Non-NT session key.
				byte [] LM_HASH = ByteArrayHelper.CopyBytes (lm_hash, 0, 7);
				response_short = ByteArrayHelper.Concat (LM_HASH, new byte [8]);
			} 
			else {
				response_short = session_key;
			}
			return response_short;
		} // private byte [] ComputeLmSessionKey (session_key, response, server_challenge).

		/// <summary>
		/// Create 128 bit signing key based on client or server configuration.
		/// </summary>
		/// <param name="a">
		/// Exported session key, from message exchange.
		/// </param>
		/// <param name="charset">
		/// A string either containing "Client" or "Server" depending on which key should
		/// be constructed.
		/// </param>
		/// <returns>
		/// The bytes of the key.
		/// </returns>
		private byte[] CreateSigningKey (byte[] a, string charset) 
		{
			if (a == null) return null;
			byte [] output = null;
			if ((this.negotiatedFlags & ExtendedSessionSecurity) == ExtendedSessionSecurity) {
				if (charset.ToUpper (System.Globalization.CultureInfo.InvariantCulture).Equals ("CLIENT")) { // client signing key
					output = NtlmAuthenticator2.Md5 (ByteArrayHelper.Concat (a, ByteArrayHelper.Utf8Bytes (NtlmAuthenticator2.ClientSigningMagic)));
				}
				else { // server signing key
					output = NtlmAuthenticator2.Md5 (ByteArrayHelper.Concat (a, ByteArrayHelper.Utf8Bytes (NtlmAuthenticator2.ServerSigningMagic)));
				}
			} 
			else {
				output = null;
			}
			return output;
		} // private byte [] CreateSigningKey (a, charset).

		/// <summary>
		/// Create sealing key based on client or server configuration.
		/// </summary>
		/// <param name="session_key">
		/// Exported session key, from message exchange.
		/// </param>
		/// <param name="charset">
		/// A string either containing "Client" or "Server" depending on which key should
		/// be constructed.
		/// </param>
		/// <returns>
		/// The bytes of the key.
		/// </returns>
		private byte[] CreateSealingKey (byte[] session_key, string charset) 
		{
			if (session_key == null) return null;
			byte [] seal_key = null;
			if ((this.negotiatedFlags & ExtendedSessionSecurity) == ExtendedSessionSecurity) {
				if ((this.negotiatedFlags & Negotiate128) == Negotiate128) {
					seal_key = session_key; // 128-bit
				} 
				else if ((this.negotiatedFlags & NtlmAuthenticator2.Negotiate56) == NtlmAuthenticator2.Negotiate56) {
					seal_key = ByteArrayHelper.CopyBytes (session_key, 0, 7); // 56-bit
				} 
				else {
					seal_key = ByteArrayHelper.CopyBytes (session_key, 0, 5); // 40-bit
				}
				// Append magic value for client or server configuration.
				if (charset.ToUpper (System.Globalization.CultureInfo.InvariantCulture).Equals ("CLIENT")) { // client seal key
					seal_key = NtlmAuthenticator2.Md5 (ByteArrayHelper.Concat (seal_key, ByteArrayHelper.Utf8Bytes (NtlmAuthenticator2.ClientSealingMagic)));
				}
				else { // server seal key
					seal_key = NtlmAuthenticator2.Md5 (ByteArrayHelper.Concat (seal_key, ByteArrayHelper.Utf8Bytes (NtlmAuthenticator2.ServerSealingMagic)));
				}
			} 
			else if ((this.negotiatedFlags & NtlmAuthenticator2.Negotiate56) == NtlmAuthenticator2.Negotiate56) {
				seal_key = ByteArrayHelper.CopyBytes (session_key, 0, 8); // 56-bit NTLMv1
				seal_key [seal_key.Length - 1] = (byte) (0xA0);
			} 
			else {
				seal_key = ByteArrayHelper.CopyBytes (session_key, 0, 8);
				seal_key [5] = (byte) 0xE5;
				seal_key [6] = (byte) 0x38;
				seal_key [7] = (byte) 0xB0;
			} // if (NTLM v1).
			return seal_key;
		} // private byte [] CreateSealingKey (session_key, charset).

		/// <summary>
		/// This method creates an MD4 digest for a given byte array.
		/// </summary>
		/// <param name="nt_password_hash">
		/// The data to hash.
		/// </param>
		/// <returns>
		/// Bytes of the hash code.
		/// </returns>
		private static byte[] Md4 (byte[] nt_password_hash) 
		{
			try {
				return CryptoEngine2.ComputeHash ("md4", nt_password_hash);
			}
			catch (System.Exception nsa) {
				throw new CryptoException (nsa, 0, "Could not create MD4 hash.");
			}
		} // private static byte[] Md4 (nt_password_hash).

		/// <summary>
		/// This method creates an MD5 digest for a given byte array.
		/// </summary>
		/// <param name="buffer">
		/// The byte array that needs an MD5 digest.
		/// </param>
		/// <returns>
		/// Bytes of the digest.
		/// </returns>
		private static byte[] Md5 (byte[] buffer) {
			try {
				return CryptoEngine2.ComputeHash ("md5", buffer);
			}
			catch (System.Exception nsa) {
				throw new CryptoException (nsa, 0, "Could not create MD5 hash.");
			}
		} // private static byte[] Md5 (buffer).

		/// <summary>
		/// RC4-encrypts part of the data with the given key.
		/// </summary>
		/// <param name="key">
		/// RC4 key.
		/// </param>
		/// <param name="data">
		/// Data to encrypt.
		/// </param>
		/// <param name="start">
		/// Start byte in the data.
		/// </param>
		/// <param name="length">
		/// Number of bytes to encrypt.
		/// </param>
		/// <returns>
		/// The encrypted bytes.
		/// </returns>
		private byte[] Rc4Encrypt (byte[] key, byte[] data, int start, int length) 
		{
			try {
				CryptoEngine2 seal = new CryptoEngine2 ();
				seal.InitializeCipher ("rc4", key, EnvironmentInfo.EmptyBytes, false, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.None);
				return seal.EncryptBlock (data, start, length, true);
			}
			catch (System.Exception e) {
				throw new CryptoException (e);
			}
		} // private byte [] Rc4Encrypt (key, data, start, length).

		/// <summary>
		/// Expands a 56-bit key into a 64-bit DES key with odd parity.
		/// </summary>
		/// <param name="key56">
		/// 7-byte key.
		/// </param>
		/// <returns>
		/// 8-byte DES key.
		/// </returns>
		private static byte[] ExpandDesKey (byte [] key56) {
			byte[] key7 = new byte[8];
			key7[0] = (byte)(key56[0] & 0xFE);
			key7[1] = (byte)((key56[0] << 7 | (key56[1] & 0xFF) >> 1) & 0xFE);
			key7[2] = (byte)((key56[1] << 6 | (key56[2] & 0xFF) >> 2) & 0xFE);
			key7[3] = (byte)((key56[2] << 5 | (key56[3] & 0xFF) >> 3) & 0xFE);
			key7[4] = (byte)((key56[3] << 4 | (key56[4] & 0xFF) >> 4) & 0xFE);
			key7[5] = (byte)((key56[4] << 3 | (key56[5] & 0xFF) >> 5) & 0xFE);
			key7[6] = (byte)((key56[5] << 2 | (key56[6] & 0xFF) >> 6) & 0xFE);
			key7[7] = (byte)(key56[6] << 1 & 0xFE);
			for (int i=0; i<key7.Length; i++) {
				byte b = key7[i];
				bool needsParity = ((b >> 7 ^ b >> 6 ^ b >> 5 ^ b >> 4 ^ b >> 3 ^ b >> 2 ^ b >> 1) & 0x01) == 0;
				if (needsParity) {
					key7[i] |= (byte)0x01;
				} // if (byte needs parity bit).
			} // for (each byte in the key).
			return key7;
		} // private static byte[] ExpandDesKey (key56).

		/// <summary>
		/// DES-encrypts one 8-byte block into the output buffer.
		/// </summary>
		/// <param name="key56">
		/// DES key.
		/// </param>
		/// <param name="buildt_sec_structure">
		/// Block to encrypt.
		/// </param>
		/// <param name="out_in">
		/// Output buffer.
		/// </param>
		/// <param name="index">
		/// Offset in the output buffer.
		/// </param>
		private static void DesEncrypt (byte[] key56, byte[] buildt_sec_structure, byte[] out_in, int index) {
			if (CryptoUtilities.IsOakleyGroup2 (key56) || CryptoUtilities.IsOakleyGroup1 (key56)) {
				for (int offset = index;offset < index+8 ;offset++) {
					out_in [offset] = (byte) 0;
				} // for (each offset in the output).
			} // if (key is rejected).
			else  {
				try {
					CryptoEngine2 enCypherVar = new CryptoEngine2 ();
					enCypherVar.InitializeCipher ("des", key56, EnvironmentInfo.EmptyBytes, false, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.None);
					byte [] result = enCypherVar.EncryptBlock (buildt_sec_structure, 0, 8, true);
					ArrayHelper.ArrayCopy (result, 0, out_in, index, result.Length);				
				}	catch (System.Exception e) {
					throw new CryptoException (e, 0, "Could not DES-encrypt data.");
				} // try-catch.
			} // if (key is good).
		} // private static void DesEncrypt (key56, buildt_sec_structure, out_in, index).

		/// <summary>
		/// Computes the 24-byte DES response from a 16-byte hash and a challenge.
		/// </summary>
		/// <param name="key56">
		/// 16-byte hash.
		/// </param>
		/// <param name="challenge">
		/// Challenge to encrypt.
		/// </param>
		/// <returns>
		/// The 24-byte response.
		/// </returns>
		private static byte[] ComputeDesResponse (byte[] key56, byte[] challenge) {
			byte[] output = new byte[24];
			byte[] key21_first = ByteArrayHelper.CopyBytes (key56, 0, 7);
			byte[] key21_second = ByteArrayHelper.CopyBytes (key56, 7, 7);
			byte[] key21_third = new byte[]{key56[14], key56[15], 0, 0, 0, 0, 0};
			NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (key21_first), challenge, output, 0);
			NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (key21_second), challenge, output, 8);
			NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (key21_third), challenge, output, 16);
			return output;
		} // private static byte [] ComputeDesResponse (key56, challenge).

		/// <summary>
		/// This method converts the argument to uppercase.
		/// </summary>
		/// <param name="a">
		/// String passed in.
		/// </param>
		/// <returns>
		/// String all converted to upper case.
		/// </returns>
		private static string NormalizeWorkstation (string a) 
		{
			return a.ToUpper (System.Globalization.CultureInfo.InvariantCulture);
		} // private static String NormalizeWorkstation (a).

		/// <summary>
		/// This method returns the NT hash: the MD4 digest of the
		/// utf-16 encoded password.
		/// </summary>
		/// <returns>
		/// Returns the NT hash.
		/// </returns>
		private byte[] ComputeNtHash () 
		{
			return (NtlmAuthenticator2.Md4 (NtlmAuthenticator2.EncodeString (this.userPassword, "utf-16")));
		} // private byte [] ComputeNtHash ().

		/// <summary>
		/// This method computes the LM hash of the password.
		/// </summary>
		/// <param name="the_password_string">
		/// password as a string.
		/// </param>
		/// <returns>
		/// LM hash in bytes.
		/// </returns>
		private static byte[] ComputeLmHash (string the_password_string) 
		{
			byte[] upcase_string_bytes = NtlmAuthenticator2.EncodeString (the_password_string.ToUpper (System.Globalization.CultureInfo.InvariantCulture), "US-ASCII");
			byte[] keyMode = new byte[7];
			byte[] keyM = new byte[7];
			int x=0;
			int length = System.Math.Min (7, upcase_string_bytes.Length);
			for (; x < length; x++) {
				keyMode [x] = (byte) (upcase_string_bytes [x]);
			}
			for (; x < 7; x++) { // pad first half with zeros.
				keyMode [x] = (byte) 0;
			}
			length = System.Math.Min (14, upcase_string_bytes.Length);
			for (; x < length; x++) {
				keyM [x - 7] = (byte) (upcase_string_bytes [x]);
			}
			for (; x < 14; x++) {
				keyM [x - 7] = (byte) 0;
			}
			byte [] encrypted = new byte[16];
			NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (keyMode), NtlmAuthenticator2.LmMagic, encrypted, 0);
			NtlmAuthenticator2.DesEncrypt (NtlmAuthenticator2.ExpandDesKey (keyM), NtlmAuthenticator2.LmMagic, encrypted, 8);
			return encrypted;
		} // private static byte[] ComputeLmHash (the_password_string).

		/// <summary>
		/// This method computes the HMAC-MD5 of the data with the given key.
		/// </summary>
		/// <param name="data">
		/// Data to hash.
		/// </param>
		/// <param name="key">
		/// HMAC key.
		/// </param>
		/// <returns>
		/// hash value with key.
		/// </returns>
		private static byte[] HmacMd5 (byte[] data, byte[] key) 
		{
			if (CryptoBase.UseFipsCompliantApi) throw new CryptoException ("NTLMv2 is not supported in FIPS compliance mode.");
			try {
				HmacMd5Algorithm hmac = new HmacMd5Algorithm (key);
				return hmac.ComputeHash (data);
			} 
			catch (System.Security.Cryptography.CryptographicException nsae) {
				throw new CryptoException (nsae);
			}
		} // private static byte[] HmacMd5 (data, key).

		/// <summary>
		/// Computes an NTLMv2 style response: HMAC-MD5 over the server challenge
		/// and the client data, followed by the client data.
		/// </summary>
		/// <param name="ntlm_hash_v2">
		/// The NTLMv2 hash.
		/// </param>
		/// <param name="client_data">
		/// The client challenge or client blob.
		/// </param>
		/// <param name="server_challenge">
		/// The challenge chosen by the server.
		/// </param>
		/// <returns>
		/// The response.
		/// </returns>
		private static byte[] ComputeV2Response (byte[] ntlm_hash_v2, byte[] client_data, byte[] server_challenge) 
		{
			byte [] new_buffer = new byte [server_challenge.Length + client_data.Length];
			ArrayHelper.ArrayCopy (server_challenge, 0, new_buffer, 0, server_challenge.Length);
			ArrayHelper.ArrayCopy (client_data, 0, new_buffer, server_challenge.Length, client_data.Length);
			byte [] hmac = NtlmAuthenticator2.HmacMd5 (new_buffer, ntlm_hash_v2);
			byte [] response = new byte [hmac.Length + client_data.Length];
			ArrayHelper.ArrayCopy (hmac, 0, response, 0, hmac.Length);
			ArrayHelper.ArrayCopy (client_data, 0, response, hmac.Length, client_data.Length);
			return response;
		} // private byte [] ComputeV2Response (ntlm_hash_v2, client_data, server_challenge).

		/// <summary>
		/// This method converts the bytes to a hex string.
		/// </summary>
		/// <param name="a">
		/// Target array to convert into a string.
		/// </param>
		/// <returns>
		/// converted string from the numbers.
		/// </returns>
		private static string ToHex (byte[] a) 
		{
			if (a == null || a.Length == 0) return "";
			else return StringUtil.BytesToString (StringUtil.EncodeBase64 (a, false));
		} // private static String ToHex (a).

		/// <summary>
		/// This method decodes an authentication token and logs it in the
		/// diagnostic logger.
		/// </summary>
		/// <param name="token">
		/// An authentication token.
		/// </param>
		/// <param name="logger">
		/// Diagnostic logger to which to log the token.
		/// </param>
		internal static void TraceToken (byte[] token, TextBuilder logger) 
		{
			if (logger == null) return;
			if (token == null || token.Length == 0) {
				logger.Add("Token is empty.").Add("\r\n");
			}
			else {
				if (BitWriter.StartsWith (token, ByteArrayHelper.Utf8Bytes (""))) { // if is NTLMSSP token.
					logger.Add("Found NTLM token:").Add("\r\n");
					logger.Add("\tLength: ").Add(token.Length).Add("\r\n");
					try {
						ByteReader recv = new ByteWriter (token);
						string signature = recv.ReadSignature (); 
						int msg_type = recv.ReadInt32 ();
						logger.Add("\tNTLMSSP Signature: " + signature).Add("\r\n");
						if (msg_type == 2) {
							logger.Add("\tNTLM Message Type: Challenge").Add("\r\n");
							int target_name_len = recv.ReadInt16 (); // Target name security buffer length
							int target_name_len_max = recv.ReadInt16 (); // Target name security buffer maximum length
							int target_name_offset = recv.ReadInt32 (); // Target name security buffer offset.
							int chal_neg_flags = recv.ReadInt32 (); // Negotiate flags bit-mask
							logger.Add("\tFlags: ").Add(ByteArrayHelper.IntText (chal_neg_flags)).Add("\r\n");
							string charset_text = "ASCII";
							if ((chal_neg_flags & NegotiateUnicode) == NegotiateUnicode) {
								charset_text = "utf-16";
							}
							NtlmAuthenticator2.TraceStringField ("Target Name: ", recv, target_name_offset, target_name_len, target_name_len_max, charset_text, logger);	
							byte [] server_challenge = recv.ReadBytes (8); // Server challenge.
							logger.Add("\tChallenge: ").Add(ByteArrayHelper.Utf8String (ByteArrayHelper.ToHexBytes (server_challenge, true))).Add("\r\n");
							if ((chal_neg_flags & NegotiateLocalCall) == NegotiateLocalCall) {
								byte [] empty = recv.ReadBytes (8); // Empty (Reserved).
								logger.Add("\tReserved: ").Add(ByteArrayHelper.Utf8String (ByteArrayHelper.ToHexBytes (empty, true))).Add("\r\n");
							} // if (reserved data).
							if ((chal_neg_flags & TargetInfo) == TargetInfo) {
								int target_info_len = recv.ReadInt16 (); // Target information security buffer.
								int target_info_max_len = recv.ReadInt16 (); // Target information security buffer.
								int target_info_offset = recv.ReadInt32 (); // Target information security buffer offset.
								if (target_info_len > 0) {
									byte [] target_info = recv.BytesAt (target_info_offset, (target_info_len < target_info_max_len ? target_info_len : target_info_max_len));
									logger.Add("\tTarget Information: ");
									ByteReader ti_recv = new ByteWriter (target_info);
									PayloadEntry ti_avp = new PayloadEntry (ti_recv);
									while (ti_avp.Tag != 0) { // MsvAvEOL
										logger.Add("Type: ");
										switch (ti_avp.Tag) {
										case 1:
											logger.Add("1 (Server name)");
											break;
										case 2:
											logger.Add("2 (Domain name)");
											break;
										case 3:
											logger.Add("3 (DNS server name)");
											break;
										case 4:
											logger.Add("4 (DNS domain name)");
											break;
										case 7:
											logger.Add("7 (Timestamp)");
											break;
										default:
											logger.Add(ti_avp.Tag);
											break;
										} // switch (type).
										string value = ByteArrayHelper.DecodeText (ti_avp.Data, "utf-16");
										if (ti_avp.Tag == 7) { // timestamp
											ByteReader valRecv = new ByteWriter (ti_avp.Serialize ());
											valRecv.ReadBytes (4); // lower 4 bytes ignored.
											long ad_time = valRecv.ReadInt64 () / 10000; 
											ad_time -= FileTimeEpochMillis;
											DateValue d = new DateValue (ad_time);
											value = d.ToString ();
										} // if (timestamp).
										logger.Add(", Data: ").Add(value);
										logger.Add("\t");
										ti_avp = new PayloadEntry (ti_recv);
									} // while (not the end of the list).
									logger.Add("\r\n");
								} // if (target information exists).
							} // if (target information).
							if ((chal_neg_flags & NegotiateVersion) == NegotiateVersion) {
								NtlmAuthenticator2.TraceVersion (recv, logger); // output OS version.
							} // if (OS version).
						}
						else if (msg_type == 1) {
							logger.Add("\tNTLM Message Type: Negotiate").Add("\r\n");
							int resp_neg_flags = recv.ReadInt32 ();
							logger.Add("\tFlags: ").Add(ByteArrayHelper.IntText (resp_neg_flags)).Add("\r\n");
							if (recv.GetLength () > 16) { // if required fields present
								int domain_field_len = recv.ReadInt16 (); // Calling workstation domain security buffer length
								int domain_field_len_max = recv.ReadInt16 (); // Calling workstation domain security buffer maximum length
								int domain_field_offset = recv.ReadInt32 (); // Calling workstation domain security buffer offset.
								int domain_field_final = domain_field_offset;
								int workstation_field_len = recv.ReadInt16 (); // Calling workstation name security buffer length
								int workstation_field_len_max = recv.ReadInt16 (); // Calling workstation name security buffer maximum length
								int workstation_field_offset = recv.ReadInt32 (); // Calling workstation name security buffer offset.
								if (domain_field_final > workstation_field_offset) domain_field_final = workstation_field_offset;
								if (recv.GetPosition () < domain_field_final || domain_field_final <= 0 && recv.Remaining () > 0) {
									NtlmAuthenticator2.TraceVersion (recv, logger);
								} // if (filled).
								NtlmAuthenticator2.TraceStringField ("Supplied Domain", recv, domain_field_offset, domain_field_len, domain_field_len_max, "ASCII", logger);
								NtlmAuthenticator2.TraceStringField ("Supplied Workstation", recv, workstation_field_offset, workstation_field_len, workstation_field_len_max, "ASCII", logger);
							} // if (extra fields enabled).
						}
						else if (msg_type == 3) {
							logger.Add("\tNTLM Message Type: Authenticate").Add("\r\n");
							int lm_resp_field_len = recv.ReadInt16 (); // Crypt response (lanman or LMv2) security buffer length.
							int lm_resp_field_len_max = recv.ReadInt16 (); // Crypt response (lanman or LMv2) security buffer maximum length.
							int lm_resp_field_offset = recv.ReadInt32 (); // Crypt response (lanman or LMv2) security buffer offset.
							int final_field_offset = lm_resp_field_offset;
							int nt_resp_field_len = recv.ReadInt16 (); // Crypt response (NT or NTLMv2) security buffer length.
							int nt_resp_field_len_max = recv.ReadInt16 (); // Crypt response (NT or NTLMv2) security buffer maximum length.
							int nt_resp_field_offset = recv.ReadInt32 (); // Crypt response (NT or NTLMv2) security buffer offset.
							if (final_field_offset > nt_resp_field_offset) final_field_offset = nt_resp_field_offset;
							int domain_field_len = recv.ReadInt16 (); // Target name security buffer length.
							int domain_field_len_max = recv.ReadInt16 (); // Target name security buffer maximum length.
							int domain_field_offset = recv.ReadInt32 (); // Target name security buffer offset.
							if (final_field_offset > domain_field_offset) final_field_offset = domain_field_offset;
							int user_field_len = recv.ReadInt16 (); // Username security buffer length.
							int user_field_len_max = recv.ReadInt16 (); // Username security buffer maximum length.
							int user_field_offset = recv.ReadInt32 (); // Username security buffer offset.
							if (final_field_offset > user_field_offset) final_field_offset = user_field_offset;
							int workstation_field_len = recv.ReadInt16 (); // Workstation name security buffer length.
							int workstation_field_len_max = recv.ReadInt16 (); // Workstation name security buffer maximum length.
							int workstation_field_offset = recv.ReadInt32 (); // Workstation name security buffer offset.
							if (final_field_offset > workstation_field_offset) final_field_offset = workstation_field_offset;
							int session_field_len = 0; // Session key security buffer length.
							int session_field_len_max = 0; // Session key security buffer maximum length.
							int session_field_offset = 0; // Session key security buffer offset.
							int neg_flags = 0;
							if (recv.GetPosition () < final_field_offset || final_field_offset <= 0 && recv.Remaining () > 0) { // if contains session key
								session_field_len = recv.ReadInt16 ();
								session_field_len_max = recv.ReadInt16 ();
								session_field_offset = recv.ReadInt32 ();
								neg_flags = recv.ReadInt32 ();
								logger.Add("\tFlags: ").Add(ByteArrayHelper.IntText (neg_flags)).Add("\r\n");
								if (recv.GetPosition () < final_field_offset || final_field_offset <= 0 && recv.Remaining () > 0) {
									NtlmAuthenticator2.TraceVersion (recv, logger);
								} // if (filled).
							} // if (session key used).
							string charset_text = "ASCII";
							if ((neg_flags & NegotiateUnicode) == NegotiateUnicode) {
								charset_text = "utf-16";
							}
							NtlmAuthenticator2.TraceStringField ("Domain Name", recv, domain_field_offset, domain_field_len, domain_field_len_max, charset_text, logger);
							NtlmAuthenticator2.TraceStringField ("User", recv, user_field_offset, user_field_len, user_field_len_max, charset_text, logger);
							NtlmAuthenticator2.TraceStringField ("Workstation", recv, workstation_field_offset, workstation_field_len, workstation_field_len_max, charset_text, logger);
							NtlmAuthenticator2.TraceHexField ("LM/LMv2 Response", recv, lm_resp_field_offset, lm_resp_field_len, lm_resp_field_len_max, logger);
							NtlmAuthenticator2.TraceHexField ("NTLM/NTLMv2 Response", recv, nt_resp_field_offset, nt_resp_field_len, nt_resp_field_len_max, logger);
							NtlmAuthenticator2.TraceHexField ("Session Key", recv, session_field_offset, session_field_len, session_field_len_max, logger);
						}
					}
					catch (System.Exception e) {
						logger.Add("Log token error: " + CryptoException.ExceptionMessage (e)).Add("\r\n");
					}
				} // if (is NTLMSSP security token).
				else if ((token [0] & 0x60) == 0x60) { // APPLICATION CONSTRUCTED type tag.
					logger.Add("Found GSS-API token:").Add("\r\n");
					try {
						Asn1Builder gssapi = new Asn1Builder (token);
						gssapi.Enter (); // enter the application tag.
						string oid = gssapi.OidString ();
						logger.Add("\tOID: ").Add(oid).Add("\r\n");
						if (oid != null && oid.Equals ("1.3.6.1.5.5.2")) { // if is SPNEGO token (rfc2478).
							logger.Add("\tFound SPNEGO token. ");
							gssapi = gssapi.ContentElement ();
							if (gssapi.TagValue () == 0xA0) { // NegTokenInit
								logger.Add("Init token (NegTokenInit):").Add("\r\n");
								gssapi = gssapi.ContentElement ();
								while (!gssapi.AtEnd ()) {
									Asn1Builder gssapiatom = gssapi.ContentElement ();
									if (gssapiatom.TagValue () == 0xa0) { // contains mechanisms
										logger.Add("\t\tFound mech types: ").Add("\r\n");
										gssapiatom = gssapiatom.ContentElement (); // For each mech in order
										while (!gssapiatom.AtEnd ()) {
											logger.Add("\t\t\t").Add(gssapiatom.OidString ()).Add("\r\n");
										}
									}
									else if (gssapiatom.TagValue () == 0xA2) { // mech token
										byte [] sub_mech = gssapiatom.ContentBytes ();
										logger.Add("\t\tFound mech token, length is ").Add(sub_mech.Length).Add(".");
										if (sub_mech.Length != 0 && (sub_mech [0] & 0x60) == 0x60) { // mech token, RFC2743
											Asn1Builder mech_token = new Asn1Builder (sub_mech);
											mech_token.Enter ();
											string mech_oid = mech_token.OidString ();
											if (mech_oid != null && mech_oid.Equals ("1.2.840.113554.1.2.2")) { // krb's OID
												logger.Add(" Kerberos ");
												int tok_id = mech_token.NextByte ();
												mech_token.NextByte ();
												if (tok_id == 1) { // AP-REQ(14)
													logger.Add("KRB_AP_REQ token:").Add("\r\n");
													NtlmAuthenticator2.TraceKerberosMessage (mech_token, logger, "\t\t\t");
												} 
												else if (tok_id == 2) { // AP-REP(15)
													logger.Add("KRB_AP_REP token:").Add("\r\n");
													NtlmAuthenticator2.TraceKerberosMessage (mech_token, logger, "\t\t\t");
												} 
												else if (tok_id == 3) { // Krb_Error(30)
													logger.Add("KRB_ERROR token:").Add("\r\n");
													NtlmAuthenticator2.TraceKerberosMessage (mech_token, logger, "\t\t\t");
												} 
												else {
													logger.Add("Unknown type(").Add(tok_id).Add(")").Add("\r\n");
												}
											} 
											else {
												logger.Add("\t\tUnknown mech token, OID is ").Add(mech_oid).Add("\r\n");
											} // end if KRB mech token.
										}
										else {
											logger.Add("\r\n");
										} // if mechtoken.
									} // end if mech token.
								} // end while.
							}
							else if (gssapi.TagValue () == 0xa1) { // NegTokenTarg
								logger.Add("Response token (NegTokenTarg).").Add("\r\n");
							}
							else {
								logger.Add("Unknown token type (").Add(gssapi.TagValue ()).Add(").").Add("\r\n");
							} // if GSS token type.
						}
						else {
							logger.Add("Unknown token OID.");
						} // if SPNEGO token.
					}
					catch (System.Exception e) {
						logger.Add("Log token error: " + CryptoException.ExceptionMessage (e)).Add("\r\n");
					} // try-catch to log token information.
				} // end if GSSAPI.
				else {
					logger.Add("Unknown token type.").Add("\r\n");
				} // if NTLM SSP.
				logger.Add("\tRaw Data: ").Add(NtlmAuthenticator2.ToHex (token)).Add("\r\n");
			} // if (token data exists).
		} // internal static void TraceToken (token, logger).

		/// <summary>
		/// Logs the version structure of an NTLM message.
		/// </summary>
		/// <param name="recv">
		/// Message reader positioned at the version structure.
		/// </param>
		/// <param name="logger">
		/// Diagnostic logger.
		/// </param>
		private static void TraceVersion (ByteReader recv, TextBuilder logger) 
		{
			logger.Add("\tOS Version: Version ");
			logger.Add(recv.ReadByte ());
			logger.Add('.');
			logger.Add(recv.ReadByte());
			logger.Add(" (Build ");
			logger.Add(recv.ReadInt16 ());
			logger.Add("); ");
			recv.ReadBytes (3); // null bytes
			logger.Add("NTLM Current Revision ");
			logger.Add(recv.ReadByte()).Add("\r\n");
		} // private static void TraceVersion (recv, logger).

		/// <summary>
		/// Logs a text field of an NTLM message.
		/// </summary>
		/// <param name="name">
		/// Field name.
		/// </param>
		/// <param name="recv">
		/// Message reader.
		/// </param>
		/// <param name="field_position">
		/// Offset of the field data.
		/// </param>
		/// <param name="field_length">
		/// Length of the field data.
		/// </param>
		/// <param name="field_max_length">
		/// Maximum length of the field data.
		/// </param>
		/// <param name="charset">
		/// Character set of the field text.
		/// </param>
		/// <param name="logger">
		/// Diagnostic logger.
		/// </param>
		private static void TraceStringField (string name, ByteReader recv, int field_position, int field_length, int field_max_length, string charset, TextBuilder logger) 
		{
			if (field_length > 0) {
				byte [] f = recv.BytesAt (field_position, (field_length < field_max_length ? field_length : field_max_length));
				logger.Add("\t" + name + ": ").Add(NtlmAuthenticator2.DecodeString (f, charset)).Add("\r\n");
			}
		} // private static void TraceStringField (name, recv, field_position, field_length, field_max_length, charset, logger).

		/// <summary>
		/// Logs a binary field of an NTLM message as hex.
		/// </summary>
		/// <param name="name">
		/// Field name.
		/// </param>
		/// <param name="recv">
		/// Message reader.
		/// </param>
		/// <param name="field_position">
		/// Offset of the field data.
		/// </param>
		/// <param name="field_length">
		/// Length of the field data.
		/// </param>
		/// <param name="field_max_length">
		/// Maximum length of the field data.
		/// </param>
		/// <param name="logger">
		/// Diagnostic logger.
		/// </param>
		private static void TraceHexField (string name, ByteReader recv, int field_position, int field_length, int field_max_length, TextBuilder logger) 
		{
			if (field_length > 0) {
				byte [] f = recv.BytesAt (field_position, (field_length < field_max_length ? field_length : field_max_length));
				logger.Add ("\t" + name + ": ").Add (ByteArrayHelper.Utf8String (ByteArrayHelper.ToHexBytes (f, true))).Add ("\r\n");
			}
		} // private static void TraceHexField (name, recv, field_position, field_length, field_max_length, logger).

		/// <summary>
		/// Logs the contents of a Kerberos message.
		/// </summary>
		/// <param name="der">
		/// DER reader positioned at the Kerberos message.
		/// </param>
		/// <param name="logger">
		/// Diagnostic logger.
		/// </param>
		/// <param name="prefix">
		/// Prefix of each logged line.
		/// </param>
		private static void TraceKerberosMessage (Asn1Builder der, TextBuilder logger, string prefix) 
		{
			if (der == null || logger == null) return;
			if (prefix == null) prefix = "";
			der = der.ContentElement ();
			der.Enter ();
			Asn1Builder tmp = der.ContentElement ();
			logger.Add(prefix).Add("Pvno : ").Add(tmp.IntegerValue()).Add("\r\n");
			tmp = der.ContentElement ();
			int tok_type = tmp.IntegerValue();
			logger.Add(prefix).Add("NSG Type : ");
			if (tok_type == 14) { // AP-REQ
				logger.Add("AP-REQ (14)").Add("\r\n");
				tmp = der.ContentElement ();
				logger.Add(prefix).Add("APOptions: ");
				byte [] ap_options = tmp.ContentBytes ();
				if (ap_options != null && ap_options.Length >= 4) {
					logger.Add("use-session-key(").Add((ap_options [ap_options.Length - 4] & 0x40) == 0x40 ? "1" : "0").Add(") ");
					logger.Add("mutual-required(").Add((ap_options [ap_options.Length - 4] & 0x20) == 0x20 ? "1" : "0").Add(") ");
					logger.Add(ByteArrayHelper.Utf8String (ByteArrayHelper.ToHexBytes (ap_options, true))).Add("\r\n");
				}
				else {
					logger.Add("Unknown").Add("\r\n");
				} // if (AP_OPTIONS are present).
				tmp = der.ContentElement ();
				Asn1Builder ticket = tmp.ContentElement (); // actual ticket.
				ticket.Enter (); // ticket is sequence of the following.
				tmp = ticket.ContentElement (); // tkt-vno.
				logger.Add(prefix).Add("Ticket: ").Add("\r\n");
				logger.Add(prefix).Add("\tTkt-vno: ").Add(tmp.IntegerValue()).Add("\r\n");
				tmp = ticket.ContentElement (); // realm
				logger.Add(prefix).Add("\tRealm: ").Add(ByteArrayHelper.Utf8Text(tmp.ContentBytes())).Add("\r\n");
				tmp = ticket.ContentElement (); // principal name
				tmp.Enter ();
				logger.Add(prefix).Add("\tPrincipal Name: type(").Add(tmp.ContentElement ().IntegerValue()).Add(")").Add("\r\n");
				tmp = tmp.ContentElement (); // KerberosString sequence.
				tmp.Enter ();
				while (!tmp.AtEnd ()) { // principal names.
					logger.Add(prefix).Add("\t\tName: ").Add(ByteArrayHelper.Utf8Text(tmp.ContentBytes())).Add("\r\n");
				} // while (more names not read).
				tmp = der.ContentElement ();
				tmp = tmp.ContentElement (); // EncryptedData.
				tmp.Enter (); // encrypted data type and value.
				logger.Add(prefix).Add("Authenticator Encryption Type: ").Add(tmp.IntegerValue()).Add("\r\n");
			} // if (AP-REQ).
			else if (tok_type == 30) { // KRB-ERROR
				logger.Add("KRB-ERROR (30)").Add("\r\n");
			} // if (KRB-ERROR).
			else {
				logger.Add("Unknown (").Add(tok_type).Add(")").Add("\r\n");
			} // if (token type).
		} // private static void TraceKerberosMessage (der, logger, prefix).

		// Null-terminated magic constants for deriving signing and sealing keys.
		private static string ClientSigningMagic = "session key to client-to-server signing key magic constant\0";
		private static string ClientSealingMagic = "session key to client-to-server sealing key magic constant\0";
		private static string ServerSigningMagic = "session key to server-to-client signing key magic constant\0";
		private static string ServerSealingMagic = "session key to server-to-client sealing key magic constant\0";
		// NTLM negotiate flags.
		private static uint Negotiate56 = 0x80000000;
		private const int NegotiateUnicode = 0x00000001;
		private const int NegotiateOem = 0x00000002;
		private const int RequestTarget = 0x00000004;
		private const int NegotiateSign = 0x00000010;
		private const int NegotiateSeal = 0x00000020;
		private const int NegotiateLmKey = 0x00000080;
		private const int NegotiateNtlm = 0x00000200;
		private const int OemDomainSupplied = 0x00001000;
		private const int OemWorkstationSupplied = 0x00002000;
		private const int NegotiateLocalCall = 0x00004000;
		private const int AlwaysSign = 0x00008000;
		private const int ExtendedSessionSecurity = 0x00080000;
		private const int NonNtSessionKey = 0x00400000;
		private const int TargetInfo = 0x00800000;
		private const int NegotiateVersion = 0x02000000;
		private const int Negotiate128 = 0x20000000;
		private const int KeyExchange = 0x40000000;
		// Milliseconds between 1601-01-01 and 1970-01-01.
		private const long FileTimeEpochMillis = 11644473600000L;
		// Values of the version structure.
		private static byte VersionMajor = 0;
		private static byte VersionMinor = 0;
		private static int VersionBuild = 0;
		private static int NtlmRevision = 15;
		// "KGS!@#$%" used for the LM hash.
		private static byte [] LmMagic = { 0x4B, 0x47, 0x53, 0x21, 0x40, 0x23, 0x24, 0x25 };
		// Kerberos mechanism OID (DER).
		private static byte [] KerberosOid = { 0x2A, 0x86, 0x48, 0x86, 0xf7, 0x12, 0x01, 0x02, 0x02 };
	} // internal sealed class NtlmAuthenticator2.
} // namespace CloudStorage2.
