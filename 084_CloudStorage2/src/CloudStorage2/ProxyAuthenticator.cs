namespace CloudStorage2
{
	using System;
	
	internal sealed class ProxyAuthenticator : BaseStream
	{
		public string AuthorizationHeader = "";
		
		private string password = "";
		private int port = 80;
		private string host = "";
		private int mode = 0;
		private string userName = "";
		private int scheme = 0;
		private string challenge = "";
		private bool preAuthenticate = false;
		private bool enabled = true;
		
		public ProxyAuthenticator()
		{}

		public ProxyAuthenticator(string host, int port)
				: this(host, port, "", "", 0, false)
		{}
		
		public ProxyAuthenticator(string host, int port, string userName, string password)
				: this(host, port, userName, password, 0, false)
		{}
		
		public ProxyAuthenticator(string host, int port, string userName, string password, int mode, bool preAuthenticate)
		{
			SetHost(host);
			SetPassword(password);
			SetPort(port);
			SetMode(mode);
			SetUserName(userName);
			SetPreAuthenticate(preAuthenticate);
		}

		public string GetSchemeName()
		{
			return ToSchemeName(scheme);
		}

		public int GetScheme()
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
		
		public int GetModeOrDefault(bool useDefault)
		{
			if (mode == 0 & useDefault)
			{
				// A mode of 0 is reported as 3 only when the caller asks for a default; any other
				// mode is returned unchanged.
				return 3;
			}
			else
			{
				return mode;
			}
			
		}
		
		public string GetUserName()
		{
			return userName;
		}
		
		public bool IsPreAuthenticated()
		{
			return preAuthenticate;
		}
		
		public void SetScheme(int value)
		{
			// The cached header belongs to the old scheme, so it is cleared only when the scheme
			// actually changes; switching to 3 also drops the credentials.
			if (scheme != value)
			{
				AuthorizationHeader = "";
				if (value == 3)
				{
					userName = password = "";
				}
			}
			
			scheme = value;
		}

		public void SetProprietaryHeader(string value)
		{
			AuthorizationHeader = value == null ? "" : value;
			// The header is stored before the scheme is set, and setting the scheme directly
			// avoids SetScheme, which would clear the header just stored.
			scheme = 2;
		}
		
		public void SetPassword(string value)
		{
			password = StringUtil.OrEmpty(value);
			UpdateAuthorizationHeader();
		}
		
		public void SetPort(int value)
		{
			port = value;
		}
		
		public void SetHost(string value)
		{
			host = (value != null ? value : "");
		}
		
		public void SetMode(int value)
		{
			mode = value;
		}
		
		public void SetUserName(string value)
		{
			userName = StringUtil.OrEmpty(value);
			UpdateAuthorizationHeader();
		}
		
		public void SetEnabled(bool value)
		{
			enabled = value;
		}

		public void SetChallenge(string value)
		{
			challenge = value;
		}

		public string GetChallenge()
		{
			return challenge;
		}

		public void SetPreAuthenticate(bool value)
		{
			preAuthenticate = value;
		}
		
		public static string ToSchemeName(int value)
		{
			// Returns a friendly name for an authentication scheme value, e.g. 0 returns "Basic" and 3 returns "None".
			switch (value)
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
		
		public static string CreateAuthHeader(string value, TextBuilder3 builder)
		{
			if (CryptoProviderBase.IsWindows())
			{
				TextBuffer log = new TextBuffer();
				string proxy = WinHttpProxyResolver.FindProxyForUrl(value, log);
				builder.Append(log.AsString());
				return proxy;
			}
			else
			{
				return "";
			}
		}
		
		public static bool IsProxyEnabled(bool throwOnError)
		{
			bool result;
			
			try
			{
				result = RegistryReader.ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyEnable").Equals("1");
			}
			catch (Exception ex)
			{
				// The failure is rethrown as a CodecException only when the caller asks for it;
				// otherwise it is reported as the proxy being off.
				if (throwOnError)
				{
					throw new CodecException(0, CodecException.FormatMessage(ex));
				}
				else
				{
					result = false;
				}

			}
			
			return result;
		}

		public static string GetProxyServer(bool throwOnError)
		{
			// Obtain the ProxyServer value from Windows registry that indicates the address of the proxy server.
			string result;
			try
			{
				result = RegistryReader.ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyServer");
			}
			catch (Exception ex)
			{
				if (throwOnError)
				{
					throw new CodecException(0, CodecException.FormatMessage(ex));
				}
				else
				{
					result = "";
				}
			}
			return result;
		}

		public static bool IsProxyBypassed(string host, int port, string protocol)
		{
			// Returns whether or not the proxy server is bypassed for the input host, port and/or protocol.
			
			try
			{
				string bypassList = RegistryReader.ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyOverride");
				return MatchesBypassList(bypassList, host, port, protocol);
			}
			catch
			{
				return false;
			}
		}
		
		public static bool MatchesBypassList(string c, string e, int h, string k)
		{
			// Returns whether or not the proxy server is bypassed for the input host, port and/or protocol, given an exception list.
			
			try
			{
				if (c == null || c.Trim().Length == 0)
				{
					return false;
				}
				
				// split the semicolon-separated list of exceptions into an array
				string[] m = c.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				
				for (int p = 0; p < m.Length; p++)
				{
					// Entries are trimmed and lower-cased once here so that the protocol, port and
					// host checks below can all use plain equality.
					m[p] = m[p].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
				}
				
				if (m.Length == 0)
				{
					return false;
				}
				
				// check the protocol scheme exceptions first, if specified
				if (k != null && k.Trim().Length > 0)
				{
					k = k.Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
					if (!k.EndsWith("://", StringComparison.Ordinal))
					{
						k += "://";
					}
					for (int s = 0; s < m.Length; s++)
					{
						if (m[s].Equals(k))
						{
							return true;
						}
					}
				}
				
				// check the port exceptions next, if specified
				if (h > 0)
				{
					// A port entry matches only when it is the bare number, e.g. "8080"; an entry
					// such as "host:8080" is never treated as a port here.
					for (int ab = 0; ab < m.Length; ab++)
					{
						if (m[ab].Equals(h.ToString()))
						{
							return true;
						}
					}
				}
				
				// check the host exceptions last, if specified
				if (e != null && e.Trim().Length > 0)
				{
					e = e.Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
					for (int af = 0; af < m.Length; af++)
					{
						if (m[af].ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals(e))
						{
							return true;
						}
						if (m[af].Contains("*"))
						{
							// wildcard scan - compare each character of the exception with each of the given host, from left to right
							// note: this is a very basic regex implementation that handles all of the asterisk use cases given on MSDN
							// for comprehensive regex support, use a C# regular expression library (adds complexity and dependencies)
							bool isMatch = false;
							string strHost = e;
							string strExcp = m[af];
							
							// Each pass consumes a literal run or a wildcard from the front of the
							// exception and the matching part of the host, so both strings only
							// shrink and the loop always ends.
							while (strHost.Length > 0 && strExcp.Length > 0)
							{
								if (strExcp == "*")
								{
									// wildcard: remaining text in host will be ignored
									isMatch = true;
									break;
								}
								
								if (strExcp[0] == '*')
								{
									// wildcard: ignore all succedding wildcards in exception
									// if at end of host but not at end of exception, no match
									// if at end of both host and exception (without encountering end-of wildcard earlier), no match
									// if at end of host and only one wildcard left on the exception chain, match
									while (strExcp.Length > 0 && strExcp[0] == '*')
									{
										strExcp = StringUtil.TextFrom(strExcp, 1);
									}
									
									// Trailing asterisks match whatever host text remains,
									// including none.
									if (strExcp.Length == 0)
									{
										isMatch = true;
										break;
									}
								
									// find the first occurrence of the rest of exception string within host
									int pos = strExcp.IndexOf("*", StringComparison.Ordinal);
									// Only the literal text up to the next asterisk is searched
									// for, e.g. "*abc*def" searches the host for "abc" and leaves
									// "*def" for a later pass.
									string subexcp = (pos < 0) ? strExcp : StringUtil.Slice(strExcp, 0, pos);
									int host_index = strHost.IndexOf(subexcp, StringComparison.Ordinal);
									
									if (host_index < 0)
									{
										// wildcard match for subexception not found in host
										break;
									}
									
									// chop off the end of the host string, i.e. allow the wildcard to "eat" it
									strHost = StringUtil.TextFrom(strHost, host_index);
								}
								else
								{
									// non-wildcard: compare each character of exception string with host string, from left to right
									int pos = strExcp.IndexOf("*", StringComparison.Ordinal);
									
									if (pos < 0)
									{
										// entire remainder of exception matches
										isMatch = strExcp.Equals(strHost);
										break;
									}
									
									// A host shorter than pos characters cannot match, so the
									// entry counts as no match and later entries are still tested.
									if (strHost.Length >= pos && StringUtil.Slice(strHost, 0, pos).Equals(StringUtil.Slice(strExcp, 0, pos)))
									{
										// characters matched, chop and continue
										strHost = StringUtil.TextFrom(strHost, pos);
										strExcp = StringUtil.TextFrom(strExcp, pos);
									}
									else
									{
										break;
									}
								}
							}
							
							if (isMatch)
							{
								return true;
							}
						}
					}
				}
				
				return false;
			}
			catch
			{
				return false;
			}
		}
		
		private void UpdateAuthorizationHeader()
		{
			// Both the user name and the password must be non-empty; otherwise any earlier header
			// is cleared.
			if (userName.Length == 0 || password.Length == 0)
			{
				AuthorizationHeader = "";
				return;
			}
			
			switch (scheme)
			{
				case 0:
					// Only scheme 0 builds a header here; for schemes 1 and 4 the existing header
					// is left as it is.
					AuthorizationHeader = "Basic " + Convert.ToBase64String(StringUtil.GetBytes(userName + ":" + password));
					break;
				case 1:
					
					break;
				case 4:
					break;
			}
		}

		public override object Clone()
		{
			// This is a shallow copy, so the clone starts with the same header, credentials and
			// challenge as the original.
			return MemberwiseClone();
		}
	}
}
