using System;
using System.Diagnostics.CodeAnalysis;

using Foundation;
using ObjCRuntime;

using CoreFoundation;
using AppKit;

namespace Daldevel.NativeHelper {
	// @interface ChooseIdentityPanel : NSObject
	[BaseType (typeof(NSObject))]
	interface ChooseIdentityPanel {
		// + (ChooseIdentityPanel * _Nonnull)sharedChooseIdentityPanel;
		[Static]
		[Export ("sharedChooseIdentityPanel")]
		ChooseIdentityPanel SharedChooseIdentityPanel { get; }

		// - (int)runModalForIdentities:(NSArray * _Nonnull)identities message:(NSString * _Nonnull)message;
		[Export ("runModalForIdentities:message:")]
		int RunModal (NSArray identities, string message);

		// - (void)beginSheetForWindow:(NSWindow * _Nonnull)docWindow modalDelegate:(id _Nullable)theDelegate didEndSelector:(SEL _Nonnull)didEndSelector contextInfo:(void * _Nullable)contextInfo identities:(NSArray * _Nonnull)identities message:(NSString * _Nonnull)message;
		[Export ("beginSheetForWindow:modalDelegate:didEndSelector:contextInfo:identities:message:")]
		void BeginSheet (NSWindow docWindow, [NullAllowed] IntPtr theDelegate, Selector didEndSelector, IntPtr contextInfo, NSArray identities, string message);

		// @property (nonatomic) BOOL showsHelp;
		[Export ("showsHelp")]
		bool ShowsHelp { get; set; }

		// @property (nonatomic, retain) NSString * _Nonnull domain;
		[Export ("domain")]
		string Domain { get; set; }

		// @property (nonatomic, retain) NSString * _Nonnull helpAnchor;
		[Export ("helpAnchor")]
		string HelpAnchor { get; set; }

		// @property (nonatomic, retain) NSString * _Nonnull informativeText;
		[Export ("informativeText")]
		string InformativeText { get; set; }

		// @property (nonatomic, retain) NSString * _Nonnull policies;
		[Export ("policies")]
		string Policies { get; set; }

		// @property (readonly, nonatomic, assign) SecIdentityRef _Nullable identity __attribute__((NSObject));
		[Export ("identity")]
		IntPtr Identity { get; }

		// @property (copy, nonatomic) NSString * _Nonnull defaultButtonTitle;
		[Export ("defaultButtonTitle", ArgumentSemantic.Copy)]
		string DefaultButtonTitle { set; }

		// @property (copy, nonatomic) NSString * _Nonnull alternateButtonTitle;
		[Export ("alternateButtonTitle", ArgumentSemantic.Copy)]
		string AlternateButtonTitle { set; }
	}
}
