/*
 * Base class for the crypto objects: it holds per-instance error, status, label and code-page
 * state, plus process-wide switches and byte constants. The static constructor fills the
 * line-ending arrays and detects the Mono runtime before any instance exists. The constructor
 * needs a non-null sync object, because SetError and ThrowPendingErrors lock on it.
 * ApplyConfigProperty maps named settings onto the static switches or the code-page state. The
 * class also provides string comparison and lenient integer parsing helpers that subclasses can
 * override or call.
 */
using System;

using System.Configuration;
using System.Globalization;

namespace CloudStorage2  {
internal class CryptoBase : IDisposable {

	protected static bool IsMono = false;
	public static bool IsMonoRuntime() { return IsMono; }
	/// <summary>
	/// True for Win32NT, Win32S, Win32Windows or WinCE; every other platform value gives false.
	/// </summary>
	public static bool IsWindowsPlatform() { return !(Environment.OSVersion.Platform != PlatformID.Win32NT && Environment.OSVersion.Platform != PlatformID.Win32S && 
		Environment.OSVersion.Platform != PlatformID.Win32Windows) || Environment.OSVersion.Platform == PlatformID.WinCE; }
	public static bool IsMacOSX() { return Environment.OSVersion.Platform == PlatformID.MacOSX; }

	public bool IsClosed = false;

	protected internal EncodingState CodePageState = new EncodingState(false);
	protected internal CryptoException Error = null;
	protected internal CryptoException SecondaryError = null;
	protected internal string Label = "";
	protected internal string Description = "";
	protected internal bool IsDisposed = false;
	protected internal object SyncRoot = null;
	/// <summary>
	/// Bit 1 is toggled by SetStatusFlag, and SetStatus replaces the whole value.
	/// </summary>
	protected internal int Status = 0;

	public static byte[] EmptyBytes = new byte[0];
	public static char[] EmptyChars = new char[0];
	public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	public static byte[] CarriageReturnBytes = new byte[1];
	public static byte[] LineFeedBytes = new byte[1];
	public static byte[] CrLfBytes = new byte[2];
	public static byte[] DoubleCrLfBytes = new byte[4];

	public static bool UsePlatformSecurity = true;

	/// <summary>
	/// 0 means neither option is set, 1 follows UsePlatformCryptoAPI and 2 follows
	/// UseInternalCryptoAPI.
	/// </summary>
	public static int CryptoApiMode = 0;
	public static bool UseFipsCompliantApi = false;
	public static bool Allow3DesInFips = false;
	protected internal static bool AllowWeakAlgorithms = true;
	protected internal static bool DefaultEnabled = true;
	protected internal static int RngAlgorithm = 1;

	static CryptoBase() {
		CarriageReturnBytes[0] = (byte)'\r';
		LineFeedBytes[0] = (byte)'\n';
		CrLfBytes[0] = (byte)'\r';
		CrLfBytes[1] = (byte)'\n';
		DoubleCrLfBytes[0] = (byte)'\r';
		DoubleCrLfBytes[1] = (byte)'\n';
		DoubleCrLfBytes[2] = (byte)'\r';
		DoubleCrLfBytes[3] = (byte)'\n';
		NewLineString = "\r\n";
		NewLineBytes = ByteArrayHelper.Utf8Bytes(NewLineString);
		PathSeparator = "\\";
		try {
			// Any exception is swallowed so this call can never make the type initializer fail.
			ConfigurationSettings.GetConfig("");
		} catch (Exception) {
		}
		try {
			if (Type.GetType("Mono.Runtime") != null) {
				IsMono = true;
				UsePlatformSecurity = IsWindowsPlatform(); // By default use internal security API on *NIX machines
			}
		} catch (TypeLoadException) {
		}
	}

	public void SetStatusFlag(bool enabled) { if (enabled) Status |= 1; else Status &= ~1; }
	public void SetStatus(int status) { Status = status; }
	/// <summary>
	/// True when any status bit is set or platform security is off, even if Status is 0.
	/// </summary>
	public bool HasStatus() { return Status != 0 || !UsePlatformSecurity; }

	public static string NewLineString;

	public virtual void SetLabel(string label) { Label = label; }
	public string GetLabel() { return Label; }
	public virtual void SetDescription(string description) { Description = description; }

	public static byte[] NewLineBytes;

	public static void SetUsePlatformSecurityApi(bool use) {
		if (use) {
			String msg = "The 'UsePlatformSecurityAPI' functionality is unavailable in current platform.";
			// Only enabling is refused, and only under Mono on a non-Windows platform; disabling
			// is always accepted.
			if (IsMonoRuntime() && !IsWindowsPlatform())
				throw new CryptoException(702, msg);
		}
		UsePlatformSecurity = use;
	}

	public static string PathSeparator;

	protected internal CryptoBase(object syncRoot) {
		// This runs first so that a null sync object throws 202 before the code page is set.
		SetSyncRoot(syncRoot);
		this.SetCodePage(GetCodePageMode());
	} 

