/*
 * Declares Xamarin.Mac binding definitions that map Objective-C selectors, named in each Export
 * attribute, onto C# members of two NSObject subclasses. Members marked Static bind class (+)
 * methods, so NativeHelper is used without an instance, while TypingHelper's members are instance
 * (-) methods and need an object first. The selector text in each Export must match the native
 * declaration exactly, including trailing colons, one per argument. Pointer-to-pointer parameters
 * such as the error dictionary for syntax highlighting are bound as ref, so the native side can
 * replace the caller's reference.
 */
using ObjCRuntime;
using Foundation;
using AppKit;
using CoreGraphics;
using CoreMedia;
using CoreVideo;
using OpenGL;
using CoreFoundation;
using CoreImage;
using ImageIO;

namespace Daldevel.NativeHelper {
	// @interface NativeHelper : NSObject
	[BaseType (typeof (NSObject))]
	interface NativeHelper {
		/// <summary>
		/// Read-only class property, with no setter bound; Copy matches a copy-declared native
		/// property. Each value arrives boxed as an NSNumber and must be unwrapped by the caller.
		/// </summary>
		[Static]
		[Export ("availableStringEncodings", ArgumentSemantic.Copy)]
		NSNumber[] AvailableStringEncodings { get; }

		// +(NSString *)getMACAddressFromIP:(NSString *)ip;
		[Static]
		[Export ("getMACAddressFromIP:")]
		string GetMACAddressFromIP (string ip);

		// +(NSString *)getMACAddressFromNetworkInterface:(NSString *)networkInterface;
		[Static]
		[Export ("getMACAddressFromNetworkInterface:")]
		string GetMACAddressFromNetworkInterface (string networkInterface);

		// +(NSString *)getServerHostFromMountedVolume:(NSString *)volume;
		[Static]
		[Export ("getServerHostFromMountedVolume:")]
		string GetServerHostFromMountedVolume (string volume);

		// +(NSString *)getStringRepresentationFromKeyCode:(unsigned int)keyCode;
		[Static]
		[Export ("getStringRepresentationFromKeyCode:")]
		string GetStringRepresentation (uint keyCode);

		// +(long long)getTotalMemory;
		[Static]
		[Export ("getTotalMemory")]
		long GetTotalMemory ();

		// +(NSArray *)getWindowInfo;
		[Static]
		[Export ("getWindowInfo")]
		NSArray GetWindowInfo ();

		// +(BOOL)isPortAvailable:(int)port forHost:(NSString *)host;
		[Static]
		[Export ("isPortAvailable:forHost:")]
		bool IsPortAvailable (int port, string host);

		// +(void)redirectConsoleLogToFile:(NSString *)file;
		[Static]
		[Export ("redirectConsoleLogToFile:")]
		void RedirectConsoleLog (string file);

		/// <summary>
		/// Untyped NSDictionary, so key and value types are not checked here and callers must cast
		/// entries themselves.
		/// </summary>
		[Static]
		[Export ("serialPorts", ArgumentSemantic.Copy)]
		NSDictionary SerialPorts { get; }

		// +(void)stopRedirectingConsoleLog;
		[Static]
		[Export ("stopRedirectingConsoleLog")]
		void StopRedirectingConsoleLog ();

		// +(NSAttributedString *)syntaxHighlightedStringForScript:(NSString *)source withErrors:(NSDictionary **)errorDictionary;
		[Static]
		[Export ("syntaxHighlightedStringForScript:withErrors:")]
		NSAttributedString SyntaxHighlightScript (string source, ref NSDictionary errorDictionary);

		// +(void)throwNativeException;
		[Static]
		[Export ("throwNativeException")]
		void ThrowNativeException ();
	}

	// @interface TypingHelper : NSObject
	[BaseType (typeof (NSObject))]
	interface TypingHelper {
		// -(void)sendKey:(unsigned short)character modifiers:(unsigned long long)flags isDown:(BOOL)keyDown;
		[Export ("sendKey:modifiers:isDown:")]
		void SendKey (ushort character, ulong flags, bool keyDown);

		// -(void)sendKeys:(NSString *)text;
		[Export ("sendKeys:")]
		void SendKeys (string text);
	}
}
