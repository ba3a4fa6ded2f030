// Stand-in: the engine's Kerberos client (HostInfo in the older generation, NtlmClient in the newer one) is in no file.
// A Kerberos client (AS/TGS exchanges with a key distribution center, ticket and key handling) would outgrow its
// callers, the SPNEGO ("Negotiate") authorization and the WS-Trust security token request of the HTTP clients, so
// this holds the settings those callers copy onto it and read back, and refuses to authenticate: there is no key
// distribution center here and no ticket is made.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal class HostInfo : IDisposable
	{
		protected readonly Dictionary<string, string> config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		protected string spn = "", kdcHost = "", user = "", password = "", keytabFile = "", cacheFile = "", realm = "", tgsRealm = "";
		protected bool useTcp, autoRefreshToken;
		protected int kdcPort = 88, ticketOptions, maxAuthRetryCount;

		public HostInfo(object parent, object state) { }

		public virtual void WriteLog(int level, string message, string source) { }
		public virtual void WriteDirectionLog(int direction, string description) { }

		public void Dispose() { config.Clear(); }

		/// <summary>"Name=value" sets a client setting, "Name" reads it.</summary>
		public string ApplyConfigProperty(string setting)
		{
			ConfigEntry entry = new ConfigEntry(setting);
			string name = entry.WithoutTarget().Split('=')[0];
			if (entry.IsQuery())
			{
				string value;
				return config.TryGetValue(name, out value) ? value : "";
			}
			config[name] = entry.Text();
			return "";
		}
		public string ApplyConfigProperty(ConfigEntry entry) { return ApplyConfigProperty(entry.WithoutTarget()); }

		public void SetServicePrincipalName(string value) { spn = value ?? ""; }
		public void SetKdcHostName(string value) { kdcHost = value ?? ""; }
		public void SetKerberosUser(string value) { user = value ?? ""; }
		public void SetKerberosPassword(string value) { password = value ?? ""; }
		public string GetKeytabPath() { return keytabFile; }
		public void SetKeytabPath(string value) { keytabFile = value ?? ""; }
		public string GetCachePath() { return cacheFile; }
		public void SetCachePath(string value) { cacheFile = value ?? ""; }
		public string GetRealmName() { return realm; }
		public void SetRealmName(string value) { realm = value ?? ""; }
		public int GetTicketFlags() { return ticketOptions; }
		public void SetTicketFlags(int value) { ticketOptions = value; }
		public string GetTgsRealm() { return tgsRealm; }
		public void SetTgsRealm(string value) { tgsRealm = value ?? ""; }
		public bool GetUseTcp() { return useTcp; }
		public void SetUseTcp(bool value) { useTcp = value; }
		public int GetKdcPortNumber() { return kdcPort; }
		public void SetKdcPortNumber(int value) { kdcPort = value; }
		public bool GetAutoRefreshToken() { return autoRefreshToken; }
		public void SetAutoRefreshToken(bool value) { autoRefreshToken = value; }
		public int GetMaxAuthRetryCount() { return maxAuthRetryCount; }
		public void SetMaxAuthRetryCount(int value) { maxAuthRetryCount = value; }
		public void J(bool value) { }

		/// <summary>Authenticate with the key distribution center: refused, no Kerberos client is in this build.</summary>
		public void Authenticate()
		{
			WriteLog(1, "Kerberos authentication of " + user + " for " + spn + " at " + kdcHost + " refused: no Kerberos client in this build.", "Kerberos");
			throw new CryptoException(0, "Kerberos authentication is not available: no Kerberos client in this build.");
		}
		/// <summary>The service ticket of the last authentication; there is none.</summary>
		public byte[] GetServiceTicket() { throw new CryptoException(0, "No Kerberos ticket: not authenticated."); }
	}

	internal class NtlmClient : HostInfo
	{
		public NtlmClient(object parent, object state) : base(parent, state) { }

		public virtual void ForwardLog(int level, string message, string source) { }
		public virtual void ForwardDirectionLog(int direction, string description) { }
		public override void WriteLog(int level, string message, string source) { ForwardLog(level, message, source); }
		public override void WriteDirectionLog(int direction, string description) { ForwardDirectionLog(direction, description); }

		public Task<string> ApplyConfigPropertyAsync(string setting) { return Task.FromResult(ApplyConfigProperty(setting)); }
		public Task<string> ApplyConfigPropertyAsync(ApiRequest request) { return ApplyConfigPropertyAsync(request.AsksForValue() ? request.GetName() : request.GetName() + "=" + request.ValueString()); }
		public Task<string> GetConfigValueAsync(string setting) { return ApplyConfigPropertyAsync(setting); }

		public void SetSpn(string value) { SetServicePrincipalName(value); }
		public void SetHost(string value) { SetKdcHostName(value); }
		public void SetUser(string value) { SetKerberosUser(value); }
		public void SetPassword(string value) { SetKerberosPassword(value); }
		public string GetKdcHost() { return kdcHost; }
		public void SetKdcHost(string value) { SetKdcHostName(value); }
		public string GetRealm() { return realm; }
		public void SetRealm(string value) { SetRealmName(value); }
		public string GetKeytabFile() { return GetKeytabPath(); }
		public void SetKeytabFile(string value) { SetKeytabPath(value); }
		public int GetKdcPort() { return GetKdcPortNumber(); }
		public void SetKdcPort(int value) { SetKdcPortNumber(value); }
		public string GetCacheFile() { return GetCachePath(); }
		public void SetCacheFile(string value) { SetCachePath(value); }
		public bool GetKdcProtocol() { return GetUseTcp(); }
		public void SetKdcProtocol(bool value) { SetUseTcp(value); }
		public int GetTicketOptions() { return GetTicketFlags(); }
		public void SetTicketOptions(int value) { SetTicketFlags(value); }

		public bool GetUseTcpForKdc() { return GetUseTcp(); }
		public void SetUseTcpForKdc(bool value) { SetUseTcp(value); }
		public string GetCredentialCacheFile() { return GetCachePath(); }
		public void SetCredentialCacheFile(string value) { SetCachePath(value); }
		public string GetClientRealm() { return realm; }
		public void SetClientRealm(string value) { SetRealmName(value); }
		public string GetServiceRealm() { return tgsRealm; }
		public int GetKdcTicketOptions() { return GetTicketFlags(); }
		public void SetKdcTicketOptions(int value) { SetTicketFlags(value); }
		public void SetServiceRealm(string value) { SetTgsRealm(value); }
		public int GetKdcServerPort() { return GetKdcPortNumber(); }
		public bool GetRefreshTokenAutomatically() { return GetAutoRefreshToken(); }
		public void SetRefreshTokenAutomatically(bool value) { SetAutoRefreshToken(value); }
		public int GetAuthRetryLimit() { return GetMaxAuthRetryCount(); }
		public void SetAuthRetryLimit(int value) { SetMaxAuthRetryCount(value); }

		public Task AuthenticateAsync() { Authenticate(); return Task.FromResult(0); }
		public byte[] GetTicket() { return base.GetServiceTicket(); }
	}
}
