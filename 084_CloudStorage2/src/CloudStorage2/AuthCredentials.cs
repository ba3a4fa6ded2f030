/*
 * Holds the host, port, user name, password, scheme and mode used to authenticate a connection,
 * and keeps a prepared Authorization header in step with the name and password. Setting the name
 * or password rebuilds the header under the current scheme, while changing the scheme clears it.
 * Static helpers read proxy settings from the Windows Internet Settings registry key and test a
 * host, port or scheme against a semicolon-separated bypass list that may hold '*' wildcards.
 */
using System;
using System.Globalization;
using CloudStorage2;


namespace CloudStorage2
{
	internal sealed class AuthCredentials : BaseCertificate
    {
        #region Fields

        public string AuthorizationHeader;

		private string password;

		private int port;

		private string host;

		private int mode;

		private string userName;

		private int scheme;

		private string realm;

		private bool preAuthenticated;

		private bool useDefaultCredentials;		
		

		#endregion
		#region Constructors

		/// <summary>
		/// Defaults are port 80, scheme 0 ("Basic"), mode 0 and useDefaultCredentials true; the
		/// other constructors chain here first.
		/// </summary>
		public AuthCredentials()
        {
			AuthorizationHeader = "";
			password = "";
			port = 80;
			host = "";
			mode = 0;
			userName = "";
			scheme = 0;
			realm = "";
			preAuthenticated = false;
			useDefaultCredentials = true;
		}

		public AuthCredentials(string host, int port) : this(host, port, "", "", 0, false)
        {
		}

		public AuthCredentials(string host, int port, string userName, string password) : this(host, port, userName, password, 0, false)
        {
		}

