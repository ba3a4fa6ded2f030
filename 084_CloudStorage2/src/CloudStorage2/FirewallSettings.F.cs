namespace CloudStorage2
{
	/// <summary>The names the connection handler calls for the firewall settings' members.</summary>
	internal sealed partial class FirewallSettings
	{
		public bool H() { return GetAutoDetect(); }
		public bool C() { return GetUseAuthentication(); }
		public int Q() { return GetFirewallType(); }
		public void Q(int type) { SetFirewallType(type); }
		public bool f() { return IsEnabled(); }
		public void b(bool enabled) { SetEnabled(enabled); }
		public string W() { return GetHost(); }
		public int G() { return GetPort(); }
		public string J() { return GetUser(); }
		public string M() { return GetPassword(); }
		public string D() { return GetAuthorization(); }
		public string K() { return GetDescription(); }
		public void o(bool connected) { SetConnected(connected); }
	}
}
