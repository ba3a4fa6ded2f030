using System;
using System.Linq;
using Foundation;
using ObjCRuntime;

namespace Client
{
    /// <summary>
    /// Each constant is resolved from the Foundation binary on first access and then cached by its
    /// Lazy wrapper, so the symbol lookup happens at most once per value.
    /// </summary>
    public static class FoundationConstants
    {
        /// <summary>
        /// Lazy with the default mode is thread-safe, so concurrent first reads still trigger only
        /// one lookup.
        /// </summary>
        private static readonly Lazy<NSString> defaultRunLoopMode = new Lazy<NSString>(() => GetConstantFoundation("NSDefaultRunLoopMode"));
        private static readonly Lazy<NSString> runLoopCommonModes = new Lazy<NSString>(() => GetConstantFoundation("NSRunLoopCommonModes"));
        private static readonly Lazy<NSString> fileHandleNotificationDataItem = new Lazy<NSString>(() => GetConstantFoundation("NSFileHandleNotificationDataItem"));
        private static readonly Lazy<NSString> connectionDidDieNotification = new Lazy<NSString>(() => GetConstantFoundation("NSConnectionDidDieNotification"));
        private static readonly Lazy<NSString> aSErrorMessage = new Lazy<NSString>(() => GetConstantFoundation("NSAppleScriptErrorMessage"));
        private static readonly Lazy<NSString> aSErrorNumber = new Lazy<NSString>(() => GetConstantFoundation("NSAppleScriptErrorNumber"));
        private static readonly Lazy<NSString> aSErrorAppName = new Lazy<NSString>(() => GetConstantFoundation("NSAppleScriptErrorAppName"));
        private static readonly Lazy<NSString> aSErrorBriefMessage = new Lazy<NSString>(() => GetConstantFoundation("NSAppleScriptErrorBriefMessage"));
        private static readonly Lazy<NSString> aSErrorRange = new Lazy<NSString>(() => GetConstantFoundation("NSAppleScriptErrorRange"));

        public static NSString NSDefaultRunLoopMode => defaultRunLoopMode.Value;
        /// <summary>
        /// Use this to run the event loop in more than at "Default" runloop (for example while a menu is running). You should put the timer in the loop mode defined by this string.
        /// </summary>
        public static NSString NSRunLoopCommonModes => runLoopCommonModes.Value;
        /// <summary>
        /// Possible value for the userInfo property of the NSNotifications sent by those classes; the available data is an NSData object.
        /// </summary>
        public static NSString NSFileHandleNotificationDataItem => fileHandleNotificationDataItem.Value;
        /// <summary>
        /// Posted by an NSConnection when one of its connected peers dies unexpectedly. The notification’s object is the connection. Doesn’t provide userInfo for the notification.
        /// </summary>
        public static NSString NSConnectionDidDieNotification => connectionDidDieNotification.Value;
        /// <summary>
        /// An NSString object providing suggestion about what caused a given compile error.
        /// </summary>
        public static NSString NSAppleScriptErrorMessage => aSErrorMessage.Value;
        /// <summary>
        /// An NSNumber object containing an integer. Use the intValue method to retrieve the actual integer. The integer represents the error number for recent AppleScript errors.
        /// </summary>
        public static NSString NSAppleScriptErrorNumber => aSErrorNumber.Value;
        /// <summary>
        /// An NSString object containing the name of the application object for the error.
        /// </summary>
        public static NSString NSAppleScriptErrorAppName => aSErrorAppName.Value;
        /// <summary>
        /// An NSString object containing a breif description of the error.
        /// </summary>
        public static NSString NSAppleScriptErrorBriefMessage => aSErrorBriefMessage.Value;
        /// <summary>
        /// An NSValue object containing an NSRange value. You can retireve an NSRange struct from the object via the rangeValue method. The struct identifies the range of the token that is the source of the AppleScript error within the script source (as an unsigned UTF-16 string (unichar)). Contains a valid value only if the error has a numeric error number greater than 0.
        /// </summary>
        public static NSString NSAppleScriptErrorRange => aSErrorRange.Value;

        /// <summary>
        /// The absolute framework path is passed to dlopen, so no library search is involved.
        /// </summary>
        private static NSString GetConstantFoundation(string name)
        {
            return GetConstant(name, "/System/Library/Frameworks/Foundation.framework/Foundation");
        }

        /// <summary>
        /// The returned NSString is created before the handle is closed, so it stays valid after
        /// dlclose; Foundation stays loaded in the process, so closing only drops the extra
        /// reference count.
        /// </summary>
        private static NSString GetConstant(string name, string libraryName)
        {
            var lib = Dlfcn.dlopen(libraryName, 0);
            // If the symbol is not present in this system version, the result can be null, and
            // callers receive that null from the property.
            var constant = Dlfcn.GetStringConstant(lib, name);
            Dlfcn.dlclose(lib);
            return constant;
        }
    }
}
