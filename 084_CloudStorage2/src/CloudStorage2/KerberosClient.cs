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

		public void P(string value) { spn = value ?? ""; }
		public void i(string value) { kdcHost = value ?? ""; }
		public void y(string value) { user = value ?? ""; }
		public void n(string value) { password = value ?? ""; }
		public string X() { return keytabFile; }
		public void M(string value) { keytabFile = value ?? ""; }
		public string D() { return cacheFile; }
		public void t(string value) { cacheFile = value ?? ""; }
		public string Z() { return realm; }
		public void u(string value) { realm = value ?? ""; }
		public int ti() { return ticketOptions; }
		public void v(int value) { ticketOptions = value; }
		public string tt() { return tgsRealm; }
		public void f(string value) { tgsRealm = value ?? ""; }
		public bool P() { return useTcp; }
		public void X(bool value) { useTcp = value; }
		public int t() { return kdcPort; }
		public void H(int value) { kdcPort = value; }
		public bool tN() { return autoRefreshToken; }
		public void G(bool value) { autoRefreshToken = value; }
		public int ts() { return maxAuthRetryCount; }
		public void E(int value) { maxAuthRetryCount = value; }
		public void J(bool value) { }

		/// <summary>Authenticate with the key distribution center: refused, no Kerberos client is in this build.</summary>
		public void Authenticate()
		{
			WriteLog(1, "Kerberos authentication of " + user + " for " + spn + " at " + kdcHost + " refused: no Kerberos client in this build.", "Kerberos");
			throw new CryptoException(0, "Kerberos authentication is not available: no Kerberos client in this build.");
		}
		/// <summary>The service ticket of the last authentication; there is none.</summary>
		public byte[] y() { throw new CryptoException(0, "No Kerberos ticket: not authenticated."); }
	}

	internal class NtlmClient : HostInfo
	{
		public NtlmClient(object parent, object state) : base(parent, state) { }

		public virtual void ForwardLog(int level, string message, string source) { }
		public virtual void ForwardDirectionLog(int direction, string description) { }
		public override void WriteLog(int level, string message, string source) { ForwardLog(level, message, source); }
		public override void WriteDirectionLog(int direction, string description) { ForwardDirectionLog(direction, description); }

		public Task<string> k(string setting) { return Task.FromResult(ApplyConfigProperty(setting)); }
		public Task<string> k(ApiRequest request) { return k(request.AsksForValue() ? request.GetName() : request.GetName() + "=" + request.ValueString()); }
		public Task<string> GetConfigValueAsync(string setting) { return k(setting); }

		public void SetSpn(string value) { P(value); }
		public void SetHost(string value) { i(value); }
		public void SetUser(string value) { y(value); }
		public void SetPassword(string value) { n(value); }
		public string GetKdcHost() { return kdcHost; }
		public void SetKdcHost(string value) { i(value); }
		public string GetRealm() { return realm; }
		public void SetRealm(string value) { u(value); }
		public string GetKeytabFile() { return X(); }
		public void SetKeytabFile(string value) { M(value); }
		public int GetKdcPort() { return t(); }
		public void SetKdcPort(int value) { H(value); }
		public string GetCacheFile() { return D(); }
		public void SetCacheFile(string value) { t(value); }
		public bool GetKdcProtocol() { return P(); }
		public void SetKdcProtocol(bool value) { X(value); }
		public int GetTicketOptions() { return ti(); }
		public void SetTicketOptions(int value) { v(value); }

		public bool v() { return P(); }
		public void W(bool value) { X(value); }
		public string R() { return D(); }
		public void X(string value) { t(value); }
		public new string y() { return realm; }
		public void Q(string value) { u(value); }
		public new string Z() { return tgsRealm; }
		public int W() { return ti(); }
		public void i(int value) { v(value); }
		public void tS(string value) { f(value); }
		public int J() { return t(); }
		public bool gK() { return tN(); }
		public void tt(bool value) { G(value); }
		public int gJ() { return ts(); }
		public void tE(int value) { E(value); }

		public Task AuthenticateAsync() { Authenticate(); return Task.FromResult(0); }
		public byte[] GetTicket() { return base.y(); }
	}
}
