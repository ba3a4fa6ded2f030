/*
 * Supplies problem message texts from the VIM string resources, reading each one while the scope
 * object returned by LocaleThreadState.EnsurePrimaryLocale() is open. Nothing is cached: every
 * property access opens that scope, reads the resource and disposes the scope again.
 * GetChildProblemMessage chooses one of three format strings by virtualization platform and
 * inserts the caller's text into it.
 */
using ValteMex.Orion.Core.Common.i18n;
using ValteMex.VIM.Strings;

namespace ValteMex.VIM.Common
{
    public static class ProblemMessages
    {
        public static string BadCredentials
        {
            get
            {
                // The return value is fetched before the using block disposes the scope, so the
                // resource lookup happens inside it.
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_15;
                }
            }
        }
        
        public static string NeedCredentials
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_16;
                }
            }
        }

        /// <summary>
        /// Each getter in this class repeats the same pattern and differs only in its resource key,
        /// so a new message is added by copying one property and changing the key.
        /// </summary>
        public static string UnknownStatus
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_17;
                }
            }
        }

        public static string PollingDisabled
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_18;
                }
            }
        }

        public static string NodeUnmanaged
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_19;
                }
            }
        }

        public static string PollingJobFailed
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_20;
                }
            }
        }

        public static string InvalidJobResult
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_21;
                }
            }
        }

        public static string OrionNodeNotFound
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_22;
                }
            }
        }

        public static string VCenterIsNotInPollingState
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_23;
                }
            }
        }

        public static string ESXIsNotInPollingState
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_24;
                }
            }
        }

        /// <summary>
        /// Used as a composite format by GetChildProblemMessage with one argument: {0} in the
        /// resource text receives the message, and any higher index would throw FormatException.
        /// </summary>
        public static string EvteToChildMessageFormat
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_TM0_25;
                }
            }
        }

        /// <summary>
        /// Chosen for VirtualizationPlatform.HyperV, with the same single-argument format rule as
        /// EvteToChildMessageFormat.
        /// </summary>
        public static string HyperVChildMessageFormat
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_LB0_1;
                }
            }
        }

        public static string CommonChildMessageFormat
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_LB0_2;
                }
            }
        }

        /// <summary>
        /// Not used by GetChildProblemMessage; it is read like the other plain messages.
        /// </summary>
        public static string PollingJobFinishedWithState
        {
            get
            {
                using (LocaleThreadState.EnsurePrimaryLocale())
                {
                    return Resources.VIMLIBCODE_LB0_10;
                }
            }
        }

        /// <summary>
        /// Get child problem message according to host component type
        /// </summary>
        /// <param name="additionalMessage">child problem message</param>
        /// <param name="platform">host component type</param>
        /// <returns>child problem message</returns>
        public static string GetChildProblemMessage(string additionalMessage, VirtualizationPlatform platform)
        {
            // Any platform other than Evteto and HyperV uses the common format.
            switch (platform)
            {
                // Reads EvteToChildMessageFormat anew on each call, so the locale scope is opened
                // once per formatted message.
                case VirtualizationPlatform.Evteto:
                    return string.Format(EvteToChildMessageFormat, additionalMessage);
                case VirtualizationPlatform.HyperV:
                    return string.Format(HyperVChildMessageFormat, additionalMessage);
                default:
                    // A null additionalMessage is formatted as an empty string, so the result is
                    // the format text with {0} left blank.
                    return string.Format(CommonChildMessageFormat, additionalMessage);
            }
        }
    }
}
