// Stand-in for the macOS AppKit views and controls (NSView, NSControl, NSButton, NSTabView,
// NSTabViewItem, NSWindow): they hold their properties; no window system draws them.
using System;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	public enum NSBezelStyle
	{
		Rounded,
		RegularSquare,
		ShadowlessSquare,
		SmallSquare,
	}

	public enum NSButtonType
	{
		MomentaryLightButton,
		PushOnPushOff,
		Toggle,
		Switch,
		Radio,
		MomentaryChange,
		OnOff,
		MomentaryPushIn,
	}

	public enum NSImageScale
	{
		ProportionallyDown,
		AxesIndependently,
		None,
		ProportionallyUpOrDown,
	}

	[Flags]
	public enum NSEventModifierMask : ulong
	{
		ShiftKeyMask = 1 << 17,
		ControlKeyMask = 1 << 18,
		AlternateKeyMask = 1 << 19,
		AlphaShiftKeyMask = 1 << 16,
		CommandKeyMask = 1 << 20,
	}

	public class NSView : NSObject
	{
		public NSView()
		{
		}

		protected NSView(NSObjectFlag t)
			: base(t)
		{
		}

		protected internal NSView(IntPtr handle)
			: base(handle)
		{
		}

		public virtual CGRect Frame { get; set; }
		public virtual bool TranslatesAutoresizingMaskIntoConstraints { get; set; } = true;
	}

	public class NSControl : NSView
	{
	}

	public class NSButton : NSControl
	{
		public NSImage Image { get; set; }
		public NSBezelStyle BezelStyle { get; set; }
		public bool Bordered { get; set; } = true;
		public NSImageScale ImageScaling { get; set; }
		NSButtonType buttonType;

		public void SetButtonType(NSButtonType aType)
		{
			buttonType = aType;
		}
	}

	public class NSTabView : NSView
	{
	}

	public class NSTabViewItem : NSObject
	{
	}

	public partial class NSWindow : NSObject
	{
	}
}