		/// <summary>
		/// Scheme is still 0 here, so the header is built as Basic. SetPassword runs while userName
		/// is still empty, and SetUserName then rebuilds the header from both values.
		/// </summary>
		public AuthCredentials(string host, int port, string userName, string password, int mode, bool preAuthenticated) : this()
		{
            this.SetHost(host);
			SetPassword(password);
			SetPort(port);
			SetMode(mode);
			this.SetUserName(userName);
			SetPreAuthenticated(preAuthenticated);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Unknown numbers give an empty string; for example 4 gives "NTLM".
		/// </summary>
		public static string SchemeToName(int scheme)
        {
			switch (scheme)
            {
				case 0:
					return "Basic";
				case 1:
					return "Digest";
				case 2:
					return "Proprietary";
				case 3:
					return "None";
				case 4:
					return "NTLM";
				case 5:
					return "Negotiate";
				case 6:
					return "Automatic";
                default:
					return "";
            }
		}

		/// <summary>
		/// Off Windows this returns an empty string without calling the resolver.
		/// </summary>
		public static string EncodeForRequest(string url, TextBuffer buffer)
        {
			if (!CryptoBase.IsWindowsPlatform())
            {
				return "";
            }
            return WinHttpProxyResolver.FindProxyForUrl(url, buffer);
		}

		/// <summary>
		/// Returns true only when the registry value reads exactly "1". A failed read gives false,
		/// or a CryptoException with code 0 when throwOnError is set.
		/// </summary>
		public static bool IsProxyEnabled(bool throwOnError)
        {
			try
			{
				return RegistryReader.ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyEnable").Equals("1");
			}
			catch (Exception ex)
			{
				if (throwOnError)
				{
					throw new CryptoException(0, CryptoException.ExceptionMessage(ex));
				}
			}
            return false;
		}

		public static string GetProxyServer(bool throwOnError)
        {
			try
			{
				return RegistryReader.ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyServer");
			}
			catch (Exception ex)
			{
				if (throwOnError)
				{
					throw new CryptoException(0, CryptoException.ExceptionMessage(ex));
				}
			}
            return "";
		}

		/// <summary>
		/// Any failure while reading or matching is swallowed and reported as not bypassed.
		/// </summary>
		public static bool IsProxyBypassed(string host, int port, string scheme)
        {
			try
			{
				string bypassList = RegistryReader.ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyOverride");
				return MatchesBypassList(bypassList, host, port, scheme);
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Checks run in this order: scheme entries, then port entries, then exact host entries,
		/// then wildcard host entries. Entries are trimmed and lower-cased first, so " LocalHost ;"
		/// matches host "localhost".
		/// </summary>
		public static bool MatchesBypassList(string bypassList, string host, int port, string scheme)
        {
			try
			{
				if (bypassList == null || bypassList.Trim().Length == 0)
				{
					return false;
				}
				string[] entries = bypassList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < entries.Length; i++)
				{
					entries[i] = entries[i].Trim().ToLower(CultureInfo.InvariantCulture);
				}
				if (entries.Length == 0)
				{
					return false;
				}
				if (scheme != null && scheme.Trim().Length != 0)
				{
					scheme = scheme.Trim().ToLower(CultureInfo.InvariantCulture);
					if (!scheme.EndsWith("://", StringComparison.Ordinal))
					{
						scheme += "://";
					}
					for (int j = 0; j < entries.Length; j++)
					{
						if (entries[j].Equals(scheme))
						{
							return true;
						}
					}
				}
				// The port is compared as its decimal text, so 8080 matches an entry "8080".
				if (port > 0)
				{
					for (int k = 0; k < entries.Length; k++)
					{
						if (entries[k].Equals(port.ToString() ?? ""))
						{
							return true;
						}
					}
				}
				if (host != null && host.Trim().Length > 0)
				{
					host = host.Trim().ToLower(CultureInfo.InvariantCulture);
					for (int l = 0; l < entries.Length; l++)
					{
						if (entries[l].ToLower(CultureInfo.InvariantCulture).Equals(host))
						{
							return true;
						}
						// Example: entry "*.example.com" with host "api.example.com". The leading
						// star is stripped, ".example.com" is found at index 3, and remaining
						// becomes ".example.com". The next pass has no star left, so it compares
						// the two strings for equality and they match.
						if (entries[l].Contains("*"))
						{
							bool matched = false;
							string remaining = host;
							string pattern = entries[l];
							// The loop stops when either string runs out. If it exits that way
							// with matched still false, the entry does not match.
							while (remaining.Length > 0 && pattern.Length > 0)
							{
								if (pattern == "*")
								{
									matched = true;
									break;
								}
								// A run of stars is skipped, and remaining jumps to the first
								// place the next literal segment occurs; only that first
								// occurrence is tried.
								if (pattern[0] == '*')
								{
									while (pattern.Length > 0 && pattern[0] == '*')
									{
										pattern = ByteArrayHelper.SubstringStartingAt(pattern, 1);
									}
									if (pattern.Length == 0)
									{
										matched = true;
										break;
                                    }
									int starIndex = pattern.IndexOf("*", StringComparison.Ordinal);
									string literal = (starIndex < 0) ? pattern : ByteArrayHelper.SubstringBetween(pattern, 0, starIndex);
									int literalIndex = remaining.IndexOf(literal, StringComparison.Ordinal);
									if (literalIndex < 0)
									{
                                        break;
									}
									remaining = ByteArrayHelper.SubstringStartingAt(remaining, literalIndex);
								}
								else
								{
									// Without a leading star, the literal text up to the next star
									// must equal the start of remaining. With no star left, the
									// whole rest of the pattern must equal remaining.
									int prefixLength = pattern.IndexOf("*", StringComparison.Ordinal);
									if (prefixLength < 0)
									{
										matched = pattern.Equals(remaining);
										break;
									}
									if (remaining.Length >= prefixLength && ByteArrayHelper.SubstringBetween(remaining, 0, prefixLength).Equals(ByteArrayHelper.SubstringBetween(pattern, 0, prefixLength)))
									{
										remaining = ByteArrayHelper.SubstringStartingAt(remaining, prefixLength);
										pattern = ByteArrayHelper.SubstringStartingAt(pattern, prefixLength);
									}
									else
									{
										break;
									}
								}
							}
							if (matched)
							{
								return true;
							}
						}
					}
				}
				return false;
			}
			catch (Exception)
			{
			}
			return false;
		}

		public string CurrentSchemeName()
        {
            return AuthCredentials.SchemeToName(scheme);
		}

		public int CurrentScheme()
        {
            return scheme;
		}

		public string GetHeader()
        {
            return AuthorizationHeader;
		}

		public string GetPassword()
        {
            return password;
		}

		public int GetPort()
        {
            return port;
		}

		public string GetHost()
        {
            return host;
		}

		public int GetMode()
        {
            return mode;
		}

		/// <summary>
		/// Mode 0 is reported as 3 when useDefault is true; for example GetModeOrDefault(true) with
		/// mode 0 returns 3.
		/// </summary>
		public int GetModeOrDefault(bool useDefault)
        {
			if (mode == 0 & useDefault)
			{
				return 3;
			}
            return mode;
		}

		public string GetUserName()
        {
            return userName;
		}

		public bool GetPreAuthenticated()
        {
            return preAuthenticated;
		}

		/// <summary>
		/// Only a real change clears the header, and the header is not rebuilt until the name or
		/// password is set again. Switching to 3 ("None") also blanks the name and password.
		/// </summary>
		public void SetScheme(int value)
        {
			if (scheme != value)
			{
				this.AuthorizationHeader = "";
				if (value == 3)
				{
					userName = (password = "");
				}
			}
			scheme = value;
		}

		/// <summary>
		/// Assigns the fields directly rather than going through SetScheme, so the supplied header
		/// is kept while the scheme becomes 2 ("Proprietary").
		/// </summary>
		public void SetProprietaryHeader(string value)
        {
			AuthorizationHeader = ((value == null) ? "" : value);
			scheme = 2;
		}

		/// <summary>
		/// Null becomes an empty string before the header is recomputed.
		/// </summary>
		public void SetPassword(string value)
        {
			password = (value ?? "");
			this.UpdateAuthorizationHeader();
		}

		public void SetPort(int value)
        {
			port = value;
		}

		public void SetHost(string value)
        {
			host = ((value != null) ? value : "");
		}

		public void SetMode(int value)
        {
			mode = value;
		}

		public void SetUserName(string value)
        {
			userName = (value ?? "");
			this.UpdateAuthorizationHeader();
		}

		public void SetUseDefaultCredentials(bool value)
        {
			useDefaultCredentials = value;
		}

		public void SetRealm(string value)
        {
			realm = value;
		}

		public string GetRealm()
        {
            return realm;
		}

		public void SetPreAuthenticated(bool value)
        {
			preAuthenticated = value;
		}

		private void UpdateAuthorizationHeader()
        {
			// With either part missing the header is cleared; the Basic case below rebuilds it when
			// one of them is present, and with neither it stays empty.
			if (userName.Length == 0 || password.Length == 0)
			{
				AuthorizationHeader = "";
				if (userName.Length == 0 && password.Length == 0) return;
			}
			// Only scheme 0 builds a header. Schemes 1 and 4, and any other value, leave the
			// header as the check above left it.
			switch (scheme)
            {
				case 0:
					// For example, user "u" and password "p" give "Basic " followed by Base64 of
					// the UTF-8 bytes of "u:p".
					AuthorizationHeader = "Basic " + Convert.ToBase64String(ByteArrayHelper.Utf8Bytes(userName + ":" + password));
                    break;
				case 1:
                    break;
				case 4:
                    break;
            }
        }

		#endregion
		
		#region ICloneable Members

		/// <summary>
		/// Member-wise copy; every field is a string or a value type, so changing the copy's fields
		/// does not affect the original.
		/// </summary>
		public override object Clone()
        {
            return MemberwiseClone();
        }

		#endregion
	}
}
