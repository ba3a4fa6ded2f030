/*
 * Exposes WebView notification names as NSString values, each looked up only when its property is
 * first read. Every getter reads a Lazy whose factory passes a symbol name to Dlfcn. Dlfcn opens
 * the AppKit framework binary at a fixed path, reads the string constant and closes the handle
 * again. The Lazy keeps the result for later reads.
 */
using System;

using ObjCRuntime;

using Foundation;

namespace Client
{
	public static class WebkitConstants
	{
		/// <summary>
		/// Each constant has its own Lazy, so the framework is opened once per constant on its
		/// first read rather than when the type loads.
		/// </summary>
		static readonly Lazy<NSString> sWebViewDidBeginEditingNotification = new Lazy<NSString>(() => Dlfcn("webkitwebviewdidbegineditingnotice"));
		public static NSString WebViewDidBeginEditingNotification { get { return sWebViewDidBeginEditingNotification.Value; } }

		static readonly Lazy<NSString> sWebViewDidChangeNotification = new Lazy<NSString>(() => Dlfcn("webkitwebviewdidchangenotifica"));
		public static NSString WebViewDidChangeNotification { get { return sWebViewDidChangeNotification.Value; } }

		static readonly Lazy<NSString> sWebViewDidChangeSelectionNotification = new Lazy<NSString>(() => Dlfcn("webkitwebviewdidchangeselect"));
		public static NSString WebViewDidChangeSelectionNotification { get { return sWebViewDidChangeSelectionNotification.Value; } }

		static readonly Lazy<NSString> sWebViewDidChangeTypingStyleNotification = new Lazy<NSString>(() => Dlfcn("webkitwebviewdidchangetypin"));
		public static NSString WebViewDidChangeTypingStyleNotification { get { return sWebViewDidChangeTypingStyleNotification.Value; } }

		static readonly Lazy<NSString> sWebViewDidEndEditingNotification = new Lazy<NSString>(() => Dlfcn("webkitwebviewdidendediting"));
		public static NSString WebViewDidEndEditingNotification { get { return sWebViewDidEndEditingNotification.Value; } }

		static readonly Lazy<NSString> sWebViewProgressEstimateChangedNotification = new Lazy<NSString>(() => Dlfcn("webkitwebkitwebviewprogressestimatechanged"));
		public static NSString WebViewProgressEstimateChangedNotification { get { return sWebViewProgressEstimateChangedNotification.Value; } }

		static readonly Lazy<NSString> sWebViewProgressFinishedNotification = new Lazy<NSString>(() => Dlfcn("webkitwebkitwebviewprogressfinish"));
		public static NSString WebViewProgressFinishedNotification { get { return sWebViewProgressFinishedNotification.Value; } }

		static readonly Lazy<NSString> sWebViewProgressStartedNotification = new Lazy<NSString>(() => Dlfcn("webkitwebkitwebviewprogressstarted"));
		public static NSString WebViewProgressStartedNotification { get { return sWebViewProgressStartedNotification.Value; } }

		/// <summary>
		/// Every constant in this class is looked up in this one binary.
		/// </summary>
		static NSString Dlfcn(string name) { return Dlfcn(name, "/System/Library/Frameworks/AppKit.framework/AppKit"); }

		static NSString Dlfcn(string name, string lib)
		{
			// The handle is opened with mode 0 and closed right after GetStringConstant, so it is
			// held only for the read, and the NSString returned here is the value the Lazy caches.
			var pName = ObjCRuntime.Dlfcn.dlopen(lib, 0);
			var value = ObjCRuntime.Dlfcn.GetStringConstant(pName, name);
			ObjCRuntime.Dlfcn.dlclose(pName);
			return value;
		}
	}
}
