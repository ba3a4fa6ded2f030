/*
 * Holds connection values: nine TextBuffer fields read and written as strings through Get/Set
 * pairs, plus an integer authMechanism limited to 0 through 5. ClearAll calls Reset on every
 * buffer and zeroes authMechanism. Clone gives a copy with its own buffers, so changing one
 * instance never alters the other.
 */
using System;

namespace CloudStorage2
{
	#pragma warning disable 1591

	internal sealed class ConnectionSettings : ICloneable
	{
		private TextBuffer userName = new TextBuffer();

		private TextBuffer password = new TextBuffer();

		private TextBuffer authSource = new TextBuffer();

		private TextBuffer host = new TextBuffer();

		/// <summary>
		/// This is the only field not kept in a TextBuffer. SetAuthMechanism holds it within 0 to
		/// 5, and a new or cleared instance holds 0.
		/// </summary>
		private int authMechanism;

		private TextBuffer replicaSet = new TextBuffer();

		private TextBuffer database = new TextBuffer();

		private TextBuffer appName = new TextBuffer();

		private TextBuffer certificatePath = new TextBuffer();

		private TextBuffer proxyHost = new TextBuffer();

		public void ClearAll()
		{
			userName.Reset();
			password.Reset();
			authSource.Reset();
			host.Reset();
			// Zero lies inside the range SetAuthMechanism accepts, so a cleared instance still
			// holds a value the setter would allow.
			authMechanism = 0;
			replicaSet.Reset();
			database.Reset();
			appName.Reset();
			certificatePath.Reset();
			proxyHost.Reset();
		}

		public string GetUserName()
		{
			return userName.AsString();
		}

		public void SetUserName(string a)
		{
			userName.SetTo(a);
		}

		public string GetPassword()
		{
			return password.AsString();
		}

		public void SetPassword(string a)
		{
			password.SetTo(a);
		}

		public string GetAuthSource()
		{
			return authSource.AsString();
		}

		public void SetAuthSource(string a)
		{
			authSource.SetTo(a);
		}

		public string GetHost()
		{
			return host.AsString();
		}

		public void SetHost(string a)
		{
			host.SetTo(a);
		}

		public int GetAuthMechanism()
		{
			return authMechanism;
		}

		public void SetAuthMechanism(int a)
		{
			// For example, 5 is stored, while 6 or -1 throws before the assignment and leaves the
			// previous value in place.
			if (a < 0 || a > 5)
			{
				throw new CryptoException(202, "Invalid AuthMechanism, must be 0, 1, 2, 3, 4, or 5.");
			}
			authMechanism = a;
		}

		public string GetReplicaSet()
		{
			return replicaSet.AsString();
		}

		public void SetReplicaSet(string a)
		{
			replicaSet.SetTo(a);
		}

		public string GetDatabase()
		{
			return database.AsString();
		}

		public void SetDatabase(string a)
		{
			database.SetTo(a);
		}

		public string GetAppName()
		{
			return appName.AsString();
		}

		public void SetAppName(string a)
		{
			appName.SetTo(a);
		}

		public string GetCertificatePath()
		{
			return certificatePath.AsString();
		}

		public void SetCertificatePath(string a)
		{
			certificatePath.SetTo(a);
		}

		public string GetProxyHost()
		{
			return proxyHost.AsString();
		}

		public void SetProxyHost(string a)
		{
			proxyHost.SetTo(a);
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy, then each TextBuffer is replaced by its own copy,
		/// so the clone and the original share no TextBuffer objects.
		/// </summary>
		public object Clone()
		{
			// authMechanism is an int, so this shallow copy already gives the clone its own value;
			// only the buffer references are replaced below.
			ConnectionSettings c = (ConnectionSettings)MemberwiseClone();
			c.userName = CopyBuffer(userName);
			c.password = CopyBuffer(password);
			c.authSource = CopyBuffer(authSource);
			c.host = CopyBuffer(host);
			c.replicaSet = CopyBuffer(replicaSet);
			c.database = CopyBuffer(database);
			c.appName = CopyBuffer(appName);
			c.certificatePath = CopyBuffer(certificatePath);
			c.proxyHost = CopyBuffer(proxyHost);
			return c;
		}

		private static TextBuffer CopyBuffer(TextBuffer b)
		{
			TextBuffer t = new TextBuffer();
			// The copy goes through the string form, so the new buffer holds whatever AsString
			// returns for the source.
			t.SetTo(b.AsString());
			return t;
		}
	}
}
