/*
 * Wraps Exchange management PowerShell cmdlets in a COM+ class so that clients can read and change
 * ActiveSync mailbox policies, per-mailbox device allow and block lists, device partnerships and
 * device wipes. InitRunspace must run first. It reads the installed server version from the
 * registry, opens either a local snap-in runspace or a remote WSMan session into the shared
 * mRunspace field, and then applies the directory search scope from the product's registry
 * settings. Each command method builds a short pipeline on that runspace and invokes it. It then
 * turns the first record of each output stream, or any thrown exception, into an InvokeResultInfo,
 * while out parameters carry the parsed data. Private converters translate between the cmdlets'
 * text forms ("unlimited", time spans, byte sizes) and integers where -1 stands for unlimited.
 * CloseRunspace, also reached from the finalizer, releases the session and clears the initialized
 * flag.
 */
using System;
using System.Management.Automation;
using System.Collections.ObjectModel;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.EnterpriseServices;
using MrRegistry=Microsoft.Win32.Registry;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VelnoVik
{
    /// <summary>
    /// Registered as a COM+ serviced component with transactions disabled. ClassInterfaceType.None
    /// means COM clients reach it only through ActiveSyncManagerInterface, so a new public method
    /// meant for those clients has to be declared on that interface as well.
    /// </summary>
    [Transaction(TransactionOption.Disabled)]
    [GuidAttribute("2CA90FC0-D2BD-47e9-9F62-8E75C211A40A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ActiveSyncManager : ServicedComponent, ActiveSyncManagerInterface
    {
        //actual values does not matter - we need enum with 4 unique vals only
        private enum ETimeSpanDimension
        {
            /// <summary>
            /// Selects the unit that TimeSpanToInt returns and IntToTimeSpan reads. Each case
            /// multiplies or divides by 24, 60 and 60 accordingly.
            /// </summary>
            Days = 0,
            Hours = 1,
            Minutes =  2,
            Seconds = 3
        }

        /// <summary>
        /// Native registry path of the product settings PShellURL, ViewRoot and ViewForest.
        /// </summary>
        private const string KRegProductKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\DaldarioLab\Components\34\Connectors\PRIRITRA\1.0.0.0\Conset";
        /// <summary>
        /// The same settings under Wow6432Node, the 32-bit registry view. GetPowerShellURL tries
        /// the native key first, while SetupADSearchScope tries this one first.
        /// </summary>
        private const string KRegProductKeyWow = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\DaldarioLab\Components\34\Connectors\PRIRITRA\1.0.0.0\Conset"; 

        /// <summary>
        /// Error-type texts written into InvokeResultInfo.mErrorType. Clients see and compare these
        /// exact strings, so changing a value changes the contract with them.
        /// </summary>
        private const string KErrSnapInIsNotInstalled = "ErrSnapInIsNotInstalled";
        private const string KErrCommandFailed = "KErrCommandFailed";
        private const string KErrUnknown = "ErrUnknown";
        /// <summary>
        /// Progress text set on success by InitRunspace, DoesActiveSyncPolicyExist and
        /// GetClusterIdentity.
        /// </summary>
        private const string KPrgCompleted = "Completed";

        /// <summary>
        /// Compared with mServerMajorVersion, which comes from the MsiProductMajor registry value.
        /// 8 selects the local snap-in and the older size format; 14 or more selects the
        /// parenthesised size format; 15 or more switches the default-policy parameter name.
        /// </summary>
        private const int KExchange2007 = 8;
        private const int KExchange2010 = 14;
        private const int KExchange2013 = 15;

        /// <summary>
        /// Text the cmdlets use for no limit. The converters map it to -1 and back in both
        /// directions, so -1 can never be sent as a real count or duration.
        /// </summary>
        private const string KUnlimitedValue = "unlimited";
        /// <summary>
        /// Default for the ViewForest registry read. A missing value yields this default, and a
        /// missing key makes GetValue return null, which the ?? operator also turns into -1.
        /// </summary>
        private const int   KUncheckedValue = -1;

        /// <summary>
        /// Compared with the integer value of an error record's ErrorCategory in
        /// DoesActiveSyncPolicyExist.
        /// </summary>
        private const int KErrCategoryNotFound = 1003;

        /// <summary>
        /// Single runspace shared by every command method. It is null until InitRunspace creates
        /// one and again after CloseRunspace.
        /// </summary>
        private System.Management.Automation.Runspaces.Runspace mRunspace;
        /// <summary>
        /// True only after the runspace opened and the search scope was applied without error.
        /// InitRunspace does nothing while it is true.
        /// </summary>
        private bool mIsInitialized = false;
        /// <summary>
        /// Filled by GetServerVersionFromRegistry. It is -1 until then, which matches none of the
        /// version constants, so version-dependent branches behave as they would for an unknown
        /// server.
        /// </summary>
        private int mServerMajorVersion = -1;
        private int mServerMinorVersion = -1;

        /// <summary>
        /// Plain storage behind the ExitCode and ShouldExit properties; no method in this class
        /// reads them.
        /// </summary>
        private int exitCode = 0;
        private bool shouldExit = false;


        /// <summary>
        /// Releases the runspace when the object is collected without CloseRunspace having been
        /// called. Finalizers run on the finalizer thread at a time the runtime chooses.
        /// </summary>
        ~ActiveSyncManager()
        {
            CloseRunspace();
        }

        /// <summary>
        /// Returns true for null, empty or whitespace-only text, for example "   ".
        /// </summary>
        private bool StringIsNullOrWhiteSpace(string aValue)
        {
            return (string.IsNullOrEmpty(aValue) || aValue.Trim().Length == 0);
        }

        /// <summary>
        /// Condenses a pipeline's streams into one InvokeResultInfo by taking only the first record
        /// of each stream, so later errors, warnings and messages are dropped. Callers treat a
        /// non-null mError as failure.
        /// </summary>
        private InvokeResultInfo GetResultInfo(PSDataStreams aStreams)
        {
            InvokeResultInfo resInfo = new InvokeResultInfo();
            string error        = null;
            string errorType    = null;
            string debug        = null;
            string warning      = null;
            string verbose      = null;
            string progress     = null;

            if (aStreams.Error.Count > 0)
            {
                // Only the first error is reported. Its exception message becomes mError and its
                // category reason becomes mErrorType.
                ErrorRecord lError = aStreams.Error[0];
                if (lError.Exception != null)
                {
                    error = lError.Exception.Message;
                }

                // A record without category information still gets a type, KErrUnknown, so
                // mErrorType is non-null whenever the error stream holds a record.
                if (lError.CategoryInfo != null)
                {
                    errorType = lError.CategoryInfo.Reason;
                }
                else
                {
                    errorType = KErrUnknown;
                }
            }

            if (aStreams.Warning.Count > 0)
                warning = aStreams.Warning[0].Message;

            if (aStreams.Verbose.Count > 0)
                verbose = aStreams.Verbose[0].Message;

            if (aStreams.Debug.Count > 0)
                debug = aStreams.Debug[0].Message;

            // Progress becomes "operation: status". With CurrentOperation "Copy" and
            // StatusDescription "50%" the text is "Copy: 50%". With only the operation set, the
            // text ends in ": ".
            if (aStreams.Progress.Count > 0)
            {
                StringBuilder expr = new StringBuilder();
                ProgressRecord lProgress = aStreams.Progress[0];

                if (lProgress.CurrentOperation != null)
                {
                    expr.Append(lProgress.CurrentOperation);
                    expr.Append(": ");
                }

                if (lProgress.StatusDescription != null)
                {
                    expr.Append(lProgress.StatusDescription);
                }

                progress = expr.ToString();
            }

            resInfo.mError          = error;
            resInfo.mErrorType      = errorType;
            resInfo.mDebug          = debug;
	        resInfo.mWarning        = warning;
	        resInfo.mVerbose        = verbose;
	        resInfo.mProgress       = progress;

            return resInfo;
        }

        /// <summary>
        /// Converts a time-span string from a policy into a whole number of the chosen unit.
        /// "unlimited", compared ignoring case, gives -1. Splitting on '.' and ':' yields four
        /// parts for d.hh:mm:ss and three for hh:mm:ss.
        /// </summary>
        private int TimeSpanToInt(string aTimeSpan, ETimeSpanDimension aDim)
        {
            int result = -1;

            if (string.Compare(aTimeSpan, KUnlimitedValue, StringComparison.OrdinalIgnoreCase) != 0)
            {
                char[] lSpliters = { '.', ':' };
                string[] lDays = aTimeSpan.Split(lSpliters, 4);
                int lD = 0;
                int lH = 0;
                int lM = 0;
                int lS = 0;

                // Four parts mean a day count is present: "1.02:03:04" gives D=1, H=2, M=3, S=4.
                // Three parts, as in "02:03:04", leave D at 0. Fewer than three parts throw
                // IndexOutOfRangeException, and non-numeric parts throw FormatException; neither
                // is caught here.
                if (lDays.Count() > 3)
                {
                    lD = Convert.ToInt32(lDays[0]);
                    lH = Convert.ToInt32(lDays[1]);
                    lM = Convert.ToInt32(lDays[2]);
                    lS = Convert.ToInt32(lDays[3]);
                }
                else
                {
                    lH = Convert.ToInt32(lDays[0]);
                    lM = Convert.ToInt32(lDays[1]);
                    lS = Convert.ToInt32(lDays[2]);
                }

                // Lower units fold in the higher ones. For "1.02:03:04", Hours gives 26, Minutes
                // gives 1563 and Seconds gives 93784. Days returns only the day part, 1, and drops
                // the rest.
                switch (aDim)
                {
                    case ETimeSpanDimension.Days:
                        result = lD;
                        break;
                    case ETimeSpanDimension.Hours:
                        if (lD != 0)
                        {
                            result = lD * 24 + lH;
                        }
                        else
                        {
                            result = lH;
                        }
                        break;
                    case ETimeSpanDimension.Minutes:
                        if (lD != 0)
                        {
                            result = lD * 24 * 60 + lH * 60 + lM;
                        }
                        else
                        {
                            result = lH * 60 + lM;
                        }
                        break;
                    case ETimeSpanDimension.Seconds:
                        if (lD != 0)
                        {
                            result = lD * 24 * 60 * 60 + lH * 60 * 60 + lM * 60 + lS;
                        }
                        else
                        {
                            result = lH * 60 * 60 + lM * 60 + lS;
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Inverse of TimeSpanToInt. It splits a count of the given unit into days, hours, minutes
        /// and seconds and formats them as "d.h:m:s" without zero padding; -1 becomes "unlimited".
        /// </summary>
        private string IntToTimeSpan(int aTime, ETimeSpanDimension aDim)
        {
            string result = null;

            if (aTime != -1)
            {
                int lD = 0;
                int lH = 0;
                int lM = 0;
                int lS = 0;

                // Each case takes whole days off first, then hours, then minutes. Minutes with
                // 1563 gives D=1, H=(1563-1440)/60=2 and M=1563-1440-120=3, so the text is
                // "1.2:3:0", which TimeSpanToInt reads back as 1563. Hours with 26 gives
                // "1.2:0:0", and Days with 30 gives "30.0:0:0".
                switch (aDim)
                {
                    case ETimeSpanDimension.Days:
                        lD = aTime;
                        break;
                    case ETimeSpanDimension.Hours:
                        lD = aTime / 24;
                        lH = aTime - lD * 24;
                        break;
                    case ETimeSpanDimension.Minutes:
                        lD = aTime / 60 / 24;
                        lH = (aTime - lD * 24 * 60) / 60;
                        lM = aTime - lD * 24 * 60 - lH * 60;
                        break;
                    case ETimeSpanDimension.Seconds:
                        lD = aTime / 60 / 60 / 24;
                        lH = (aTime - lD * 24 * 60 * 60) / 60 / 60;
                        lM = (aTime - lD * 24 * 60 * 60 - lH * 60 * 60) / 60;
                        lS = aTime - lD * 24 * 60 * 60 - lH * 60 * 60 - lM * 60;
                        break;
                }
                result = string.Format("{0}.{1}:{2}:{3}", lD, lH, lM, lS);
            }
            else
            {
                result = KUnlimitedValue;
            }

            return result;
        }

        /// <summary>
        /// "unlimited" in any letter case gives -1. Any other text goes through Convert.ToInt32, so
        /// "8" gives 8 and non-numeric text throws FormatException.
        /// </summary>
        private int UnlimitedInt32ToInt(string aUnlimitedInt32)
        {
            int result = -1;

            if (string.Compare(aUnlimitedInt32, KUnlimitedValue, StringComparison.OrdinalIgnoreCase) != 0)
            {
                result = Convert.ToInt32(aUnlimitedInt32);
            }

            return result;
        }

        /// <summary>
        /// Reverse mapping used when writing policies: -1 becomes "unlimited" and 8 becomes "8".
        /// </summary>
        private string IntToUnlimitedInt32(int aIntValue)
        {
            string result = KUnlimitedValue;

            if (aIntValue != -1)
            {
                result = aIntValue.ToString();
            }

            return result;
        }

        /// <summary>
        /// Reads a policy's MaxAttachmentSize text into kilobytes, with "unlimited" giving -1. The
        /// parse depends on mServerMajorVersion, so InitRunspace must have run. For a version that
        /// is neither 8 nor at least 14, the result stays -1.
        /// </summary>
        private int KilobytesToInt(string aKilobytes)
        {
            int result = -1;

            if (string.Compare(aKilobytes, KUnlimitedValue, StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (mServerMajorVersion >= KExchange2010)
                {
                    //The default value 1024KB = 1048576 bytes
                    //The format of the MaxAttachmentSize value is "size (bytes)" for bit level measurement 
                    //and "size KB" for Kilobyte level measurement. For example, the value of 1024KB are 691200000 
                    //bytes and 5120 KB indicates a maximum attachment size of 5 megabytes.
                    //Example -> "5,760,000 (5.492 MB)"
                    char[] lSpliters = { '(', ')' };
                    char[] lSpliters2 = { ' ' };
                    // Takes the text between the first pair of parentheses, keeps its first word
                    // and drops thousands separators. For "5 MB (5,242,880 bytes)" that is
                    // "5,242,880", parsed as 5242880, and integer division by 1024 gives 5120.
                    // Text without '(' throws IndexOutOfRangeException, and a number past Int32
                    // range throws OverflowException.
                    string lMxS = aKilobytes.Split(lSpliters, 3)[1].Split(lSpliters2, 2)[0].Replace(",", "");
                    result = Convert.ToInt32(lMxS) / 1024;
                }
                else
                    if (mServerMajorVersion == KExchange2007)
                    {
                        //The format of the MaxAttachmentSize value is "size (bytes)" for bit level measurement 
                        //and "size KB" for Kilobyte level measurement. For example, the value of 1024KB are 691200000 
                        //bytes and 5120 KB indicates a maximum attachment size of 5 megabytes.
                        //Example -> "5 MB (5,242,880 bytes)"
                        string lSizeType = aKilobytes.Substring(aKilobytes.Length - 2, 2);
                        // The last two characters pick the unit, and the number before them is
                        // scaled to kilobytes: "5120KB" gives 5120, "5MB" gives 5*1024 = 5120 and
                        // "1GB" gives 1048576. Convert.ToInt32 accepts surrounding spaces, so "5
                        // MB" parses too. Text shorter than two characters throws
                        // ArgumentOutOfRangeException from Substring.
                        switch (lSizeType)
                        {
                            case "KB":
                                result = Convert.ToInt32(aKilobytes.Substring(0, aKilobytes.Length - 2));
                                break;
                            case "MB":
                                result = Convert.ToInt32(aKilobytes.Substring(0, aKilobytes.Length - 2)) * 1024;
                                break;
                            case "GB":
                                result = Convert.ToInt32(aKilobytes.Substring(0, aKilobytes.Length - 2)) * 1024 * 1024;
                                break;
                            case "TB":
                                result = Convert.ToInt32(aKilobytes.Substring(0, aKilobytes.Length - 2)) * 1024 * 1024 * 1024;
                                break;
                            // A plain byte count ending in a single "B", such as "5242880B", is
                            // divided down: 5242880/1024 = 5120. Any other suffix leaves -1.
                            default:
                                if (aKilobytes.Substring(aKilobytes.Length - 1, 1) == "B")
                                {
                                    result = Convert.ToInt32(aKilobytes.Substring(0, aKilobytes.Length - 1)) / 1024;
                                }
                                break;
                        }
                    }
            }

            return result;
        }

        /// <summary>
        /// Writes a kilobyte count as "&lt;n&gt; KB", so 5120 becomes "5120 KB", the form the
        /// major-8 branch of KilobytesToInt reads back directly; -1 becomes "unlimited".
        /// </summary>
        private string IntToKilobytes(int aIntValue)
        {
            string result = KUnlimitedValue;

            if (aIntValue != -1)
            {
                result = string.Format("{0} KB", aIntValue);
            }

            return result;
        }

        /// <summary>
        /// Used for device timestamps. DateTime.ToUniversalTime treats Unspecified and Local values
        /// as local time and shifts them by the machine's offset before the seconds are counted.
        /// </summary>
        private long GetSecondsFrom1970UTC(DateTime aTime)
        {
            return GetSecondsFrom1970(aTime.ToUniversalTime());
        }

        /// <summary>
        /// A zero-tick DateTime, the type's default value, maps to 0 instead of a large negative
        /// number. Otherwise the casted difference from the Unix epoch is truncated toward zero, so
        /// 1.9 seconds after the epoch gives 1, and earlier times give negative values. Subtraction
        /// ignores DateTime.Kind, so the input must already be UTC to yield true Unix time.
        /// </summary>
        private long GetSecondsFrom1970(DateTime aTime)
        {
            long result = 0;

            if (aTime.Ticks != 0)
            {
                result = (long)(aTime - new DateTime(1970, 1, 1)).TotalSeconds;
            }

            return result;
        }

        /// <summary>
        /// Rewrites a GUID string into the byte order of Guid.ToByteArray. The first four bytes are
        /// reversed, the next two pairs are each swapped, and the last eight bytes stay in place.
        /// For 00112233-4455-6677-8899-aabbccddeeff the result is 33221100554477668899aabbccddeeff.
        /// The input's letter case is kept, and the input needs at least 16 hex digits once dashes
        /// are removed.
        /// </summary>
        private static string GuidStringToHexString1(string aGuidString)
        {
            string tempGuid = aGuidString.Replace("-", "");

            StringBuilder sb = new StringBuilder(tempGuid.Length);
            sb.Append(tempGuid.Substring(6, 2));
            sb.Append(tempGuid.Substring(4, 2));
            sb.Append(tempGuid.Substring(2, 2));
            sb.Append(tempGuid.Substring(0, 2));
            sb.Append(tempGuid.Substring(10, 2));
            sb.Append(tempGuid.Substring(8, 2));
            sb.Append(tempGuid.Substring(14, 2));
            sb.Append(tempGuid.Substring(12, 2));
            sb.Append(tempGuid.Substring(16, tempGuid.Length - 16));

            return sb.ToString();
        }

        /// <summary>
        /// Gives the same byte ordering as GuidStringToHexString1 by parsing the text and
        /// formatting ToByteArray's bytes, always in lower case. Text that is not a valid GUID
        /// makes the Guid constructor throw FormatException.
        /// </summary>
        private static string GuidStringToHexString2(string aGuidString)
        {
            Guid guid = new Guid(aGuidString);
            string lResult = BitConverter.ToString(guid.ToByteArray());
            lResult = lResult.Replace("-", "");
            lResult = lResult.ToLowerInvariant();

            return lResult;
        }

        #region communication with the Exchange

        /// <summary>
        /// Runs Get-ActiveSyncMailboxPolicy for one identity and keeps only Name. Select-Object is
        /// given a single property, so the value is read as the first property of the first output
        /// object. aName stays null when nothing comes back, and a thrown exception becomes
        /// KErrCommandFailed with its message.
        /// </summary>
        public InvokeResultInfo GetActiveSyncPolicyName(string aIdentity, out string aName)
        {
            aName = null;
            InvokeResultInfo resultInfo;

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;
                PowerShellInstance.AddCommand("Get-ActiveSyncMailboxPolicy");
                PowerShellInstance.AddParameter("Identity", aIdentity);
                PowerShellInstance.AddCommand("Select-Object");
                string[] lProperty = { "Name" };
                PowerShellInstance.AddParameter("property", lProperty);
                try
                {
                    Collection<PSObject> PSOutput = PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                    if (PSOutput != null    && 
                        PSOutput.Count() > 0 &&
                        PSOutput.ElementAt(0).Properties != null && 
                        PSOutput.ElementAt(0).Properties.Count() > 0 &&
                        PSOutput.ElementAt(0).Properties.ElementAt(0).Value != null)
                    {
                        aName = PSOutput.ElementAt(0).Properties.ElementAt(0).Value.ToString();
                    }
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Same pattern as GetActiveSyncPolicyName, but it reads DisplayName from Get-CASMailbox
        /// for one mailbox. Like every command method here, it relies on InitRunspace having set
        /// mRunspace.
        /// </summary>
        public InvokeResultInfo GetMailboxDisplayName(string aIdentity, out string aDisplayName)
        {
            aDisplayName = null;
            InvokeResultInfo resultInfo;

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;

                PowerShellInstance.AddCommand("Get-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aIdentity);
                PowerShellInstance.AddCommand("Select-Object");
                string[] lProperty = { "DisplayName" };

                PowerShellInstance.AddParameter("property", lProperty);

                try
                {
                    Collection<PSObject> PSOutput = PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                    if (PSOutput != null &&
                        PSOutput.Count() > 0 &&
                        PSOutput.ElementAt(0).Properties != null &&
                        PSOutput.ElementAt(0).Properties.Count() > 0 &&
                        PSOutput.ElementAt(0).Properties.ElementAt(0).Value != null)
                    {
                        aDisplayName = PSOutput.ElementAt(0).Properties.ElementAt(0).Value.ToString();
                    }
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Lists the mailbox Guid and the Guid of the applied ActiveSync policy for every CAS
        /// mailbox. ResultSize "unlimited" asks for all mailboxes rather than a capped count. Only
        /// mailboxes whose ExchangeVersion major matches the server version found at initialization
        /// are kept.
        /// </summary>
        public InvokeResultInfo GetAppliedPloicyInfo(out AppliedPloicyInfo[] aAppliedPloicyInfo)
        {
            aAppliedPloicyInfo = null;
            ArrayList lResultArray = new ArrayList();
            InvokeResultInfo resultInfo;
            Collection<PSObject> PSOutput = null;
            string[] lProperty = { "Guid", "ExchangeVersion", "ActiveSyncMailboxPolicy" };

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Get-CASMailbox");
                powerShellInstance.AddParameter("ResultSize", KUnlimitedValue);
                powerShellInstance.AddCommand("Select-Object");

                powerShellInstance.AddParameter("property", lProperty);
                try
                {
                    PSOutput = powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            // Output is processed outside the try block, so parsing exceptions here reach the
            // caller instead of becoming an InvokeResultInfo. After a failed invoke, PSOutput is
            // null and the method returns an empty array together with the failure info.
            if (PSOutput != null)
            {
                foreach (PSObject res in PSOutput)
                {
                    if (res.Properties != null && res.Properties.Count() > 0)
                    {
                        var lExhOrg = res.Properties.Match("ExchangeVersion");
                        bool lIsRelated = false;
                        int lServerMajorVersion = 0;
                        if (lExhOrg != null && lExhOrg.Count > 0 && lExhOrg[0].Value != null)
                        {
                            char[] lSpliters = { '(', ')' };
                            char[] lSpliters2 = { '.' };
                            string[] lSO = lExhOrg[0].Value.ToString().Split(lSpliters, 3)[1].Split(lSpliters2, 4);
                            lServerMajorVersion = Convert.ToInt32(lSO[0]);
                            int lServerMinorVersion = Convert.ToInt32(lSO[2]);
                            lIsRelated = (lServerMajorVersion == mServerMajorVersion);  
                        }

                        if (lIsRelated)
                        {
                            AppliedPloicyInfo lCurResultInfo = new AppliedPloicyInfo();
                            foreach (PSPropertyInfo prop in res.Properties)
                            {
                                if (prop.Value != null)
                                {
                                    if (prop.Name == "Guid")
                                    {
                                        lCurResultInfo.mMailId = prop.Value.ToString();
                                    }
                                    else
                                    {
                                        if (prop.Name == "ActiveSyncMailboxPolicy")
                                        {
                                            string lActiveSyncPolicyIdentity = prop.Value.ToString();
                                            string lActiveSyncPolicyGuid;
                                            // Each policy identity is resolved to its Guid with
                                            // another cmdlet call, one call per mailbox. A failed
                                            // lookup returns at once with that error and leaves
                                            // aAppliedPloicyInfo null. A successful lookup
                                            // replaces resultInfo, so the method returns the
                                            // streams of the last lookup rather than those of
                                            // Get-CASMailbox.
                                            resultInfo = GetActiveSyncPolicyGuid(lActiveSyncPolicyIdentity, out lActiveSyncPolicyGuid);
                                            if (resultInfo.mError != null)
                                                return resultInfo;

                                            lCurResultInfo.mActiveSyncPolicy = lActiveSyncPolicyGuid;
                                        }
                                    }
                                }
                            }
                            lResultArray.Add(lCurResultInfo);
                        }
                    }
                }
            }
            // The array is empty, not null, when no mailbox matched or the invoke failed; it is
            // null only after an early return.
            aAppliedPloicyInfo = (AppliedPloicyInfo[])lResultArray.ToArray(typeof(AppliedPloicyInfo));

            return resultInfo;
        }


        /// <summary>
        /// Builds one OwnerAndDevices per CAS mailbox whose major version matches the server. Each
        /// entry holds identity, address, display name, policy identity and Guid, and the
        /// ActiveSync flags. When the mailbox reports a device partnership, a second cmdlet call
        /// made for that mailbox adds the statistics of each of its devices.
        /// </summary>
        public InvokeResultInfo GetOwnerAndMobileDevices(out OwnerAndDevices[] aOwnerAndDevices)
        {
            aOwnerAndDevices = null;
            ArrayList lResultArray = new ArrayList();
            InvokeResultInfo resultInfo;
            Collection<PSObject> PSOutput = null;
            string[] lProperty = { "Guid", "PrimarySmtpAddress", "ActiveSyncMailboxPolicy", 
                                    "HasActiveSyncDevicePartnership", 
                                    "ExchangeVersion", "DisplayName",
                                    "ActiveSyncMailboxPolicyIsDefaulted", "ActiveSyncEnabled"};

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Get-CASMailbox");
                powerShellInstance.AddParameter("ResultSize", KUnlimitedValue);
                powerShellInstance.AddCommand("Select-Object");

                powerShellInstance.AddParameter("property", lProperty);
                try
                {
                    PSOutput = powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            if (PSOutput != null)
            {
                foreach (PSObject res in PSOutput)
                {
                    if (res.Properties != null && res.Properties.Count() > 0)
                    {
                        var lExhOrg = res.Properties.Match("ExchangeVersion");
                        bool lIsRelated = false;
                        int lServerMajorVersion = 0;
                        int lServerMinorVersion = 0;
                        if (lExhOrg != null && lExhOrg.Count > 0 && lExhOrg[0].Value != null)
                        {
                            char[] lSpliters = { '(', ')' };
                            char[] lSpliters2 = { '.' };
                            string[] lSO = lExhOrg[0].Value.ToString().Split(lSpliters, 3)[1].Split(lSpliters2, 4);
                            lServerMajorVersion = Convert.ToInt32(lSO[0]);
                            lServerMinorVersion = Convert.ToInt32(lSO[2]);
                            lIsRelated = (lServerMajorVersion == mServerMajorVersion);
                        }

                        if (lIsRelated)
                        {
                            OwnerAndDevices lCurResultInfo = new OwnerAndDevices();

                            // Packs major and minor into one int, with the major in the upper 16
                            // bits: major 14 and minor 100 give 14<<16 | 100 = 917604. A minor
                            // above 65535 would overlap the major bits.
                            lCurResultInfo.mExchangeVersion = lServerMajorVersion << 16;
                            lCurResultInfo.mExchangeVersion |= lServerMinorVersion;

                            foreach (PSPropertyInfo prop in res.Properties)
                            {
                                if (prop.Value != null)
                                {
                                    if (prop.Name == "Guid")
                                    {
                                        lCurResultInfo.mUserIdentity = prop.Value.ToString();
                                        // The Guid is stored twice: as the raw identity and,
                                        // through GuidStringToHexString1, in byte-order hex form.
                                        lCurResultInfo.mObjectGUID = GuidStringToHexString1(prop.Value.ToString());

                                        // The partnership flag is looked up by name on the same
                                        // object, so the order in which Select-Object returns
                                        // properties does not matter. It is compared as the text
                                        // "True", the string form of a Boolean true.
                                        var lHasActiveSyncDevice = res.Properties.Match("HasActiveSyncDevicePartnership");
                                        if (lHasActiveSyncDevice.Count > 0 && (lHasActiveSyncDevice[0].Value).ToString() == "True")
                                        {

                                            Collection<PSObject> lDevices = null;
                                            // A nested pipeline on the same shared runspace, run
                                            // after the outer results are already in memory. Its
                                            // outcome goes only into this owner's
                                            // mInvokeCommandInfo, so a failed device lookup does
                                            // not fail the whole call and leaves mDevices
                                            // unassigned.
                                            using (PowerShell powerShellInstance2 = PowerShell.Create())
                                            {
                    	                        powerShellInstance2.Runspace = mRunspace;
                                                powerShellInstance2.AddCommand("Get-ActiveSyncDeviceStatistics");
                                                powerShellInstance2.AddParameter("Mailbox", prop.Value.ToString());

                                                try
                                                {
                                                    lDevices = powerShellInstance2.Invoke();
                                                    lCurResultInfo.mInvokeCommandInfo = GetResultInfo(powerShellInstance2.Streams);
                                                }
                                                catch (Exception exc)
                                                {
                                                    lCurResultInfo.mInvokeCommandInfo = new InvokeResultInfo();
                                                    lCurResultInfo.mInvokeCommandInfo.mErrorType = KErrCommandFailed;
                                                    lCurResultInfo.mInvokeCommandInfo.mError = exc.Message;
                                                }
                                            }
                                            
                                            if (lDevices != null && lDevices.Count > 0)
                                            {
                                                ArrayList lResultDevicesArray = new ArrayList();
                                                foreach (PSObject dev in lDevices)
                                                {
                                                    if (dev.Properties != null && dev.Properties.Count() > 0)
                                                    {
                                                        var lDevId = dev.Properties.Match("DeviceID");
                                                        // Every device is kept except one whose DeviceID is
                                                        // exactly "validate" (case-sensitive). Records
                                                        // without properties are skipped as well.
                                                        bool lFakeDev = true;
                                                        if (lDevId != null && lDevId.Count > 0 && lDevId[0].Value != null &&
                                                            lDevId[0].Value.ToString() == "validate")
                                                            lFakeDev = false;

                                                        if (lFakeDev)
                                                        {
                                                            DeviceInfo lDeviceInfo = new DeviceInfo();

                                                            foreach (PSPropertyInfo devProp in dev.Properties)
                                                            {
                                                                if (devProp.Value != null)
                                                                {
                                                                    // Device properties are copied by name, and names
                                                                    // not listed are ignored. Time properties are cast
                                                                    // to DateTime and turned into UTC epoch seconds, so
                                                                    // a value of another type throws
                                                                    // InvalidCastException out of the method. Null
                                                                    // values are skipped, leaving the field's default.
                                                                    // DeviceType is stored in mDeviceModel.
                                                                    switch (devProp.Name)
                                                                    {
                                                                        case "FirstSyncTime":
                                                                            lDeviceInfo.mFirstSyncTime = GetSecondsFrom1970UTC((DateTime)devProp.Value);
                                                                            break;
                                                                        case "LastPolicyUpdateTime":
                                                                            lDeviceInfo.mLastPolicyUpdateTime = GetSecondsFrom1970UTC((DateTime)devProp.Value);
                                                                            break;
                                                                        case "LastSuccessSync":
                                                                            lDeviceInfo.mLastSuccessSync = GetSecondsFrom1970UTC((DateTime)devProp.Value); 
                                                                            break;
                                                                        case "DeviceID":
                                                                            lDeviceInfo.mDeviceID = devProp.Value.ToString();
                                                                            break;
                                                                        case "DeviceWipeSentTime":
                                                                            lDeviceInfo.mDeviceWipeSentTime = GetSecondsFrom1970UTC((DateTime)devProp.Value);
                                                                            break;
                                                                        case "DeviceWipeRequestTime":
                                                                            lDeviceInfo.mDeviceWipeRequestTime = GetSecondsFrom1970UTC((DateTime)devProp.Value);
                                                                            break;
                                                                        case "DeviceWipeAckTime":
                                                                            lDeviceInfo.mDeviceWipeAckTime = GetSecondsFrom1970UTC((DateTime)devProp.Value);
                                                                            break;
                                                                        case "DeviceType":
                                                                            lDeviceInfo.mDeviceModel = devProp.Value.ToString();
                                                                            break;
                                                                        case "DeviceImei":
                                                                            lDeviceInfo.mDeviceImei = devProp.Value.ToString();
                                                                            break;
                                                                        case "DeviceFriendlyName":
                                                                            lDeviceInfo.mDeviceFriendlyName = devProp.Value.ToString();
                                                                            break;
                                                                        case "DeviceOS":
                                                                            lDeviceInfo.mDeviceOS = devProp.Value.ToString();
                                                                            break;
                                                                        case "DeviceOSLanguage":
                                                                            lDeviceInfo.mDeviceOSLanguage = devProp.Value.ToString();
                                                                            break;
                                                                        case "DevicePhoneNumber":
                                                                            lDeviceInfo.mDevicePhoneNumber = devProp.Value.ToString();
                                                                            break;
                                                                        case "Identity":
                                                                            lDeviceInfo.mIdentity = devProp.Value.ToString();
                                                                            break;
                                                                        case "IsRemoteWipeSupported":
                                                                            lDeviceInfo.mIsRemoteWipeSupported = (bool)devProp.Value;
                                                                            break;
                                                                        case "Status":
                                                                            lDeviceInfo.mStatus = devProp.Value.ToString();
                                                                            break;
                                                                        case "DevicePolicyApplied":
                                                                            lDeviceInfo.mDevicePolicyApplied = devProp.Value.ToString();
                                                                            break;
                                                                        case "DevicePolicyApplicationStatus":
                                                                            lDeviceInfo.mDevicePolicyApplicationStatus = devProp.Value.ToString();
                                                                            break;
                                                                        case "DeviceActiveSyncVersion":
                                                                            lDeviceInfo.mDeviceActiveSyncVersion = devProp.Value.ToString();
                                                                            break;
                                                                    } // switch
                                                                }
                                                            }
                                                            lResultDevicesArray.Add(lDeviceInfo);
                                                        }
                                                    }
                                                }
                                                // mDevices is set only when the statistics call
                                                // returned at least one object. It can still be an
                                                // empty array when every returned device was
                                                // filtered out.
                                                lCurResultInfo.mDevices = (DeviceInfo[])lResultDevicesArray.ToArray(typeof(DeviceInfo));
                                            }

                                        }
                                    }
                                    else
                                    {
                                        if (prop.Name == "PrimarySmtpAddress")
                                        {
                                            lCurResultInfo.mEMail = prop.Value.ToString();
                                        }
                                        else
                                        {
                                            if (prop.Name == "ActiveSyncMailboxPolicy")
                                            {
                                                string lActiveSyncPolicyIdentity = prop.Value.ToString();
                                                string lActiveSyncPolicyGuid = null;
                                                // As in GetAppliedPloicyInfo, a failed policy Guid
                                                // lookup returns immediately with aOwnerAndDevices
                                                // null, and a successful one overwrites resultInfo.
                                                resultInfo = GetActiveSyncPolicyGuid(lActiveSyncPolicyIdentity, out lActiveSyncPolicyGuid);
                                                if (resultInfo.mError != null)
                                                    return resultInfo;

                                                lCurResultInfo.mActiveSyncPolicyIdentity = lActiveSyncPolicyIdentity;
                                                lCurResultInfo.mActiveSyncPolicyGUID = lActiveSyncPolicyGuid;
                                            }
                                            else
                                            {
                                                if (prop.Name == "DisplayName")
                                                {
                                                    lCurResultInfo.mDisplayName = prop.Value.ToString();
                                                }
                                                else
                                                {
                                                    if (prop.Name == "ActiveSyncMailboxPolicyIsDefaulted")
                                                    {
                                                        // Boolean flags are cast directly, so a non-Boolean
                                                        // value throws InvalidCastException out of the
                                                        // method.
                                                        lCurResultInfo.mActiveSyncPolicyIsDefaulted = (bool)prop.Value;
                                                    }
                                                    else
                                                    {
                                                        if (prop.Name == "ActiveSyncEnabled")
                                                        {
                                                            lCurResultInfo.mActiveSyncIsEnabled = (bool)prop.Value;
                                                        } // if
                                                    } // if
                                                } // if
                                            } // if
                                        } // if
                                    } // if
                                } // if
                            } // foreach
                            lResultArray.Add(lCurResultInfo);
                        } // if
                    } // if
                }
            } // if
            // The array is empty when nothing matched or Get-CASMailbox failed.
            aOwnerAndDevices = (OwnerAndDevices[])lResultArray.ToArray(typeof(OwnerAndDevices));

            return resultInfo;
        }


        /// <summary>
        /// Removes the device partnership named by aDeviceId through Remove-ActiveSyncDevice.
        /// Nothing is read back, so only the streams or an exception report the outcome.
        /// </summary>
        public InvokeResultInfo RemoveDevice(string aDeviceId)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Remove-ActiveSyncDevice");
                powerShellInstance.AddParameter("Identity", aDeviceId);
                

                try
                {
                    powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Issues a wipe request for one device through Clear-ActiveSyncDevice. The outcome comes
        /// only from the streams or a thrown exception.
        /// </summary>
        public InvokeResultInfo WipeDevice(string aDeviceId)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Clear-ActiveSyncDevice");
                powerShellInstance.AddParameter("Identity", aDeviceId);


                try
                {
                    powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Same cmdlet as WipeDevice, with Cancel added. AddParameter with only a name passes a
        /// switch as present.
        /// </summary>
        public InvokeResultInfo CancelWipe(string aDeviceId)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Clear-ActiveSyncDevice");
                powerShellInstance.AddParameter("Identity", aDeviceId);
                powerShellInstance.AddParameter("Cancel");


                try
                {
                    powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Reads the allowed device ID list of one mailbox. aWhiteList stays null when the list is
        /// empty or missing, or when its value is not an ICollection&lt;string&gt;. Callers
        /// therefore cannot tell an empty list from an unread one except through the returned info.
        /// </summary>
        public InvokeResultInfo GetWhiteList(string aUserId, out string[] aWhiteList)
        {
            aWhiteList = null;

            Collection<PSObject> PSOutput = null;
            InvokeResultInfo resultInfo;

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;
                
                PowerShellInstance.AddCommand("Get-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aUserId);
                PowerShellInstance.AddCommand("Select-Object");

                string[] lProperty = { "ActiveSyncAllowedDeviceIDs" };

                PowerShellInstance.AddParameter("property", lProperty);

                try
                {
                    PSOutput = PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            if (PSOutput != null    && 
                PSOutput.Count() > 0 &&
                PSOutput.ElementAt(0).Properties != null && 
                PSOutput.ElementAt(0).Properties.Count() > 0 &&
                PSOutput.ElementAt(0).Properties.ElementAt(0).Value != null)
            {
                ICollection<string> lWhiteList = PSOutput.ElementAt(0).Properties.ElementAt(0).Value as ICollection<string>;
                if (lWhiteList != null && lWhiteList.Count > 0)
                {
                    aWhiteList = lWhiteList.ToArray();
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Replaces the mailbox's allowed device IDs with exactly the given IDs. A null array sends
        /// an empty collection, so the parameter is passed in every case, and duplicates are passed
        /// as given.
        /// </summary>
        public InvokeResultInfo SetWhiteList(string aUserId, string[] aWhiteList)
        {    
            Collection<string> lDevicesCPIList = new Collection<string>();
            InvokeResultInfo resultInfo;
            if (aWhiteList != null)
            {
                foreach (string d in aWhiteList)
                {
                    lDevicesCPIList.Add(d);
                }
            }

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;
                PowerShellInstance.AddCommand("Set-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aUserId);
                PowerShellInstance.AddParameter("ActiveSyncAllowedDeviceIDs", lDevicesCPIList);

                try
                {
                    PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Blocked-list counterpart of GetWhiteList, with the same null-for-empty rule.
        /// </summary>
        public InvokeResultInfo GetBlackList(string aUserId, out string[] aBlackList)
        {
            aBlackList = null;

            Collection<PSObject> PSOutput = null;
            InvokeResultInfo resultInfo;

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;

                PowerShellInstance.AddCommand("Get-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aUserId);
                PowerShellInstance.AddCommand("Select-Object");

                string[] lProperty = { "ActiveSyncBlockedDeviceIDs" };

                PowerShellInstance.AddParameter("property", lProperty);

                try
                {
                    PSOutput = PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            if (PSOutput != null &&
                PSOutput.Count() > 0 &&
                PSOutput.ElementAt(0).Properties != null &&
                PSOutput.ElementAt(0).Properties.Count() > 0 &&
                PSOutput.ElementAt(0).Properties.ElementAt(0).Value != null)
            {
                ICollection<string> lBlackList = PSOutput.ElementAt(0).Properties.ElementAt(0).Value as ICollection<string>;
                if (lBlackList != null && lBlackList.Count > 0)
                {
                    aBlackList = lBlackList.ToArray();
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Blocked-list counterpart of SetWhiteList. A null array likewise sends an empty
        /// collection, replacing the whole blocked list.
        /// </summary>
        public InvokeResultInfo SetBlackList(string aUserId, string[] aBlackList)
        {
            Collection<string> lDevices = new Collection<string>();
            InvokeResultInfo resultInfo;
            if (aBlackList != null)
            {
                foreach (string d in aBlackList)
                {
                    lDevices.Add(d);
                }
            }
            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;
                PowerShellInstance.AddCommand("Set-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aUserId);
                PowerShellInstance.AddParameter("ActiveSyncBlockedDeviceIDs", lDevices);

                try
                {
                    PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Reads ActiveSyncEnabled for one mailbox. aIsEnabled stays false when nothing or a null
        /// value comes back, so false also covers a failed read. The value is cast with (bool),
        /// which throws if the cmdlet returns another type.
        /// </summary>
        public InvokeResultInfo IsActiveSyncEnabled(string aUserId, out bool aIsEnabled)
        {
            aIsEnabled = false;

            Collection<PSObject> PSOutput = null;
            InvokeResultInfo resultInfo;

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;

                PowerShellInstance.AddCommand("Get-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aUserId);
                PowerShellInstance.AddCommand("Select-Object");

                string[] lProperty = { "ActiveSyncEnabled" };

                PowerShellInstance.AddParameter("property", lProperty);

                try
                {
                    PSOutput = PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            if (PSOutput != null &&
                PSOutput.Count() > 0 &&
                PSOutput.ElementAt(0).Properties != null &&
                PSOutput.ElementAt(0).Properties.Count() > 0)
            {
                Object lIsEnabled = PSOutput.ElementAt(0).Properties.ElementAt(0).Value;
                if (lIsEnabled != null)
                {
                    aIsEnabled = (bool)lIsEnabled;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Sets ActiveSyncEnabled on one mailbox and reports only the stream contents.
        /// </summary>
        public InvokeResultInfo SetActiveSyncEnabled(string aUserId, bool aIsEnabled)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell PowerShellInstance = PowerShell.Create())
            {
                PowerShellInstance.Runspace = mRunspace;
                PowerShellInstance.AddCommand("Set-CASMailbox");
                PowerShellInstance.AddParameter("Identity", aUserId);
                PowerShellInstance.AddParameter("ActiveSyncEnabled", aIsEnabled);

                try
                {
                    PowerShellInstance.Invoke();
                    resultInfo = GetResultInfo(PowerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Same as GetActiveSyncPolicyList2 with an empty prefix, which StringIsNullOrWhiteSpace
        /// treats as no filter.
        /// </summary>
        public InvokeResultInfo GetActiveSyncPolicyList(out string [] aPolicyList)
        {
            return GetActiveSyncPolicyList2(out aPolicyList, "");
        }

        /// <summary>
        /// Returns the Guid text of each ActiveSync policy, skipping those whose Name starts with
        /// aExceptPrefix. StartsWith here is the culture-sensitive, case-sensitive overload.
        /// aPolicyList stays null when the cmdlet returns nothing, but is an empty array when every
        /// policy was filtered out.
        /// </summary>
        public InvokeResultInfo GetActiveSyncPolicyList2(out string[] aPolicyList, string aExceptPrefix)
        {
            aPolicyList = null;
            InvokeResultInfo resultInfo;
            Collection<PSObject> PSOutput = null;
            string[] lProperty = { "Guid", "Name" };

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Get-ActiveSyncMailboxPolicy");
                powerShellInstance.AddCommand("Select-Object");

                powerShellInstance.AddParameter("property", lProperty);
                try
                {
                    PSOutput = powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            if (PSOutput != null && PSOutput.Count > 0)
            {
                ArrayList lResultArray = new ArrayList(PSOutput.Count);
                for (int i=0; i < PSOutput.Count; i++)
                {
                    if (PSOutput[i].Properties != null && PSOutput[i].Properties.Count() > 0)
                    {
                        bool lIsException = false;
                        // A whitespace-only prefix also turns the filter off, and a policy without
                        // a Name is never excluded.
                        if (!StringIsNullOrWhiteSpace(aExceptPrefix))
                        {
                            var lName = PSOutput[i].Properties.Match("Name");
                            if (lName != null && lName.Count > 0 && lName[0].Value != null)
                            {
                                lIsException = lName[0].Value.ToString().StartsWith(aExceptPrefix);
                            }
                        }
                        
                        if (!lIsException)
                        {
                            var lGuid = PSOutput[i].Properties.Match("Guid");
                            if (lGuid != null && lGuid.Count > 0 && lGuid[0].Value != null)
                            {
                                string lCurGuid = lGuid[0].Value.ToString();
                                lResultArray.Add(lCurGuid);
                            }
                        }
                    }
                }
                aPolicyList = (string[])lResultArray.ToArray(typeof(string));
            }

            return resultInfo;
        }

        public InvokeResultInfo GetActiveSyncPolicy(string aPolicyId, out ActiveSyncPolicy [] aActiveSyncPolicy)
        {
            return GetActiveSyncPolicy2(aPolicyId, out aActiveSyncPolicy, "");
        }

        /// <summary>
        /// Reads full policy settings into ActiveSyncPolicy structures. A null or empty aPolicyId
        /// lists every policy; otherwise only that identity is read. Name-prefix filtering works as
        /// in GetActiveSyncPolicyList2.
        /// </summary>
        public InvokeResultInfo GetActiveSyncPolicy2(string aPolicyId, out ActiveSyncPolicy[] aActiveSyncPolicy, string aExceptPrefix)
        {
            aActiveSyncPolicy = null;
            InvokeResultInfo resultInfo;
            Collection<PSObject> PSOutput = null;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Get-ActiveSyncMailboxPolicy");
                if (aPolicyId != null && aPolicyId.Count() > 0)
                    powerShellInstance.AddParameter("Identity", aPolicyId);

                try
                {
                    PSOutput = powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            if (PSOutput != null && PSOutput.Count > 0)
            {
                ArrayList lResultArray = new ArrayList(PSOutput.Count);
                foreach (PSObject lPolicy in PSOutput)
                {
                    if (lPolicy.Properties != null && lPolicy.Properties.Count() > 0)
                    {
                        bool lIsException = false;
                        if (!StringIsNullOrWhiteSpace(aExceptPrefix))
                        {
                            var lName = lPolicy.Properties.Match("Name");
                            if (lName != null && lName.Count > 0 && lName[0].Value != null)
                            {
                                lIsException = lName[0].Value.ToString().StartsWith(aExceptPrefix);
                            }
                        }

                        if (!lIsException)
                        {
                            ActiveSyncPolicy lCurResultInfo = new ActiveSyncPolicy();

                            // Preset to -1 so that a null MinDevicePasswordLength, which the loop
                            // skips, stays -1. NewOrSetActiveSyncPolicy sends -1 back as a null
                            // parameter, which keeps the round trip intact.
                            lCurResultInfo.mMinDevicePasswordLength = -1;

                            // Fill ActiveSyncPolicy structure with policy's properties
                            foreach (PSPropertyInfo lPropInfo in lPolicy.Properties)
                            {
                                if (lPropInfo.Value != null)
                                {
                                    // Each listed property name maps to one field, and null values
                                    // keep the field's default. Casts throw if the type differs.
                                    // Because this loop is outside the try block, those exceptions
                                    // and any conversion errors reach the caller.
                                    switch (lPropInfo.Name)
                                    {
                                        case "AllowNonProvisionableDevices":
                                            lCurResultInfo.mAllowNonProvisionableDevices = (bool)lPropInfo.Value;
                                            break;
                                        case "AlphanumericDevicePasswordRequired":
                                            lCurResultInfo.mAlphanumericDevicePasswordRequired = (bool)lPropInfo.Value;
                                            break;
                                        case "AttachmentsEnabled":
                                            lCurResultInfo.mAttachmentsEnabled = (bool)lPropInfo.Value;
                                            break;
                                        case "RequireStorageCardEncryption":
                                            lCurResultInfo.mRequireStorageCardEncryption = (bool)lPropInfo.Value;
                                            break;
                                        case "DevicePasswordEnabled":
                                            lCurResultInfo.mDevicePasswordEnabled = (bool)lPropInfo.Value;
                                            break;
                                        case "PasswordRecoveryEnabled":
                                            lCurResultInfo.mPasswordRecoveryEnabled = (bool)lPropInfo.Value;
                                            break;
                                        // Read as total hours, so "1.02:00:00" gives 26.
                                        case "DevicePolicyRefreshInterval":
                                            lCurResultInfo.mDevicePolicyRefreshInterval = TimeSpanToInt(lPropInfo.Value.ToString(),
                                                                                                      ETimeSpanDimension.Hours);
                                            break;
                                        case "AllowSimpleDevicePassword":
                                            lCurResultInfo.mAllowSimpleDevicePassword = (bool)lPropInfo.Value;
                                            break;
                                        // Parsing depends on mServerMajorVersion; a major version
                                        // with no matching branch yields -1, the same as
                                        // unlimited.
                                        case "MaxAttachmentSize":
                                            lCurResultInfo.mMaxAttachmentSize = KilobytesToInt(lPropInfo.Value.ToString());
                                            break;
                                        case "MinDevicePasswordLength":
                                            lCurResultInfo.mMinDevicePasswordLength = (int)lPropInfo.Value;
                                            break;
                                        // Read as total minutes, so "00:15:00" gives 15.
                                        case "MaxInactivityTimeDeviceLock":
                                            lCurResultInfo.mMaxInactivityTimeDeviceLock = TimeSpanToInt(lPropInfo.Value.ToString(),
                                                                                                      ETimeSpanDimension.Minutes);
                                            break;
                                        case "MaxDevicePasswordFailedAttempts":
                                            lCurResultInfo.mMaxDevicePasswordFailedAttempts = UnlimitedInt32ToInt(lPropInfo.Value.ToString());
                                            break;
                                        // Read in whole days only, so hours, minutes and seconds
                                        // are dropped: "30.12:00:00" gives 30.
                                        case "DevicePasswordExpiration":
                                            lCurResultInfo.mDevicePasswordExpiration = TimeSpanToInt(lPropInfo.Value.ToString(),
                                                                                                     ETimeSpanDimension.Days);
                                            break;
                                        case "DevicePasswordHistory":
                                            lCurResultInfo.mDevicePasswordHistory = (int)lPropInfo.Value;
                                            break;
                                        // Both names map to mIsDefaultPolicy. This matches
                                        // NewOrSetActiveSyncPolicy, which writes IsDefault for
                                        // major 15 and above and IsDefaultPolicy below that.
                                        case "IsDefault":
                                        case "IsDefaultPolicy":
                                            lCurResultInfo.mIsDefaultPolicy = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowStorageCard":
                                            lCurResultInfo.mAllowStorageCard = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowCamera":
                                            lCurResultInfo.mAllowCamera = (bool)lPropInfo.Value;
                                            break;
                                        case "RequireDeviceEncryption":
                                            lCurResultInfo.mRequireDeviceEncryption = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowUnsignedApplications":
                                            lCurResultInfo.mAllowUnsignedApplications = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowUnsignedInstallationPackages":
                                            lCurResultInfo.mAllowUnsignedInstallationPackages = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowWiFi":
                                            lCurResultInfo.mAllowWiFi = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowIrDA":
                                            lCurResultInfo.mAllowIrDA = (bool)lPropInfo.Value;
                                            break;
                                        case "RequireManualSyncWhenRoaming":
                                            lCurResultInfo.mRequireManualSyncWhenRoaming = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowDesktopSync":
                                            lCurResultInfo.mAllowDesktopSync = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowHTMLEmail":
                                            lCurResultInfo.mAllowHTMLEmail = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowBrowser":
                                            lCurResultInfo.mAllowBrowser = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowConsumerEmail":
                                            lCurResultInfo.mAllowConsumerEmail = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowRemoteDesktop":
                                            lCurResultInfo.mAllowRemoteDesktop = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowInternetSharing":
                                            lCurResultInfo.mAllowInternetSharing = (bool)lPropInfo.Value;
                                            break;
                                        case "AllowBluetooth":
                                            // AllowBluetooth and the two age filters are kept as
                                            // text. On write they are sent only when non-null.
                                            lCurResultInfo.mAllowBluetooth = lPropInfo.Value.ToString();
                                            break;
                                        case "MaxEmailAgeFilter":
                                            lCurResultInfo.mMaxEmailAgeFilter = lPropInfo.Value.ToString();
                                            break;
                                        case "MaxCalendarAgeFilter":
                                            lCurResultInfo.mMaxCalendarAgeFilter = lPropInfo.Value.ToString();
                                            break;
                                        case "MinDevicePasswordComplexCharacters":
                                            lCurResultInfo.mMinDevicePasswordComplexCharacters = (int)lPropInfo.Value;
                                            break;
                                        case "MaxEmailBodyTruncationSize":
                                            lCurResultInfo.mMaxEmailBodyTruncationSize = UnlimitedInt32ToInt(lPropInfo.Value.ToString());
                                            break;
                                        // mIdentity holds the policy's Guid text.
                                        case "Guid":
                                            lCurResultInfo.mIdentity = lPropInfo.Value.ToString();
                                            break;
                                        case "Name":
                                            lCurResultInfo.mName = lPropInfo.Value.ToString();
                                            break;
                                    }
                                }
                            }
                            lResultArray.Add(lCurResultInfo);
                        }
                    }
                }
                aActiveSyncPolicy = (ActiveSyncPolicy[])lResultArray.ToArray(typeof(ActiveSyncPolicy));
            }

            return resultInfo;
        }


        /// <summary>
        /// Resolves a policy identity to its Guid text, leaving aGuid null when nothing comes back.
        /// NewActiveSyncPolicy and both mailbox listings use it.
        /// </summary>
        private InvokeResultInfo GetActiveSyncPolicyGuid(string aIdentity, out string aGuid)
        {
            aGuid = null;
            InvokeResultInfo resultInfo;
            Collection<PSObject> PSOutput = null;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Get-ActiveSyncMailboxPolicy");
                powerShellInstance.AddParameter("Identity", aIdentity);
                powerShellInstance.AddCommand("Select-Object");

                string[] lProperty = { "Guid" };

                powerShellInstance.AddParameter("property", lProperty);

                try
                {
                    PSOutput = powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                    if (PSOutput != null &&
                        PSOutput.Count() > 0 &&
                        PSOutput.ElementAt(0).Properties != null &&
                        PSOutput.ElementAt(0).Properties.Count() > 0 &&
                        PSOutput.ElementAt(0).Properties.ElementAt(0).Value != null)
                    {
                        aGuid = PSOutput.ElementAt(0).Properties.ElementAt(0).Value.ToString();
                    }
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Creates the policy, then looks up its Guid by name, so aGuid is set only when both steps
        /// succeed. If the lookup fails, the policy exists anyway.
        /// </summary>
        public InvokeResultInfo NewActiveSyncPolicy(string aName, ActiveSyncPolicy aActiveSyncPolicy, out string aGuid)
        {
            aGuid = null;
            InvokeResultInfo resultInfo = NewOrSetActiveSyncPolicy(aName, aActiveSyncPolicy, true);
            if (resultInfo.mError == null)
            {
                resultInfo = GetActiveSyncPolicyGuid(aName, out aGuid);
            }

            return resultInfo;
        }


        /// <summary>
        /// Updates an existing policy with every field of aActiveSyncPolicy. All Boolean fields are
        /// always sent, so the structure must hold the complete desired settings, such as those
        /// read by GetActiveSyncPolicy2.
        /// </summary>
        public InvokeResultInfo SetActiveSyncPolicy(string aPolicyId, ActiveSyncPolicy aActiveSyncPolicy)
        {
            return NewOrSetActiveSyncPolicy(aPolicyId, aActiveSyncPolicy, false);
        }


        /// <summary>
        /// Builds one New- or Set-ActiveSyncMailboxPolicy call carrying all settings and converts
        /// -1 values back to "unlimited" or null. For a new policy, DevicePolicyRefreshInterval is
        /// left out of the creation call and applied afterwards by a separate Set call on the new
        /// name.
        /// </summary>
        private InvokeResultInfo NewOrSetActiveSyncPolicy(string aPolicyIdOrName, ActiveSyncPolicy aActiveSyncPolicy, bool aIsNew)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell lPowerShell2 = PowerShell.Create())
            {
                lPowerShell2.Runspace = mRunspace;
                if (aIsNew)
                {
                    lPowerShell2.AddCommand("New-ActiveSyncMailboxPolicy");
                }
                else
                {
                    lPowerShell2.AddCommand("Set-ActiveSyncMailboxPolicy");
                }
               
                // A null aPolicyIdOrName adds neither Name nor Identity, so the cmdlet runs
                // without a target.
                if (aPolicyIdOrName != null)
                {
                    if (aIsNew)
                    {
                        lPowerShell2.AddParameter("Name", aPolicyIdOrName);
                    }
                    else
                    {
                        lPowerShell2.AddParameter("Identity", aPolicyIdOrName);
                    }
                }

                lPowerShell2.AddParameter("AllowNonProvisionableDevices", aActiveSyncPolicy.mAllowNonProvisionableDevices);
                lPowerShell2.AddParameter("AlphanumericDevicePasswordRequired", aActiveSyncPolicy.mAlphanumericDevicePasswordRequired);
                lPowerShell2.AddParameter("AttachmentsEnabled", aActiveSyncPolicy.mAttachmentsEnabled);
                lPowerShell2.AddParameter("RequireStorageCardEncryption", aActiveSyncPolicy.mRequireStorageCardEncryption);
                lPowerShell2.AddParameter("DevicePasswordEnabled", aActiveSyncPolicy.mDevicePasswordEnabled);
                lPowerShell2.AddParameter("PasswordRecoveryEnabled", aActiveSyncPolicy.mPasswordRecoveryEnabled);
                // Only the Set path sends the interval in this call; for New it is sent below,
                // once creation has succeeded.
                if (!aIsNew)
                {
                    lPowerShell2.AddParameter("DevicePolicyRefreshInterval", IntToTimeSpan(aActiveSyncPolicy.mDevicePolicyRefreshInterval,
                                                                                           ETimeSpanDimension.Hours));
                }
                lPowerShell2.AddParameter("AllowSimpleDevicePassword", aActiveSyncPolicy.mAllowSimpleDevicePassword);
                lPowerShell2.AddParameter("MaxAttachmentSize", IntToKilobytes(aActiveSyncPolicy.mMaxAttachmentSize));
                // -1, the value GetActiveSyncPolicy2 presets when the length is absent, is sent as
                // null rather than -1. The cast to object gives both branches of the conditional a
                // common type.
                lPowerShell2.AddParameter("MinDevicePasswordLength", (aActiveSyncPolicy.mMinDevicePasswordLength == -1 ? null : (object)aActiveSyncPolicy.mMinDevicePasswordLength));
                // 15 minutes is sent as "0.0:15:0", and -1 as "unlimited".
                lPowerShell2.AddParameter("MaxInactivityTimeDeviceLock", IntToTimeSpan(aActiveSyncPolicy.mMaxInactivityTimeDeviceLock,
                                                                                        ETimeSpanDimension.Minutes));
                lPowerShell2.AddParameter("MaxDevicePasswordFailedAttempts", IntToUnlimitedInt32(aActiveSyncPolicy.mMaxDevicePasswordFailedAttempts));
                // 30 days is sent as "30.0:0:0".
                lPowerShell2.AddParameter("DevicePasswordExpiration", IntToTimeSpan(aActiveSyncPolicy.mDevicePasswordExpiration,
                                                                                    ETimeSpanDimension.Days));
                lPowerShell2.AddParameter("DevicePasswordHistory", aActiveSyncPolicy.mDevicePasswordHistory);
                // The parameter name depends on the server major version read at initialization.
                if (mServerMajorVersion >= KExchange2013)
                {
                    lPowerShell2.AddParameter("IsDefault", aActiveSyncPolicy.mIsDefaultPolicy);
                }
                else
                {
                    lPowerShell2.AddParameter("IsDefaultPolicy", aActiveSyncPolicy.mIsDefaultPolicy);
                }
                lPowerShell2.AddParameter("AllowStorageCard", aActiveSyncPolicy.mAllowStorageCard);
                lPowerShell2.AddParameter("AllowCamera", aActiveSyncPolicy.mAllowCamera);
                lPowerShell2.AddParameter("RequireDeviceEncryption", aActiveSyncPolicy.mRequireDeviceEncryption);
                lPowerShell2.AddParameter("AllowUnsignedApplications", aActiveSyncPolicy.mAllowUnsignedApplications);
                lPowerShell2.AddParameter("AllowUnsignedInstallationPackages", aActiveSyncPolicy.mAllowUnsignedInstallationPackages);
                lPowerShell2.AddParameter("AllowWiFi", aActiveSyncPolicy.mAllowWiFi);
                lPowerShell2.AddParameter("AllowIrDA", aActiveSyncPolicy.mAllowIrDA);
                lPowerShell2.AddParameter("RequireManualSyncWhenRoaming", aActiveSyncPolicy.mRequireManualSyncWhenRoaming);
                lPowerShell2.AddParameter("AllowDesktopSync", aActiveSyncPolicy.mAllowDesktopSync);
                lPowerShell2.AddParameter("AllowHTMLEmail", aActiveSyncPolicy.mAllowHTMLEmail);
                lPowerShell2.AddParameter("AllowBrowser", aActiveSyncPolicy.mAllowBrowser);
                lPowerShell2.AddParameter("AllowConsumerEmail", aActiveSyncPolicy.mAllowConsumerEmail);
                lPowerShell2.AddParameter("AllowRemoteDesktop", aActiveSyncPolicy.mAllowRemoteDesktop);
                lPowerShell2.AddParameter("AllowInternetSharing", aActiveSyncPolicy.mAllowInternetSharing);
                if (aActiveSyncPolicy.mAllowBluetooth != null)
                {
                    lPowerShell2.AddParameter("AllowBluetooth", aActiveSyncPolicy.mAllowBluetooth);
                }
                if (aActiveSyncPolicy.mMaxEmailAgeFilter != null)
                {
                    lPowerShell2.AddParameter("MaxEmailAgeFilter", aActiveSyncPolicy.mMaxEmailAgeFilter);
                }
                if (aActiveSyncPolicy.mMaxCalendarAgeFilter != null)
                {
                    lPowerShell2.AddParameter("MaxCalendarAgeFilter", aActiveSyncPolicy.mMaxCalendarAgeFilter);
                }
                lPowerShell2.AddParameter("MinDevicePasswordComplexCharacters", aActiveSyncPolicy.mMinDevicePasswordComplexCharacters);
                lPowerShell2.AddParameter("MaxEmailBodyTruncationSize", IntToUnlimitedInt32(aActiveSyncPolicy.mMaxEmailBodyTruncationSize));
                // On update, a non-null mName is sent as Name and renames the policy. On creation
                // the name comes from aPolicyIdOrName instead.
                if (!aIsNew && aActiveSyncPolicy.mName != null)
                {
                    lPowerShell2.AddParameter("Name", aActiveSyncPolicy.mName);
                }

                try
                {
                    lPowerShell2.Invoke();
                    resultInfo = GetResultInfo(lPowerShell2.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            // The follow-up call runs only when creation reported no error. Its result replaces
            // the creation result, so a failure here is reported even though the policy already
            // exists.
            if (resultInfo.mError == null)
            {
                if (aIsNew)
                {
                    using (PowerShell lPowerShell2 = PowerShell.Create())
                    {
                        lPowerShell2.Runspace = mRunspace;
                        lPowerShell2.AddCommand("Set-ActiveSyncMailboxPolicy");
                        // Identity is the name just used for creation. A -1 interval is sent as
                        // "unlimited".
                        lPowerShell2.AddParameter("Identity", aPolicyIdOrName);
                        lPowerShell2.AddParameter("DevicePolicyRefreshInterval", IntToTimeSpan(aActiveSyncPolicy.mDevicePolicyRefreshInterval,
                                                                                                ETimeSpanDimension.Hours));

                        try
                        {
                            lPowerShell2.Invoke();
                            resultInfo = GetResultInfo(lPowerShell2.Streams);
                        }
                        catch (Exception exc)
                        {
                            resultInfo = new InvokeResultInfo();
                            resultInfo.mErrorType = KErrCommandFailed;
                            resultInfo.mError = exc.Message;
                        }
                    }
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Deletes one policy through Remove-ActiveSyncMailboxPolicy and reports only the stream
        /// contents.
        /// </summary>
        public InvokeResultInfo RemoveActiveSyncPolicy(string aPolicyId)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Remove-ActiveSyncMailboxPolicy");
                powerShellInstance.AddParameter("Identity", aPolicyId);

                try
                {
                    powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }

        /// <summary>
        /// Reports whether a policy exists. A null or empty identity runs no command and returns
        /// false with progress Completed. No error records means the policy exists. If any error
        /// record carries the not-found category, the answer is false with the Completed result;
        /// otherwise the first error is returned.
        /// </summary>
        public InvokeResultInfo DoesActiveSyncPolicyExist(string aIdentity, out bool aDoesExist)
        {
            InvokeResultInfo resultInfo = new InvokeResultInfo();
            resultInfo.mProgress = KPrgCompleted;
            aDoesExist = false;

            if (aIdentity != null && aIdentity.Length > 0)
            {
                using (PowerShell PowerShellInstance = PowerShell.Create())
                {
        	        PowerShellInstance.Runspace = mRunspace;
                    PowerShellInstance.AddCommand("Get-ActiveSyncMailboxPolicy");
                    PowerShellInstance.AddParameter("Identity", aIdentity);

                    try
                    {
                        PowerShellInstance.Invoke();
                        if (PowerShellInstance.Streams.Error.Count > 0)
                        {
                            bool lNotFound = false;
                            foreach(ErrorRecord it in PowerShellInstance.Streams.Error)
                            {
                                // The category enum is compared by its integer value. The loop
                                // stops at the first match.
                                if ((int)it.CategoryInfo.Category == KErrCategoryNotFound)
                                {
                                    lNotFound = true;
                                    break;
                                }
                            }
                            if (!lNotFound)
                            {
                                resultInfo = GetResultInfo(PowerShellInstance.Streams);
                            }
                        }
                        else
                        {
                            aDoesExist = true;
                        }
                    }
                    catch (Exception exc)
                    {
                        resultInfo = new InvokeResultInfo();
                        resultInfo.mErrorType = KErrCommandFailed;
                        resultInfo.mError = exc.Message;
                    }
                }
            }
            return resultInfo;
        }


        /// <summary>
        /// Assigns a policy to one mailbox through Set-CASMailbox, passing aPolicyId as given.
        /// </summary>
        public InvokeResultInfo ApplyActiveSyncPolicyToMailbox(string aUserId, string aPolicyId)
        {
            InvokeResultInfo resultInfo;

            using (PowerShell powerShellInstance = PowerShell.Create())
            {
                powerShellInstance.Runspace = mRunspace;
                powerShellInstance.AddCommand("Set-CASMailbox");
                powerShellInstance.AddParameter("Identity", aUserId);
                powerShellInstance.AddParameter("ActiveSyncMailboxPolicy", aPolicyId);

                try
                {
                    powerShellInstance.Invoke();
                    resultInfo = GetResultInfo(powerShellInstance.Streams);
                }
                catch (Exception exc)
                {
                    resultInfo = new InvokeResultInfo();
                    resultInfo.mErrorType = KErrCommandFailed;
                    resultInfo.mError = exc.Message;
                }
            }

            return resultInfo;
        }


        /// <summary>
        /// Returns the stored versions narrowed to short. Both are -1 before InitRunspace has read
        /// them.
        /// </summary>
        public void GetServerVersion(out short aMajor, out short aMinor)
        {
            aMajor = (short)this.mServerMajorVersion;
            aMinor = (short)this.mServerMinorVersion;
        }


        /// <summary>
        /// Builds a cluster identity from the current Active Directory domain and does not use the
        /// runspace. The identity is the GUID of the domain's root directory object, and the
        /// display name includes the domain name.
        /// </summary>
        public InvokeResultInfo GetClusterIdentity(out string aIdentity, out string aDisplayName)
        {
            aDisplayName = null;
            aIdentity = null;
            InvokeResultInfo result = new InvokeResultInfo();
            result.mProgress = KPrgCompleted;

            try
            {
                string lForest = System.DirectoryServices.ActiveDirectory.Domain.GetCurrentDomain().Name;
                // Dots become ",dc=", so a domain a.b.c yields the path with dc=a,dc=b,dc=c after
                // the LDAP scheme.
                string rootPath = "LDAP://dc=" + lForest.Replace(".", ",dc=");
                DirectoryEntry deRoot = new DirectoryEntry(rootPath);
                // Reading Guid binds to the directory, so an unreachable controller or missing
                // rights surface as an exception that the catch below reports.
                string lGuid = deRoot.Guid.ToString();
                if (lForest.Length > 0 && lGuid.Length > 0)
                {
                    aIdentity = lGuid;
                    aDisplayName = "Cluster on domain: " + lForest;
                }
                else
                {
                    result = new InvokeResultInfo();
                    result.mErrorType = KErrCommandFailed;
                    result.mError = "Can't create cluster data because domain info is not available";
                }
            }
            catch (Exception ex)
            {
                result = new InvokeResultInfo();
                result.mErrorType = KErrCommandFailed;
                result.mError = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// Applies the recipient search scope from product registry settings to the runspace. When
        /// neither ViewRoot nor ViewForest is set, it returns an empty info with no error and no
        /// Completed progress.
        /// </summary>
        public InvokeResultInfo SetupADSearchScope()
        {
            InvokeResultInfo resultInfo = new InvokeResultInfo();

            string lViewRoot = (string)MrRegistry.GetValue(KRegProductKeyWow, "ViewRoot", null);
            // The cast requires a DWORD value. A value of another type throws
            // InvalidCastException, which InitRunspace reports as an unknown error.
            int lViewForest = (int)(MrRegistry.GetValue(KRegProductKeyWow, "ViewForest", KUncheckedValue) ?? KUncheckedValue);

            // When the Wow key has neither a ViewRoot nor a ViewForest, both values are read again
            // from the native key.
            if ((StringIsNullOrWhiteSpace(lViewRoot)) && (lViewForest == KUncheckedValue))
            {
                lViewRoot = (string)MrRegistry.GetValue(KRegProductKey, "ViewRoot", null);
                lViewForest = (int)(MrRegistry.GetValue(KRegProductKey, "ViewForest", KUncheckedValue) ?? KUncheckedValue);
            }


            // A ViewForest of 0 counts as set here even without a ViewRoot.
            if (!StringIsNullOrWhiteSpace(lViewRoot) || lViewForest != KUncheckedValue)
            {
                using (PowerShell powerShellInstance = PowerShell.Create())
                {
                    powerShellInstance.Runspace = mRunspace;

                    // With major version 8 no command is run. A ViewForest above zero, or any
                    // ViewRoot, produces an error, and that error keeps InitRunspace from marking
                    // itself initialized. A ViewForest of 0 with no ViewRoot passes without error.
                    if (mServerMajorVersion == KExchange2007)
                    {
                        // Set-ADServerSettings command is not supported for the Exchange 2007.
                        // Partitioned (restricted) scanning is not supported too.

                        if (lViewForest > 0)
                        {
                            resultInfo.mError = "Scanning of the entire forest is not supported for the Exchange Server 2007";
                            resultInfo.mErrorType = KErrUnknown;
                        }
                        else
                        {
                            if (!StringIsNullOrWhiteSpace(lViewRoot))
                            {
                                resultInfo.mError = "Scanning of the specified domain is not supported for the Exchange Server 2007";
                                resultInfo.mErrorType = KErrUnknown;
                            }
                        }
                    }
                    else
                    {

                        powerShellInstance.AddCommand("Set-AdServerSettings");
                        // Any ViewForest above zero selects the whole forest and ignores ViewRoot.
                        // Zero or another negative value turns forest view off and, when ViewRoot
                        // is given, restricts lookups to it.
                        if (lViewForest > 0)
                        {
                            powerShellInstance.AddParameter("ViewEntireForest", true);
                        }
                        else
                        {
                            powerShellInstance.AddParameter("ViewEntireForest", false);
                            if (!StringIsNullOrWhiteSpace(lViewRoot))
                            {
                                powerShellInstance.AddParameter("RecipientViewRoot", lViewRoot);
                            }
                        }

                        try
                        {
                            powerShellInstance.Invoke();
                            resultInfo = GetResultInfo(powerShellInstance.Streams);
                        }
                        catch (Exception exc)
                        {
                            resultInfo = new InvokeResultInfo();
                            resultInfo.mErrorType = KErrCommandFailed;
                            resultInfo.mError = exc.Message;
                        }
                    
                    }
                }
            }

            return resultInfo;
        }

        /// <summary>
        /// Connects to Exchange once until CloseRunspace. When mIsInitialized is already true, it returns
        /// an empty InvokeResultInfo with no "Completed" progress, so callers must not treat a
        /// missing progress value as a failure. The server version must be read first, because it
        /// decides between the local 2007 snap-in and a remote WSMan session.
        /// </summary>
        public InvokeResultInfo InitRunspace()
        {
            InvokeResultInfo lInfo = new InvokeResultInfo();

            if (!mIsInitialized)
            {
                try
                {
                    // The version is read first. If no known key is found, nothing is created and
                    // the error text says so.
                    if (GetServerVersionFromRegistry())
                    {
                        // The host object receives this instance and is attached to whichever
                        // runspace is created below.
                        MyHost myHost = new MyHost(this);
                        System.Management.Automation.Runspaces.RunspaceConfiguration lRunspaceConfiguration = System.Management.Automation.Runspaces.RunspaceConfiguration.Create();

                        if (mServerMajorVersion == KExchange2007)
                        {
                            System.Management.Automation.Runspaces.PSSnapInException warning = null;
                            // The snap-in exception returned through warning is not examined.
                            lRunspaceConfiguration.AddPSSnapIn("Microsoft.Exchange.Management.PowerShell.Admin", out warning);

                            mRunspace = System.Management.Automation.Runspaces.RunspaceFactory.CreateRunspace(myHost, lRunspaceConfiguration);
                        }
                        else
                        {
                            // The remote session authenticates as the current process identity:
                            // the credentials are empty and NegotiateWithImplicitCredential is
                            // used.
                            System.Management.Automation.PSCredential lCredentials = PSCredential.Empty;
                            string lShellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";
                            Uri lPowerShellUri = new Uri(GetPowerShellURL());
                            bool lIsLoopback = lPowerShellUri.IsLoopback;
                            System.Management.Automation.Runspaces.WSManConnectionInfo lRunspaceConnectionInfo =
                                new System.Management.Automation.Runspaces.WSManConnectionInfo(lPowerShellUri,
                                                                                                lShellUri, lCredentials);
                            // Certificate authority, name and revocation checks are skipped only
                            // when the endpoint URI is loopback, as with the fallback address from
                            // GetPowerShellURL.
                            lRunspaceConnectionInfo.SkipCACheck = lIsLoopback;
                            lRunspaceConnectionInfo.SkipCNCheck = lIsLoopback;
                            lRunspaceConnectionInfo.SkipRevocationCheck = lIsLoopback;
                            lRunspaceConnectionInfo.AuthenticationMechanism = System.Management.Automation.Runspaces.AuthenticationMechanism.NegotiateWithImplicitCredential;
                            mRunspace = System.Management.Automation.Runspaces.RunspaceFactory.CreateRunspace(myHost, lRunspaceConnectionInfo);
                        }

                        // Open connects immediately, so connection and authentication failures
                        // appear here and are reported through the catch blocks.
                        mRunspace.Open();

                        // The scope result becomes the return value, and initialization counts as
                        // done only if it has no error. Otherwise the opened runspace stays in
                        // mRunspace with mIsInitialized false, and the next call repeats the full
                        // setup.
                        lInfo = SetupADSearchScope();
                        if (lInfo.mError == null)
                        {
                            mIsInitialized = true;
                            lInfo.mProgress = KPrgCompleted;
                        }
                    }
                    else
                    {
                        lInfo.mError = "Can't retrieve server version";
                        lInfo.mErrorType = KErrUnknown;
                    }
                }
                catch (System.Management.Automation.PSArgumentException)
                {
                    // Any PSArgumentException raised in the try block, such as one from adding a
                    // snap-in that is not registered, is reported with this message.
                    lInfo.mError = "The Exchange snap-In is not installed on this machine";
                    lInfo.mErrorType = KErrSnapInIsNotInstalled;
                }
                catch (System.Exception exc)
                {
                    lInfo.mError = exc.Message;
                    lInfo.mErrorType = KErrUnknown;
                }
            }
            
            return lInfo;
        }


        /// <summary>
        /// False also after a failed scope setup, even though mRunspace may then hold an open
        /// runspace.
        /// </summary>
        public bool IsInitialized()
        {
            return mIsInitialized;
        }


        /// <summary>
        /// This is safe to call more than once, because the field is cleared after disposal. After
        /// this call, InitRunspace connects again.
        /// </summary>
        public void CloseRunspace()
        {
            // The flag is cleared first, so IsInitialized reports false even when no runspace
            // exists.
            mIsInitialized = false;
            if (mRunspace != null)
            {
                mRunspace.Dispose();
                mRunspace = null;
            }
        }

        #endregion communication with the Exchange

        #region service functions

        /// <summary>
        /// Reads PShellURL from the native key, then from the Wow key, and finally falls back to a
        /// fixed loopback address. Whitespace counts as missing. The key order is the reverse of
        /// SetupADSearchScope's.
        /// </summary>
        private string GetPowerShellURL()
        {
            string lPowerShellURL = (string)MrRegistry.GetValue(KRegProductKey, "PShellURL", null);
            if (StringIsNullOrWhiteSpace(lPowerShellURL))
            {
                lPowerShellURL = (string)MrRegistry.GetValue(KRegProductKeyWow, "PShellURL", null);
            }

            if (StringIsNullOrWhiteSpace(lPowerShellURL))
            {
                lPowerShellURL = "https://localhost/PowerShell";
            }

            return lPowerShellURL;
        }

        /// <summary>
        /// Probes the Setup keys from newest to oldest. The first key that has MsiProductMajor
        /// wins, and the minor version is read from that same key only. If that key lacks
        /// MsiProductMinor, the method returns false and both fields keep their previous values.
        /// </summary>
        private bool GetServerVersionFromRegistry()
        {
            bool result = false;

            // Order matters: when both the v15 and v14 keys exist, v15 is used.
            string[] lPathSpecifiers = { "ExchangeServer\\v15", "ExchangeServer\\v14", "Exchange\\v8.0" };
            string lPathSpecifier = MrRegistry.LocalMachine.ToString() + @"\SOFTWARE\Microsoft\{0}\Setup";

            object vMajor = null;
            object vMinor = null;
            foreach (string it in lPathSpecifiers)
            {
                string lPath = string.Format(lPathSpecifier, it);

                vMajor = MrRegistry.GetValue(lPath, "MsiProductMajor", null);
                if (vMajor != null)
                {
                    vMinor = MrRegistry.GetValue(lPath, "MsiProductMinor", null);
                    break;
                }
            }

            if (vMajor != null && vMinor != null)
            {
                // Both casts require DWORD values. Another type throws InvalidCastException, which
                // InitRunspace's general catch reports.
                mServerMajorVersion = (int)vMajor;
                mServerMinorVersion = (int)vMinor;
                result = true;
            }
            
            return result;
        }

        #endregion service functions

        #region properties

        /// <summary>
        /// Plain property over the shouldExit field, with no further logic.
        /// </summary>
        public bool ShouldExit
        {
            get
            {
                return shouldExit;
            }

            set
            {
                shouldExit = value;
            }
        }


        /// <summary>
        /// Plain property over the exitCode field, with no further logic.
        /// </summary>
        public int ExitCode
        {
            get
            {
                return exitCode;
            }
            set
            {
                exitCode = value;
            }
        }
        #endregion properties

    } //class ActiveSyncManager
}
