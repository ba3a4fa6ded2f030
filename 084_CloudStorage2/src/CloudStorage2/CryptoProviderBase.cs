/*
 * Base class for crypto components that holds per-instance error, cancellation, status, charset
 * and sync-object state, plus static switches for security and crypto back-end choice that are
 * shared by the whole process. SetError records errors, keeping the first one, and
 * ThrowPendingErrors raises them later; that call also turns a requested cancellation into a
 * TaskCanceledException, while CancelIfRequested records cancellation instead of throwing. The
 * static constructor checks whether the code runs on Mono and, if so, keeps platform security on
 * only under Windows. GetConfigValueAsync passes a config line to ProcessConfigItemAsync, which
 * either reports a setting or changes it. The constructor needs a non-null sync object and sets
 * the charset mode from the system default encoding.
 */
namespace CloudStorage2
{
    internal partial class CryptoProviderBase : System.IDisposable
    {
        /// <summary>
        /// The token is read by ThrowIfCancellationRequested, CancelIfRequested and
        /// ThrowPendingErrors; until this is called it is CancellationToken.None, which never
        /// reports cancellation.
        /// </summary>
        public void SetCancellationToken(System.Threading.CancellationToken token)
        {
            cancellationToken = token;
        }

        public void ThrowIfCancellationRequested()
        {
            if (cancellationToken.IsCancellationRequested)
            {
                throw new System.Threading.Tasks.TaskCanceledException("Task canceled.");
            }
        }