	~CryptoBase() {
		try {
			Dispose();
		} catch {
		}
	}

	public void Dispose() {
		try {
			// A second call passes false, because IsDisposed was set by the first call.
			DisposeCore(!IsDisposed);
		} finally {
			// This is set in finally, so the object counts as disposed even when DisposeCore
			// throws.
			IsDisposed = true;
			GC.SuppressFinalize(this);
		}
	}

	public virtual void DisposeCore(bool disposing) {}
	public object GetSyncRoot() { return SyncRoot; }
	public virtual void SetSyncRoot(object syncRoot) {
		if (syncRoot == null) {
			throw new CryptoException(202, "Synchronization object cannot be null.");
		}
		SyncRoot = syncRoot;
	}

	protected internal virtual int GetCodePageMode() { 
		// A default encoding with code page 932 selects mode 1; any other code page selects mode
		// 0.
		if (ByteArrayHelper.DefaultEncoding().CodePage == 932) {
			return 1;
		} else {
			return 0;
		}
	}

	public virtual void OnOptionChanged(bool value) {
	}

	public virtual bool IsFinished() {
		return false;
	}

	public virtual void SetCodePage(int mode) { CodePageState.UseMode(mode); }
	public virtual int GetCodePage() { return CodePageState.Mode(); }
	public virtual void SetCharsetName(string charset) { CodePageState.UseCharsetSpec(charset); }
	public virtual string GetCharsetName() { return CodePageState.CharsetSpec(); }

	public virtual void SetError(Exception ex) {
		lock(SyncRoot) {
			// Null clears the stored error. Otherwise only the first error is kept until it is
			// cleared, and other exception types are wrapped in a CryptoException.
			if (ex == null) { 
				Error = null; 
			} else if (Error == null) {
				if (ex is CryptoException) { 
					Error = (CryptoException)ex; 
				} else {
					Error = new CryptoException(ex);
				}
			}
		}
	}

	protected internal CryptoException GetError() {
		return Error;
	}

	protected internal void ThrowPendingErrors() {
		lock(SyncRoot) {
			if (Error != null) {
				try {
					// Error is cleared in finally as it is thrown, so a pending SecondaryError
					// only surfaces on a later call.
					throw Error;
				} finally {
					Error = null;
				}
			}
			if (SecondaryError != null) {
				try {
					throw SecondaryError;
				} finally {
					SecondaryError = null;
				}
			}
		}
	}

	/// <summary>
	/// Each name either answers a query with the current value as text or applies the entry's value
	/// and returns an empty string. Boolean values are rendered as "True" or "False".
	/// </summary>
	protected internal virtual string ApplyConfigProperty(ConfigEntry entry) {
		if (entry.HasName("UsePlatformSecurityAPI")) {
			if (entry.IsQuery()) {
				return UsePlatformSecurity.ToString() ?? "";
			} else {
				SetUsePlatformSecurityApi(entry.AsBool());
			}		
		} else if (entry.HasName("UseInternalSecurityAPI") || entry.HasName("UseManagedSecurityAPI")) {
			if (entry.IsQuery()) {
				return (!UsePlatformSecurity).ToString() ?? "";
			} else {
				SetUsePlatformSecurityApi(!entry.AsBool());
			}		
		} else if (entry.HasName("UsePlatformCryptoAPI")) {
			if (entry.IsQuery()) {
				return CryptoApiMode == 1 ? "True" : "False";
			} else {
				// This shares CryptoApiMode with UseInternalCryptoAPI. Setting either option to
				// false resets the mode to 0, even when the other option set it.
				CryptoApiMode = entry.AsBool() ? 1 : 0;
			}		
		} else if (entry.HasName("UseInternalCryptoAPI")) {
			if (entry.IsQuery()) {
				return CryptoApiMode == 2 ? "True" : "False";
			} else {
				CryptoApiMode = entry.AsBool() ? 2 : 0;
			}		
		} else if (entry.HasName("Allow3DESInFIPS")) {
			if (entry.IsQuery()) {
				return Allow3DesInFips.ToString() ?? "";
			} else {
				Allow3DesInFips = entry.AsBool();
			}		
		} else if (entry.HasName("UseFIPSCompliantAPI")) {
			if (entry.IsQuery()) {
				return UseFipsCompliantApi.ToString() ?? "";
			} else {
				UseFipsCompliantApi = entry.AsBool();
				CryptoProvider.SetFipsMode(UseFipsCompliantApi);
			}		
		} else if (entry.HasName("CryptoProvider")) {
			if (entry.IsQuery()) {
				return CryptoProvider.GetDefaultProvider().GetProviderName();
			} else {
				CryptoProvider.SetDefaultProvider(entry.Value());
			}
		} else if (entry.HasName("charset") || entry.HasName("encoding")) {
			if (entry.IsQuery()) {
				return GetCharsetName();
			} else {
				SetCharsetName(entry.Text());
			}
		} else if (entry.HasName("charsetmode")) {
			if (entry.IsQuery()) {
				return GetCodePage().ToString() ?? "";
			} else {
				SetCodePage(entry.AsInt());
			}
		} else if (entry.HasName("AllowWeakAlgorithms")) {
			if (entry.IsQuery()) {
				return AllowWeakAlgorithms.ToString() ?? "";
			} else {
				AllowWeakAlgorithms = entry.AsBool();
			}									
		} else if (entry.HasName("RemoveInvalidCharsInURLPath")) {
			if (entry.IsQuery()) {
				return DefaultEnabled.ToString() ?? "";
			} else {
				DefaultEnabled = entry.AsBool();
			}				
		} else if (entry.HasName("RNGAlgorithm")) {
			if (entry.IsQuery()) {
				return RngAlgorithm.ToString() ?? "";
			} else {
				RngAlgorithm = entry.AsInt();
			}				
		} else {
			// Names that match no branch throw error 202 for both queries and sets.
			throw new CryptoException(202, "Unknown config property name \"" + entry.WithoutTarget() + "\".");
		}
		return "";
	}

