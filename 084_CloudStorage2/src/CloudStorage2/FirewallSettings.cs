/*
 * Holds the settings for reaching a host through a firewall or proxy: host, port, type,
 * credentials and some flags. Most connection setters throw CodecException 211 while the connected
 * flag is set, and only SetConnected changes that flag. Changing the user or password rebuilds the
 * authorization string from "user:password". Setting a nonzero type while the port is still 0
 * fills in a default port. Equals and GetHashCode use the same set of fields, and neither includes
 * connected or useAuthentication.
 */
using System;

namespace CloudStorage2
{
	internal sealed partial class FirewallSettings : BaseStream
	{
		/// <summary>
		/// Blocks the connection setters while true. Only SetConnected changes it.
		/// </summary>
		private bool connected = false;

		/// <summary>
		/// Normally built by UpdateAuthorization. A value given to SetAuthorization is replaced by
		/// the next SetUser or SetPassword call.
		/// </summary>
		private string authorization = "";

		private string host = "";

		private string password = "";

		private int port = 0;

		private int firewallType = 0;

		private string user = "";

		private bool autoDetect = false;

		private string description = "";

		private string statusText = "";

		private bool enabled = true;

		/// <summary>
		/// Unlike the connection fields, this flag can change while connected. It is left out of
		/// Equals and GetHashCode.
		/// </summary>
		private bool useAuthentication = false;

		public FirewallSettings()
		{
		}

		public string GetAuthorization()
		{
			return this.authorization;
		}

		public string GetHost()
		{
			return this.host;
		}

		public string GetPassword()
		{
			return this.password;
		}

		public int GetPort()
		{
			return this.port;
		}

		public int GetFirewallType()
		{
			return this.firewallType;
		}

		public string GetUser()
		{
			return this.user;
		}

		public bool IsConnected()
		{
			return this.connected;
		}

		public bool GetAutoDetect()
		{
			return this.autoDetect;
		}

		public bool GetUseAuthentication()
		{
			return this.useAuthentication;
		}

		public string GetDescription()
		{
			return this.description;
		}

		public string GetStatusText()
		{
			return this.statusText;
		}

		public void SetAuthorization(string value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall Authorization while connected.");
			}
			this.authorization = value ?? "";
		}

		public void SetHost(string value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall Host while connected.");
			}
			this.host = value ?? "";
		}

		public void SetPassword(string value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall Password while connected.");
			}
			this.password = value ?? "";
			// Rebuilds the authorization so it always follows the current credentials.
			this.UpdateAuthorization();
		}

		public void SetPort(int value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall Port while connected.");
			}
			this.port = value;
		}

		public void SetFirewallType(int value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall Type while connected.");
			}
			this.firewallType = value;
			// A default port is filled in only when no port has been set. For example,
			// SetFirewallType(1) with port 0 gives 80, and any other nonzero type gives 1080. A
			// port set earlier is kept, and type 0 never changes the port.
			if (this.port == 0 && value != 0)
			{
				this.port = ((value == 1) ? 80 : 1080);
			}
		}

		public void SetUser(string value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall User while connected.");
			}
			this.user = value ?? "";
			this.UpdateAuthorization();
		}

		public void SetAutoDetect(bool value)
		{
			if (this.connected)
			{
				throw new CodecException(211, "Cannot change Firewall AutoDetect while connected.");
			}
			this.autoDetect = value;
		}

		public void SetUseAuthentication(bool value)
		{
			// This setter and the description and status setters below do not check the connected
			// flag.
			this.useAuthentication = value;
		}

		public void SetDescription(string value)
		{
			this.description = value;
		}

		public void SetStatusText(string value)
		{
			this.statusText = value;
		}

		private void UpdateAuthorization()
		{
			// With no user and no password, the authorization is empty and the encoder is not run.
			if (this.user.Length == 0 && this.password.Length == 0)
			{
				this.authorization = "";
				return;
			}
			CharsetConverter encoder = new CharsetConverter(null, new object());
			encoder.SetFormat(1);
			encoder.SetLineLength(65535);
			// User and password are joined with a colon and encoded as UTF-8, so user "a" and
			// password "b" become the bytes of "a:b".
			encoder.SetInput(StringUtil.EncodeUtf8(this.user + ":" + this.password));
			try
			{
				// A CodecException is swallowed here, and the authorization is then taken from
				// whatever output the converter holds.
				encoder.Process(2);
			}
			catch (CodecException)
			{
			}
			this.authorization = StringUtil.DecodeUtf8Bytes(encoder.GetOutput());
		}

		public bool IsEnabled()
		{
			return this.enabled;
		}

		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		public void SetConnected(bool value)
		{
			this.connected = value;
		}

		/// <summary>
		/// Compares all the string fields, then autoDetect, port, firewallType and enabled. It
		/// ignores connected and useAuthentication, so two instances that differ only in those
		/// fields are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}
			if (!(obj is FirewallSettings))
			{
				return false;
			}
			FirewallSettings other = (FirewallSettings)obj;
			if (!this.authorization.Equals(other.authorization) || !this.host.Equals(other.host) || !this.password.Equals(other.password) || !this.user.Equals(other.user) || !this.description.Equals(other.description) || !this.statusText.Equals(other.statusText))
			{
				return false;
			}
			if (this.autoDetect != other.autoDetect || this.port != other.port || this.firewallType != other.firewallType || this.enabled != other.enabled)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// XORs the hashes of exactly the fields Equals compares, so objects that are equal
			// always get the same hash.
			return this.authorization.GetHashCode() ^ this.host.GetHashCode() ^ this.password.GetHashCode() ^ this.user.GetHashCode() ^ this.description.GetHashCode() ^ this.statusText.GetHashCode() ^ this.autoDetect.GetHashCode() ^ this.port.GetHashCode() ^ this.firewallType.GetHashCode() ^ this.enabled.GetHashCode();
		}
	}
}
