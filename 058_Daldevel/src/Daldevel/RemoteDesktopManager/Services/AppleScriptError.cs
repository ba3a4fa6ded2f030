/*
 * Turns the error dictionary returned by an AppleScript run into plain managed properties. The
 * constructor looks up four fixed keys for the full message, the brief message, the error number
 * and the source range. It copies each value only when its key exists and the value has the
 * expected Foundation type. A missing key or a value of another type leaves its property at the
 * default: null for the strings, 0 for the number and an empty NSRange.
 */
using Foundation;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class AppleScriptError
    {
        #region Constructors

        /// <summary>
        /// A null dictionary is accepted and yields an instance whose properties all keep their
        /// defaults; nothing throws.
        /// </summary>
        public AppleScriptError(NSDictionary errorDictionary)
        {
            if (errorDictionary != null)
            {
                NSString message = new NSString("NSAppleScriptErrorMessage");

                if (errorDictionary.ContainsKey(message))
                {
                    NSString messageValue = errorDictionary.ValueForKey(message) as NSString;

                    if (messageValue != null)
                    {
                        Message = messageValue.ToString();
                    }
                }


                NSString briefMessage = new NSString("NSAppleScriptErrorBriefMessage");

                if (errorDictionary.ContainsKey(briefMessage))
                {
                    NSString briefMessageValue = errorDictionary.ValueForKey(briefMessage) as NSString;

                    if (briefMessageValue != null)
                    {
                        BriefMessage = briefMessageValue.ToString();
                    }
                }

                NSString number = new NSString("NSAppleScriptErrorNumber");

                if (errorDictionary.ContainsKey(number))
                {
                    NSNumber numberValue = errorDictionary.ValueForKey(number) as NSNumber;

                    if (numberValue != null)
                    {
                        // LongValue widens the NSNumber, so any integer error code fits in Number.
                        Number = numberValue.LongValue;
                    }
                }

                NSString range = new NSString("NSAppleScriptErrorRange");

                if (errorDictionary.ContainsKey(range))
                {
                    NSValue rangeValue = errorDictionary.ValueForKey(range) as NSValue;

                    if (rangeValue != null)
                    {
                        // The range arrives boxed in an NSValue, and RangeValue unpacks it into
                        // its location and length.
                        Range = rangeValue.RangeValue;
                    }
                }
            }
        }

        #endregion

        #region Properties

        public string BriefMessage { get; private set; }

        public string Message { get; private set; }

        public long Number { get; private set; }

        public NSRange Range { get; private set; }

        #endregion

    }
}