        /// <summary>
        /// Records cancellation through SetError instead of throwing, so it surfaces on the next
        /// ThrowPendingErrors unless an earlier error already fills the slot; the return value lets
        /// the caller leave its own loop.
        /// </summary>
        public bool CancelIfRequested()
        {
            if (cancellationToken.IsCancellationRequested)
            {
                SetError(new System.Threading.Tasks.TaskCanceledException("Task canceled."));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the first error is kept: later non-null errors are ignored until the slot is
        /// cleared, either by passing null here or by ThrowPendingErrors. Exceptions of any other
        /// type are wrapped in a CodecException, so GetError always returns that type.
        /// </summary>
        public virtual void SetError(System.Exception e)
        {
            lock (errorLock)
            {
                if (e == null)
                {
                    lastError = null;
                }
                else if (lastError == null)
                {
                    lastError = (e is CodecException) ? (CodecException)e : new CodecException(e);
                }
            }
        }

        protected internal CodecException GetError()
        {
            lock (errorLock)
            {
                return lastError;
            }
        }

        /// <summary>
        /// Raises at most one stored error per call, and lastError wins over pendingError. Each
        /// slot is cleared in a finally block so the same error is not thrown twice. The
        /// cancellation check runs only when both slots are empty, because a throw leaves the
        /// method first.
        /// </summary>
        protected internal void ThrowPendingErrors()
        {
            lock (errorLock)
            {
                if (lastError != null)
                {
                    try
                    {
                        throw lastError;
                    }
                    finally
                    {
                        lastError = null;
                    }
                }
                else if (pendingError != null)
                {
                    try
                    {
                        throw pendingError;
                    }
                    finally
                    {
                        pendingError = null;
                    }
                }

                ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// The base does no work; yielding makes the method return to its caller before the task
        /// completes.
        /// </summary>
        public virtual async System.Threading.Tasks.Task ProcessAsync()
        {
            await System.Threading.Tasks.Task.Yield();
        }

        public static bool IsMono()
        {
            return isMonoRuntime;
        }

        /// <summary>
        /// Any of the four Windows platform IDs counts as Windows; every other value returns false.
        /// </summary>
        public static bool IsWindows()
        {
            System.PlatformID platform = System.Environment.OSVersion.Platform;
            return platform == System.PlatformID.Win32NT || platform == System.PlatformID.Win32S
                || platform == System.PlatformID.Win32Windows || platform == System.PlatformID.WinCE;
        }

        public static bool IsMacOS()
        {
            return System.Environment.OSVersion.Platform == System.PlatformID.MacOSX;
        }

        /// <summary>
        /// Enabling fails with code 702 only on Mono outside Windows; turning it off is always
        /// accepted. The field is static, so the change applies to every instance.
        /// </summary>
        public static void SetUsePlatformSecurity(bool value)
        {
            if (value)
            {
                string message = "The 'UsePlatformSecurityAPI' functionality is unavailable in current platform.";
                if (IsMono() && !IsWindows()) throw new CodecException(702, message);
            }
            usePlatformSecurity = value;
        }

        public void SetStatusFlag(bool value)
        {
            // Sets or clears bit 0 only; -2 has every bit set except the lowest, so other bits set
            // through SetStatus are kept.
            if (value) statusFlags |= 1; else statusFlags &= -2;
        }

        public void SetStatus(int value)
        {
            statusFlags = value;
        }

        /// <summary>
        /// True when any status bit is set, or when platform security is off even if no bit is set.
        /// </summary>
        public bool HasStatusFlags()
        {
            return statusFlags != 0 || !usePlatformSecurity;
        }

        public virtual void SetLastMessage(string message)
        {
            lastMessage = message;
        }

        public string GetLastMessage()
        {
            return lastMessage;
        }

        public virtual void SetDescription(string value)
        {
            description = value;
        }

        internal System.Threading.CancellationToken cancellationToken = System.Threading.CancellationToken.None;
        /// <summary>
        /// Guards lastError and pendingError, which SetError, GetError and ThrowPendingErrors may
        /// reach from different threads.
        /// </summary>
        private object errorLock = new object();
        public bool isEnabled = false;
        /// <summary>
        /// Per-instance charset state behind the charset getters and setters below.
        /// </summary>
        protected internal MailHeaderCodec settings = new MailHeaderCodec(false);
        protected internal CodecException lastError = null; // sync access
        protected internal CodecException pendingError = null;  // sync access
        protected internal string lastMessage = "";
        protected internal string description = "";
        protected internal bool disposed = false;
        /// <summary>
        /// Set in the constructor through SetSyncObject, which rejects null, so it is non-null
        /// after construction.
        /// </summary>
        protected internal object syncObject = null;
        /// <summary>
        /// Bit 0 is managed by SetStatusFlag; SetStatus replaces every bit at once.
        /// </summary>
        protected internal int statusFlags = 0;

        protected static bool isMonoRuntime = false;
        /// <summary>
        /// These public static buffers are shared, so a write into one changes it for every reader.
        /// </summary>
        public static byte[] emptyBytes = new byte[0];
        public static char[] emptyChars = new char[0];
        public static readonly System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        public static byte[] crByte = new byte[] { (byte)13 };
        public static byte[] lfByte = new byte[] { (byte)10 };
        public static byte[] crLfBytes = new byte[] { (byte)13, (byte)10 };
        public static byte[] doubleCrLfBytes = new byte[] { (byte)13, (byte)10, (byte)13, (byte)10 };

        public static string newLine = "\r\n";
        /// <summary>
        /// Static initializers run in textual order, so newLine is already assigned when this line
        /// encodes it.
        /// </summary>
        public static byte[] newLineBytes = StringUtil.GetBytes(newLine);
        public static string backslash = "\\";
        /// <summary>
        /// Starts true; the static constructor may turn it off on Mono, and SetUsePlatformSecurity
        /// or the config properties change it process-wide.
        /// </summary>
        public static bool usePlatformSecurity = true;
        /// <summary>
        /// Holds 0, 1 (set by UsePlatformCryptoAPI) or 2 (set by UseInternalCryptoAPI); setting
        /// either of those properties to false stores 0.
        /// </summary>
        public static int cryptoApiMode = 0;
        public static bool useFipsCompliant = false;
        public static bool allow3Des = false;
        protected internal static bool allowWeakAlgorithms = true;
        protected internal static bool useDefaultRng = true;
        protected internal static int rngAlgorithm = 1;

        /// <summary>
        /// Runs once, after the static field initializers above. The configuration read is
        /// attempted only for its side effect, and any exception from it is ignored.
        /// </summary>
        static CryptoProviderBase()
        {
            try
            {
                System.Configuration.ConfigurationSettings.GetConfig("");
            }
            catch (System.Exception)
            {
            }
            try
            {
                // Mono is detected by looking up the Mono.Runtime type; on Mono, platform security
                // stays on only under Windows.
                if (System.Type.GetType("Mono.Runtime") != null)
                {
                    isMonoRuntime = true;
                    usePlatformSecurity = IsWindows();
                }
            }
            catch (System.TypeLoadException)
            {
            }
        }

        /// <summary>
        /// SetCharsetMode and GetDefaultCharsetMode are virtual, so a derived override runs here
        /// before the derived constructor body has run.
        /// </summary>
        protected internal CryptoProviderBase(object plock)
        {
            SetSyncObject(plock);
            SetCharsetMode(GetDefaultCharsetMode());
        }

        /// <summary>
        /// The finalizer goes through Dispose and swallows every exception, because an exception
        /// escaping a finalizer ends the process.
        /// </summary>
        ~CryptoProviderBase()
        {
            try
            {
                Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// DisposeCore gets true only on the first call and false on later ones. The finally block
        /// marks the object disposed and suppresses finalization even when DisposeCore throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                DisposeCore(!disposed);
            }
            finally
            {
                disposed = true;
                System.GC.SuppressFinalize(this);
            }
        }

        public virtual void DisposeCore(bool disp)
        {
        }

        public object GetSyncObject()
        {
            return syncObject;
        }

        public virtual void SetSyncObject(object plock)
        {
            if (plock == null)
            {
                throw new CodecException(202, "Synchronization object cannot be null.");
            }
            this.syncObject = plock;
        }

        protected internal virtual int GetDefaultCharsetMode() // Read-only
        {
            // Code page 932 selects mode 1; any other default encoding gives mode 0.
            if (StringUtil.GetDefaultEncoding().CodePage == 932) // Shift JIS
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public virtual void SetStrictMode(bool val)
        {
        }
        public virtual bool IsStrictMode()
        {
            return false;
        }

        public virtual void SetCharsetMode(int charset_mode)
        {
            settings.SetMode(charset_mode);
        }

        public virtual int GetCharsetMode()
        {
            return settings.GetMode();
        }

        public virtual void SetCharset(string charset)
        {
            settings.ParseCharsetSpec(charset);
        }

        public virtual string GetCharset()
        {
            return settings.GetCharsetSpec();
        }

        /// <summary>
        /// Each known name either returns the current value when the request is a query, or applies
        /// the supplied value and returns "". An unknown name throws CodecException 202. Most
        /// branches write static fields and so affect every instance; only charset and charsetmode
        /// go to this instance's settings. There is no await, so the task is already complete when
        /// it is returned.
        /// </summary>
        protected internal virtual async System.Threading.Tasks.Task<string> ProcessConfigItemAsync(ApiRequest config_line)
        {
            if (config_line.Name("UsePlatformSecurityAPI"))
            {
                if (config_line.Query())
                {
                    return usePlatformSecurity.ToString();
                }
                SetUsePlatformSecurity(config_line.Boolean());
            }
            else if (config_line.Name("UseInternalSecurityAPI") || config_line.Name("UseManagedSecurityAPI"))
            {
                if (config_line.Query())
                {
                    return (!usePlatformSecurity).ToString();
                }
                // These names are the inverse of UsePlatformSecurityAPI: true turns platform
                // security off.
                SetUsePlatformSecurity(!config_line.Boolean());
            }
            else if (config_line.Name("UsePlatformCryptoAPI"))
            {
                if (config_line.Query())
                {
                    return (cryptoApiMode == 1) ? "True" : "False";
                }
                // Setting false stores 0 even if the mode was 2 through UseInternalCryptoAPI; the
                // branch below behaves the same way in reverse.
                cryptoApiMode = config_line.Boolean() ? 1 : 0;
            }
            else if (config_line.Name("UseInternalCryptoAPI"))
            {
                if (config_line.Query())
                {
                    return (cryptoApiMode == 2) ? "True" : "False";
                }
                cryptoApiMode = config_line.Boolean() ? 2 : 0;
            }
            else if (config_line.Name("Allow3DESInFIPS"))
            {
                if (config_line.Query())
                {
                    return allow3Des.ToString();
                }
                allow3Des = config_line.Boolean();
            }
            else if (config_line.Name("UseFIPSCompliantAPI"))
            {
                if (config_line.Query())
                {
                    return useFipsCompliant.ToString();
                }
                useFipsCompliant = config_line.Boolean();
                // The factory's self-test flag follows the FIPS setting each time it is written.
                CryptoProviderFactory.SetSelfTestFlag(useFipsCompliant);
            }
            else if (config_line.Name("CryptoProvider"))
            {
                if (config_line.Query())
                {
                    return CryptoProviderFactory.GetActiveProviderType().GetName();
                }
                CryptoProviderFactory.SetActiveProviderType(config_line.String());
            }
            else if (config_line.Name("charset") || config_line.Name("encoding"))
            {
                if (config_line.Query())
                {
                    return GetCharset();
                }
                SetCharset(config_line.Value());
            }
            else if (config_line.Name("charsetmode"))
            {
                if (config_line.Query())
                {
                    return GetCharsetMode().ToString();
                }
                SetCharsetMode(config_line.Int32());
            }
            else if (config_line.Name("AllowWeakAlgorithms"))
            {
                if (config_line.Query())
                {
                    return allowWeakAlgorithms.ToString();
                }
                allowWeakAlgorithms = config_line.Boolean();
            }
            else if (config_line.Name("AllowMandatoryJavaBC"))
            {
                if (config_line.Query())
                {
                    return useDefaultRng.ToString();
                }
                useDefaultRng = config_line.Boolean();
            }
            else if (config_line.Name("RNGAlgorithm"))
            {
                if (config_line.Query())
                {
                    return rngAlgorithm.ToString();
                }
                rngAlgorithm = config_line.Int32();
            }
            else
            {
                throw new CodecException(202, "Unknown config property name \"" + config_line.Name() + "\".");
            }

            return "";
        }

        public virtual async System.Threading.Tasks.Task<string> GetConfigValueAsync(string config_line)
        {
            return await ProcessConfigItemAsync(new ApiRequest(config_line));
        }


        /// <summary>
        /// A null error is reported as code 0 with text "OK", so listeners also hear about success.
        /// </summary>
        public virtual void ReportError(CodecException err)
        {
            if (err != null)
            {
                FireError(err.GetCode(), err.GetText());
            }
            else
            {
                FireError(0, "OK");
            }
        }
        public virtual void FireError(int code, string description)
        {
        }

        public virtual int GetCharCount(string str)
        {
            return str.Length;
        }

        public virtual int CompareOrdinal(string str1, string str2)
        {
            return string.Compare(str1, str2, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Both strings are lowercased with the invariant culture before an ordinal compare, so the
        /// result does not depend on the current culture; a null argument throws.
        /// </summary>
        public virtual int CompareIgnoreCase(string str1, string str2)
        {
            return CompareOrdinal(str1.ToLower(System.Globalization.CultureInfo.InvariantCulture), str2.ToLower(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Each string is cut to at most count characters before comparing. For example,
        /// "Content-Type" and "content-length" with count 8 both become "content-" and compare
        /// equal (0), while "ab" against "abc" with count 5 compares "ab" with "abc" and returns a
        /// negative value.
        /// </summary>
        public virtual int ComparePrefixIgnoreCase(string str1, string str2, int count)
        {
            int n1 = System.Math.Min(str1.Length, count);
            int n2 = System.Math.Min(str2.Length, count);
            return CompareOrdinal(StringUtil.Substring(str1.ToLower(System.Globalization.CultureInfo.InvariantCulture), 0, n1),
                StringUtil.Substring(str2.ToLower(System.Globalization.CultureInfo.InvariantCulture), 0, n2));
        }

        public virtual int ComparePrefix(string str1, string str2, int count)
        {
            int n1 = System.Math.Min(str1.Length, count);
            int n2 = System.Math.Min(str2.Length, count);
            return CompareOrdinal(StringUtil.Substring(str1, 0, n1),
                StringUtil.Substring(str2, 0, n2));
        }

        /// <summary>
        /// Scans past an optional sign and the digits after it, stopping at the first other
        /// character, and parses that range; for example, "12abc" gives 12. Null or empty input
        /// returns 0, and so does any parse failure, such as "-" with no digits or an overflow like
        /// "99999999999".
        /// </summary>
        public int ParseInt(string t2)
        {
            if (t2 == null || t2.Length == 0) return 0;
            int i1 = 0;
            int i2 = 0;
            if ('-' == t2[0]) i1++;
            else if ('+' == t2[0]) i1++;
            i2 = i1;
            for (; i2 < t2.Length; i2++)
            {
                if (t2[i2] < '0' || t2[i2] > '9')
                {
                    break;
                }
            }
            try
            {
                // Moving the start back one place puts a leading minus into the parsed text, while
                // a plus sign stays skipped.
                if ('-' == t2[0]) i1--;
                return System.Int32.Parse(StringUtil.Substring(t2, i1, i2));
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same scan as ParseInt but parses as Int64, so "99999999999" is returned as that
        /// number instead of 0.
        /// </summary>
        public long ParseLong(string t2)
        {
            if (t2 == null || t2.Length == 0) return 0;
            int i1 = 0;
            int i2 = 0;
            if ('-' == t2[0]) i1++;
            else if ('+' == t2[0]) i1++;
            i2 = i1;
            for (; i2 < t2.Length; i2++)
            {
                if (t2[i2] < '0' || t2[i2] > '9')
                {
                    break;
                }
            }
            try
            {
                if ('-' == t2[0]) i1--;
                return System.Int64.Parse(StringUtil.Substring(t2, i1, i2));
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
    }
}
