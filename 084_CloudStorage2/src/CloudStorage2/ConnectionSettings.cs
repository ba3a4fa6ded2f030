using System;

namespace CloudStorage2
{
	#pragma warning disable 1591

	/// <summary>
	/// Each text setting lives in its own TextBuffer, created with the instance, so the buffers are
	/// present before any getter or setter runs.
	/// </summary>
	internal sealed class ConnectionSettings : ICloneable
	{
		private TextBuffer userName = new TextBuffer();

		private TextBuffer password = new TextBuffer();

		private TextBuffer authSource = new TextBuffer();

		private TextBuffer host = new TextBuffer();

		private int authMechanism;

		private TextBuffer replicaSet = new TextBuffer();

		private TextBuffer database = new TextBuffer();

		private TextBuffer appName = new TextBuffer();

		private TextBuffer certificatePath = new TextBuffer();

		private TextBuffer proxyHost = new TextBuffer();

		public void ClearAll()
		{
			userName.Q();
			password.Q();
			authSource.Q();
			host.Q();
			// Zero is within the range that SetAuthMechanism accepts, so a cleared instance still
			// holds a valid mechanism.
			authMechanism = 0;
			replicaSet.Q();
			database.Q();
			appName.Q();
			certificatePath.Q();
			proxyHost.Q();
		}

		public string GetUserName()
		{
			return userName.R();
		}

		public void SetUserName(string a)
		{
			userName.K(a);
		}

		public string GetPassword()
		{
			return password.R();
		}

		public void SetPassword(string a)
		{
			password.K(a);
		}

		public string GetAuthSource()
		{
			return authSource.R();
		}

		public void SetAuthSource(string a)
		{
			authSource.K(a);
		}

		public string GetHost()
		{
			return host.R();
		}

		public void SetHost(string a)
		{
			host.K(a);
		}

		public int GetAuthMechanism()
		{
			return authMechanism;
		}

		public void SetAuthMechanism(int a)
		{
			// The accepted range is 0 to 5 inclusive; on rejection the exception carries code 202
			// and the stored value stays unchanged.
			if (a < 0 || a > 5)
			{
				throw new CryptoException(202, "Invalid AuthMechanism, must be 0, 1, 2, 3, 4, or 5.");
			}
			authMechanism = a;
		}

		public string GetReplicaSet()
		{
			return replicaSet.R();
		}

		public void SetReplicaSet(string a)
		{
			replicaSet.K(a);
		}

		public string GetDatabase()
		{
			return database.R();
		}

		public void SetDatabase(string a)
		{
			database.K(a);
		}

		public string GetAppName()
		{
			return appName.R();
		}

		public void SetAppName(string a)
		{
			appName.K(a);
		}

		public string GetCertificatePath()
		{
			return certificatePath.R();
		}

		public void SetCertificatePath(string a)
		{
			certificatePath.K(a);
		}

		public string GetProxyHost()
		{
			return proxyHost.R();
		}

		public void SetProxyHost(string a)
		{
			proxyHost.K(a);
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy, then each TextBuffer is replaced by its own copy,
		/// so the clone and the original share no TextBuffer objects.
		/// </summary>
		public object Clone()
		{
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
			t.K(b.R());
			return t;
		}
	}
}
