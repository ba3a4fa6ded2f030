namespace CloudStorage2
{
	/// <summary>The names the connection handler calls for the firewall settings' members.</summary>
	internal sealed partial class FirewallSettings
	{
		public bool AutoDetect() { return GetAutoDetect(); }
		public bool UseAuthentication() { return GetUseAuthentication(); }
		public int FirewallType() { return GetFirewallType(); }
		public void UseFirewallType(int type) { SetFirewallType(type); }
		public bool Enabled() { return IsEnabled(); }
		public void SwitchEnabled(bool enabled) { SetEnabled(enabled); }
		public string Host() { return GetHost(); }
		public int Port() { return GetPort(); }
		public string User() { return GetUser(); }
		public string Password() { return GetPassword(); }
		public string Authorization() { return GetAuthorization(); }
		public string Description() { return GetDescription(); }
		public void MarkConnected(bool connected) { SetConnected(connected); }
	}
}
