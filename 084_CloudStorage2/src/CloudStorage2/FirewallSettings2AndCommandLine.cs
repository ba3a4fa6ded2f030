/*
 * Holds firewall connection settings and a command with its argument string. FirewallSettings2
 * rejects changes to connection-related fields with error 211 while SetConnected(true) is in
 * effect, and rebuilds the stored authorization whenever the user or password changes. CommandLine
 * builds a space-separated argument string and matches its command name through
 * ByteArrayHelper.SameIgnoringCase.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Security.Authentication;
namespace CloudStorage2 {
internal sealed class FirewallSettings2 : BaseCertificate {
	bool connected=false;
	string authorization="";
	string host="";
	string password="";
	int port=0;
	int firewallType=0;
	string user="";
	bool autoDetect=false;
	string domain="";
	string label="";
	bool enabled=true;
	bool locked=false;
	public FirewallSettings2() {}
	public string GetAuthorization() { return authorization; }
	public string GetHost() { return host; }
	public string GetPassword() { return password; }
	public int GetPort() { return port; }
	public int GetFirewallType() { return firewallType; }
	public string GetUser() { return user; }
	public bool IsConnected() { return connected; }
	public bool IsAutoDetect() { return autoDetect; }
	public bool GetLocked() { return locked; }
	public string GetDomain() { return domain; }
	public string GetLabel() { return label; }

	public void SetAuthorization(string value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall Authorization while connected.");
		authorization=(value!=null ? value : "");
	}

	public void SetHost(string value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall Host while connected.");
		host=(value!=null ? value : "");
	}

	public void SetPassword(string value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall Password while connected.");
		password=(value!=null ? value : "");
		// Changing the password rebuilds the authorization from the user and password, which
		// overwrites any value set through SetAuthorization.
		UpdateAuthorization();
	}

	public void SetPort(int value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall Port while connected.");
		port=value;
	}

	public void SetFirewallType(int value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall Type while connected.");
		firewallType=value;
		// A default port is filled in only when none was set: type 1 gets 80 and any other nonzero
		// type gets 1080. A port set later still overrides it.
		if(port==0 && value!=0) {
			port = value==1 ? 80 : 1080;
		}
	}

	public void SetUser(string value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall User while connected.");
		user=(value!=null ? value : "");
		UpdateAuthorization();
	}

	public void SetAutoDetect(bool value)
	{
		if(connected) throw new CryptoException(211, "Cannot change Firewall AutoDetect while connected.");
		autoDetect=value;
	}

	/// <summary>
	/// Unlike the connection fields, this value can change while connected, as can Domain, Label
	/// and Enabled.
	/// </summary>
	public void SetLocked(bool value)
	{
		locked=value;
	}

	public void SetDomain(string value)
	{
		domain=(value!=null ? value : "");
	}

	public void SetLabel(string value)
	{
		label=(value!=null ? value : "");
	}

	void UpdateAuthorization()
	{
		// With both fields empty there are no credentials, so the authorization is cleared instead
		// of encoding a lone colon.
		if(user.Length==0 && password.Length==0)
		{
			authorization="";
		}
		else
		{
			ByteEncoder encoder=new ByteEncoder(null,new object());
			encoder.UseFormat(1);
			encoder.SetLineLength(65535);
			// The credentials are joined as user:password in UTF-8 before encoding; for example,
			// user a with password b encodes the bytes of "a:b".
			encoder.PutInput(ByteArrayHelper.Utf8Bytes(user+":"+password));
			// A CryptoException from the transform is swallowed, so the authorization becomes
			// whatever Output returns at that point.
			try { encoder.Transform(2); } catch(CryptoException) {}
			authorization=ByteArrayHelper.Latin1Text(encoder.Output());
		}
	}

	public bool IsEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool value)
	{
		enabled=value;
	}

	public void SetConnected(bool value)
	{
		connected=value;
	}

	public override bool Equals(object obj)
	{
		if(this==obj) return true;
		if(!(obj is FirewallSettings2)) return false;
		FirewallSettings2 other=(FirewallSettings2)obj;
		// Compares every setting except connected and locked, so the same configuration matches
		// whether or not it is in use. The string fields start empty and their setters map null to
		// empty.
		return authorization.Equals(other.authorization) && host.Equals(other.host) && password.Equals(other.password)
			&& user.Equals(other.user) && domain.Equals(other.domain) && label.Equals(other.label)
			&& autoDetect==other.autoDetect && port==other.port && firewallType==other.firewallType && enabled==other.enabled;
	}

	public override int GetHashCode()
	{
		// XORs the hashes of the same fields that Equals compares, so equal objects get equal
		// hashes.
		return authorization.GetHashCode() ^ host.GetHashCode() ^ password.GetHashCode()
			^ user.GetHashCode() ^ domain.GetHashCode() ^ label.GetHashCode()
			^ autoDetect.GetHashCode() ^ port.GetHashCode() ^ firewallType.GetHashCode()
			^ enabled.GetHashCode();
	}
}

internal sealed class CommandLine:BaseCertificate {
	public CommandLine():this("","") {
	}

	string command="";
	string arguments="";
	public CommandLine(string cmd, string args) {
		command=cmd;
		arguments=args;
	}

	public void SetCommand(string value)
	{
		command=value;
	}

	public string GetCommand()
	{
		return command;
	}

	public void SetArguments(string value)
	{
		arguments=value;
	}

	public string GetArguments()
	{
		return arguments;
	}

	public void AppendArgument(string value)
	{
		// A space is added only between arguments, so the first value has no leading space; for
		// example, "-a" then "-b" gives "-a -b".
		if(arguments.Length>0)
		{
			arguments+=" ";
		}
		arguments+=value;
	}

	public bool IsCommand(string name)
	{
		// Compares name against the stored command with ByteArrayHelper.SameIgnoringCase.
		return ByteArrayHelper.SameIgnoringCase(name, command);
	}
} }