	public virtual string ApplyConfigProperty(string config) {
		return ApplyConfigProperty(new ConfigEntry(config));
	}

	public virtual void ReportError(CryptoException err) {
		if (err != null) {
			// A null error is reported as code 0 with the text "OK".
			FireError(err.Code(), err.MessageText());
		} else {
			FireError(0, "OK");
		}
	}

	public virtual void FireError(int code, string desc) {
	}

	public virtual int GetStringLength(string text) { return text.Length; }
	public virtual int CompareOrdinal(string first, string second) {
		return String.Compare(first, second, StringComparison.Ordinal); 
	}

	public virtual int CompareIgnoreCase(string first, string second) {
		// Both strings are lowercased with the invariant culture before the ordinal compare.
		return CompareOrdinal(first.ToLower(CultureInfo.InvariantCulture), second.ToLower(CultureInfo.InvariantCulture));
	}

	public virtual int CompareIgnoreCasePrefix(string first, string second, int length) {
		// Each string is cut to at most length characters. For example, "ABCdef" and "abcXYZ" with
		// length 3 both become "abc" and compare as 0, while "ab" against "abc" gives a negative
		// result.
		int firstLength = Math.Min(first.Length, length);
		int secondLength = Math.Min(second.Length, length);
		return CompareOrdinal(ByteArrayHelper.SubstringBetween(first.ToLower(CultureInfo.InvariantCulture), 0, firstLength), ByteArrayHelper.SubstringBetween(second.ToLower(CultureInfo.InvariantCulture), 0, secondLength));
	}

	public virtual int ComparePrefix(string first, string second, int length) {
		int firstLength = Math.Min(first.Length, length);
		int secondLength = Math.Min(second.Length, length);
		return CompareOrdinal(ByteArrayHelper.SubstringBetween(first, 0, firstLength), ByteArrayHelper.SubstringBetween(second, 0, secondLength));
	}

	/// <summary>
	/// Parses an optional sign followed by leading digits and ignores the rest. Empty or null
	/// input, a string with no digits, or overflow all give 0, because int.Parse throws and the
	/// catch returns 0.
	/// </summary>
	public int ParseInt(string s) {
		if (s == null || s.Length == 0)
			return 0;
		int i = 0;
		int j = 0;
		if ('-' == s[0])
			i++;
		else if ('+' == s[0])
			i++;
		j = i;
		// The loop stops at the first non-digit. For "42abc", i=0 and j=2, so "42" is parsed and
		// the result is 42.
		for (; j < s.Length; j++) {
			if (s[j] < '0' || s[j] > '9') {
				break;
			}
		}
		try {
			// Stepping back one character puts the minus sign into the parsed span. For "-12", i
			// goes from 1 back to 0 and j=3, so "-12" is parsed. A leading plus is left out of the
			// span.
			if ('-' == s[0])
				i--;				
			return int.Parse(ByteArrayHelper.SubstringBetween(s, i, j));
		} catch (Exception) {
			return 0;
		}
	}

	/// <summary>
	/// Same steps as ParseInt but with long range; out-of-range or digitless input returns 0.
	/// </summary>
	public long ParseLong(string s) {
		if (s == null || s.Length == 0)
			return 0;
		int i = 0;
		int j = 0;
		if ('-' == s[0])
			i++;
		else if ('+' == s[0])
			i++;
		j = i;
		for (; j < s.Length; j++) {
			if (s[j] < '0' || s[j] > '9') {
				break;
			}
		}
		try {
			if ('-' == s[0])
				i--;
			return long.Parse(ByteArrayHelper.SubstringBetween(s, i, j));
		} catch (Exception) {
			return 0;
		}
	}
} // End of class

} // End of namespace
