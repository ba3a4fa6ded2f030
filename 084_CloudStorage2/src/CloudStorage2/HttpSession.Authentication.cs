/*
 * Obtains a WS-Trust security context token over SOAP through an SPNEGO binary exchange, using
 * either Kerberos or NTLM. Each issue method wraps a base64 token in a RequestSecurityToken
 * envelope, loads it with SetBody, runs DrainResponseAsync, reads the reply from GetOutputBytes
 * and parses it with a DOM-building XmlPushParser. The proof key taken from the reply is joined
 * with context details by AppendContextInfo into one semicolon-separated string. Kerberos needs
 * one round trip and NTLM needs two, and both reuse the session's shared request body and output
 * buffer, so these steps must run one after another.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class HttpSession : HttpClientBase
	{
		/// <summary>
		/// Root of the token response inside the SOAP body; the Kerberos reply and
		/// AppendContextInfo resolve their XPaths below it.
		/// </summary>
		private const string TokenResponsePath = "/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse";

		private async Task<string> IssueKerberosTokenAsync()
		{
			XmlPushParser parser = new XmlPushParser(null, syncObject);
			parser.SetBuildDom(true);
			requestContentType = " application/soap+xml; charset=utf-8";
			NtlmClient client = new NtlmClient(null, new object());
			string spn = GetServicePrincipalName();
			if (StringUtil.IsNullOrEmpty(spn))
			{
				// Falls back to a name built from pathText, so "host" gives "HTTP/host".
				spn = "HTTP/" + pathText;
			}
			client.SetSpn(spn);
			// The KDC client host comes from targetHost when it is set, otherwise from pathText.
			if (!StringUtil.IsNullOrEmpty(targetHost))
			{
				client.SetHost(targetHost);
			}
			else
			{
				client.SetHost(pathText);
			}
			client.SetUser(acceptLanguage);
			client.SetPassword(acceptHeader);
			if (!StringUtil.IsNullOrEmpty(kerberosSettings.GetKdcHost()))
			{
				client.SetKdcHost(kerberosSettings.GetKdcHost());
			}
			if (!StringUtil.IsNullOrEmpty(kerberosSettings.GetRealm()))
			{
				client.SetRealm(kerberosSettings.GetRealm());
			}
			if (!StringUtil.IsNullOrEmpty(kerberosSettings.GetKeytabFile()))
			{
				client.SetKeytabFile(kerberosSettings.GetKeytabFile());
			}
			// A port of 0 counts as unset, so the client keeps its own port.
			if (kerberosSettings.GetKdcPort() != 0)
			{
				client.SetKdcPort(kerberosSettings.GetKdcPort());
			}
			if (!StringUtil.IsNullOrEmpty(kerberosSettings.GetCacheFile()))
			{
				client.SetCacheFile(kerberosSettings.GetCacheFile());
			}
			string configuredChecksum = await kerberosSettings.GetConfigValueAsync("GSSChecksum");
			if (!StringUtil.IsNullOrEmpty(configuredChecksum))
			{
				await client.GetConfigValueAsync("GSSChecksum=" + await kerberosSettings.GetConfigValueAsync("GSSChecksum"));
			}
			await client.GetConfigValueAsync("KerberosEncryptionTypes=" + await kerberosSettings.GetConfigValueAsync("KerberosEncryptionTypes"));
			client.SetKdcProtocol(kerberosSettings.GetKdcProtocol());
			client.SetTicketOptions(kerberosSettings.GetTicketOptions());

			// Layout of the 24-byte checksum: the first 4 bytes hold 16 as the binding length,
			// bytes 4 to 19 stay zero, and bytes 20 to 23 hold the context flags.
			byte[] checksumBytes = new byte[24];
			StringUtil.WriteInt(16L, checksumBytes, 0, 4);
			int mutualFlag = 2;
			int replayFlag = 4;
			int sequenceFlag = 8;
			int confidentialityFlag = 16;
			int integrityFlag = 32;
			// 2|4|8|16|32 gives 62, which sets all five requested flags.
			StringUtil.WriteInt((long)(mutualFlag | replayFlag | sequenceFlag | confidentialityFlag | integrityFlag), checksumBytes, 20, 4);
			// This computed checksum is passed after any configured GSSChecksum value.
			await client.GetConfigValueAsync("GSSChecksum=" + StringUtil.ToHex(checksumBytes));
			await client.AuthenticateAsync();

			// The ticket is wrapped by BuildNegotiateToken and then base64-encoded for the
			// BinaryExchange element.
			string token = StringUtil.BytesToString(StringUtil.EncodeBase64(BuildNegotiateToken(client.GetTicket()), false));
			string messageId = StringUtil.NewGuid();
			string contextId = StringUtil.NewGuid();
			SetBody(settings.EncodeBytes(BuildIssueRequest(messageId, contextId, token)));
			await DrainResponseAsync(2);

			string responseText = settings.ToText(GetOutputBytes());
			await parser.AppendTextAsync(responseText);
			parser.ValidateXPath(TokenResponsePath + "/BinaryExchange");
			// The server's reply token is unwrapped by ParseNegotiateToken and handed to the
			// client as ParseAPRep, before the issued key is decrypted.
			byte[] replyBytes = StringUtil.FromBase64(parser.GetNodeValue());
			await client.GetConfigValueAsync("ParseAPRep=" + StringUtil.BytesToString(StringUtil.EncodeBase64(ParseNegotiateToken(replyBytes), false)));
			parser.ValidateXPath(TokenResponsePath + "/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			// The client decrypts the encrypted proof key taken from CipherValue, and its result
			// is the first field of the returned string.
			string result = await client.GetConfigValueAsync("DecryptIssuedKey=" + parser.GetNodeValue());
			return AppendContextInfo(parser, result);
		}

		private async Task<string> IssueNtlmTokenAsync()
		{
			NtlmAuthenticator2 authenticator = new NtlmAuthenticator2(false, false, false);
			// NTLMv2 is turned on only when RequiresSessionKey returns true.
			authenticator.SetNtlmV2Enabled(RequiresSessionKey());
			authenticator.SetSignAndSealRequested(true);
			XmlPushParser parser = new XmlPushParser(null, syncObject);
			parser.SetBuildDom(true);

			// The first call gets empty challenge bytes, so it yields the opening negotiate token.
			string negotiateToken = StringUtil.ToBase64String(authenticator.GenerateAuthToken("NTLM", acceptLanguage, "", acceptHeader, "", CryptoProviderBase.emptyBytes, null));
			string messageId = StringUtil.NewGuid();
			string contextId = StringUtil.NewGuid();
			SetBody(settings.EncodeBytes(BuildIssueRequest(messageId, contextId, negotiateToken)));
			await DrainResponseAsync(2);

			string challengeText = settings.ToText(GetOutputBytes());
			await parser.AppendTextAsync(challengeText);
			// The challenge reply has RequestSecurityTokenResponse directly under Body, not inside
			// the collection that TokenResponsePath expects.
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponse/BinaryExchange");
			byte[] challengeBytes = StringUtil.FromBase64(parser.GetNodeValue());
			string authenticateToken = StringUtil.ToBase64String(authenticator.GenerateAuthToken("NTLM", acceptLanguage, "", acceptHeader, "", challengeBytes, null));
			messageId = StringUtil.NewGuid();
			// The second leg keeps the same contextId so both messages share one context, while
			// messageId is new.
			string body = "<t:RequestSecurityTokenResponse Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">"
				+ "      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + authenticateToken + "</t:BinaryExchange>"
				+ "    </t:RequestSecurityTokenResponse>";
			SetBody(settings.EncodeBytes(BuildTrustEnvelope("http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue", messageId, body)));
			await DrainResponseAsync(2);

			string responseText = settings.ToText(GetOutputBytes());
			// The parser still holds the challenge document, so it is reset before the final reply
			// is parsed.
			parser.ResetParser();
			await parser.AppendTextAsync(responseText);
			// The unseal flag is true only when hostName starts with SecureScheme.
			bool[] unsealFlags = new bool[1] { StringUtil.StartsWith(hostName, SecureScheme) };
			parser.ValidateXPath(TokenResponsePath + "/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			byte[] encryptedKey = StringUtil.FromBase64(parser.GetNodeValue());
			// The encrypted proof key is unsealed from offset 0 with the authenticator's
			// negotiated state.
			string result = StringUtil.ToBase64String(authenticator.UnsealMessage(encryptedKey, 0, unsealFlags));
			return AppendContextInfo(parser, result);
		}

		/// <summary>
		/// Sends the bytes first and logs them afterwards, only when logLevel is at least 1; any
		/// logging exception is swallowed so it cannot fail a send that already happened.
		/// </summary>
		private async Task SendFirewallRequestAsync(byte[] request)
		{
			await SendBytesAsync(request);
			try
			{
				if (logLevel >= 1)
				{
					LogMessage(BytesToLogString(request), "FirewallRequest");
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds an RST/Issue request for a security context token with a 256-bit key and puts the
		/// SPNEGO token in BinaryExchange; the Context attribute reads "uuid-" + contextId + "-1".
		/// </summary>
		private string BuildIssueRequest(string messageId, string contextId, string token)
		{
			string body = "<t:RequestSecurityToken Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">"
				+ "      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>"
				+ "      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>"
				+ "      <t:KeySize>256</t:KeySize>"
				+ "      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + token + "</t:BinaryExchange>"
				+ "    </t:RequestSecurityToken>";
			return BuildTrustEnvelope("http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue", messageId, body);
		}

		/// <summary>
		/// Wraps a body in a SOAP 1.2 envelope with WS-Addressing headers, an anonymous ReplyTo and
		/// GetUrl() as the target; the values are inserted as they are, so they must already be
		/// valid XML text.
		/// </summary>
		private string BuildTrustEnvelope(string action, string messageId, string body)
		{
			return "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">"
				+ "  <s:Header>"
				+ "    <a:Action s:mustUnderstand=\"1\">" + action + "</a:Action>"
				+ "    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>"
				+ "    <a:ReplyTo>"
				+ "      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>"
				+ "    </a:ReplyTo>"
				+ "    <a:To s:mustUnderstand=\"1\">" + GetUrl() + "</a:To>"
				+ "  </s:Header>"
				+ "  <s:Body>"
				+ "    " + body
				+ "  </s:Body></s:Envelope>";
		}

		/// <summary>
		/// Appends four fields in a fixed order: the first attribute of SecurityContextToken, its
		/// Identifier, the Lifetime Expires value and the first attribute of the response element.
		/// For example, "key" becomes "key;attr;id;expires;attr2".
		/// </summary>
		private static string AppendContextInfo(XmlPushParser parser, string result)
		{
			parser.ValidateXPath(TokenResponsePath + "/RequestedSecurityToken/SecurityContextToken");
			result = result + ";" + ((AttributeEntry)parser.GetAttributes()[0]).GetValue();
			parser.ValidateXPath(TokenResponsePath + "/RequestedSecurityToken/SecurityContextToken/Identifier");
			result = result + ";" + parser.GetNodeValue();
			parser.ValidateXPath(TokenResponsePath + "/Lifetime/Expires");
			result = result + ";" + parser.GetNodeValue();
			parser.ValidateXPath(TokenResponsePath);
			result = result + ";" + ((AttributeEntry)parser.GetAttributes()[0]).GetValue();
			return result;
		}
	}
}
