// Stand-in for the macOS modal sessions (NSApplication.BeginModalSession/RunModalSession/
// EndModalSession), the window made for one (NSWindow with a frame, style and content view) and
// the current run loop's RunUntil. There is no window system and no event: a session runs on as
// long as nobody ends it, and running the run loop only lets other threads' timers go on for a
// moment (10 ms) before it returns. Closing a window lets go of its content view.
using System.Collections.Generic;
using System.Threading;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	public enum NSWindowStyle : ulong
	{
		Borderless = 0,
		Titled = 1,
		Closable = 2,
		Miniaturizable = 4,
		Resizable = 8,
	}

	public enum NSBackingStore : ulong
	{
		Retained = 0,
		Nonretained = 1,
		Buffered = 2,
	}

	public partial class NSWindow
	{
		public NSWindow(CGRect contentRect, NSWindowStyle aStyle, NSBackingStore bufferingType, bool deferCreation)
		{
			Frame = contentRect;
			StyleMask = aStyle;
		}

		public CGRect Frame { get; set; }

		public NSWindowStyle StyleMask { get; set; }

		public bool ReleasedWhenClosed { get; set; }

		public NSView ContentView { get; set; }

		public void Close()
		{
			ContentView = null;
		}
	}

	public partial class NSApplication
	{
		readonly HashSet<nint> sessions = new HashSet<nint>();
		nint lastSession;

		public nint BeginModalSession(NSWindow theWindow)
		{
			lock (sessions)
			{
				sessions.Add(++lastSession);
				return lastSession;
			}
		}

		public nint RunModalSession(nint session)
		{
			lock (sessions)
			{
				return (nint)(long)(sessions.Contains(session) ? NSRunResponse.Continues : NSRunResponse.Stopped);
			}
		}

		public void EndModalSession(nint session)
		{
			lock (sessions)
			{
				sessions.Remove(session);
			}
		}
	}
}

namespace Foundation
{
	public enum NSRunLoopMode
	{
		Default,
		Common,
		EventTracking,
		ModalPanel,
	}

	public partial class NSRunLoop
	{
		public void RunUntil(NSRunLoopMode mode, NSDate date)
		{
			Thread.Sleep(10);
		}
	}

	public partial class NSDate
	{
		public static NSDate DistantFuture => new NSDate(System.DateTime.MaxValue);
	}
}
