// Stand-in for the macOS application classes (NSApplication, NSApplicationDelegate, NSWindow and
// NSWindowController constructors, NSWorkspace, NSEvent, NSCursor). NSApplication.Main makes the
// program's class registered as "AppDelegate", tells it the launch is done and waits until
// Terminate. The workspace watches this machine's processes and posts
// NSWorkspaceDidTerminateApplicationNotification (with NSApplicationProcessIdentifier) for each
// one that ends while someone observes it. There is no window system: no modifier key is down.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Foundation;

namespace AppKit
{
	public class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching(NSNotification notification)
		{
		}
	}

	public partial class NSApplication : NSObject
	{
		static NSApplication shared;
		readonly ManualResetEvent terminated = new ManualResetEvent(false);

		public static NSApplication SharedApplication
		{
			get { return shared; }
		}

		public NSApplicationDelegate Delegate { get; set; }

		public static void Init()
		{
			if (shared == null)
			{
				shared = new NSApplication();
			}
		}

		public static void Main(string[] args)
		{
			var type = Assembly.GetEntryAssembly().GetTypes().FirstOrDefault(t => typeof(NSApplicationDelegate).IsAssignableFrom(t)
				&& t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name == "AppDelegate"));
			if (type != null)
			{
				shared.Delegate = (NSApplicationDelegate)Activator.CreateInstance(type);
				shared.Delegate.DidFinishLaunching(new NSNotification("NSApplicationDidFinishLaunchingNotification", shared, null));
			}
			shared.terminated.WaitOne();
		}

		public void Terminate(NSObject sender)
		{
			terminated.Set();
		}
	}

	public partial class NSWindow
	{
		public NSWindow()
		{
		}

		public NSWindow(IntPtr handle)
			: base(handle)
		{
		}

		public NSWindow(NSCoder coder)
		{
		}
	}

	public class NSWindowController : NSObject
	{
		public NSWindowController(IntPtr handle)
			: base(handle)
		{
		}

		public NSWindowController(NSCoder coder)
		{
		}

		public NSWindowController(string windowNibName)
		{
		}

		public NSWindow Window { get; set; }
	}

	public partial class NSWorkspace : NSObject
	{
		static readonly Lazy<NSWorkspace> shared = new Lazy<NSWorkspace>(() => new NSWorkspace());
		readonly NSNotificationCenter center = new NSNotificationCenter();
		HashSet<int> processes;
		Timer timer;

		public static NSWorkspace SharedWorkspace
		{
			get { return shared.Value; }
		}

		public NSNotificationCenter NotificationCenter
		{
			get
			{
				if (timer == null)
				{
					processes = Processes();
					timer = new Timer(_ => Watch(), null, 1000, 1000);
				}
				return center;
			}
		}

		static HashSet<int> Processes()
		{
			int pid;
			return new HashSet<int>(Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(n => int.TryParse(n, out pid)).Select(int.Parse));
		}

		void Watch()
		{
			var now = Processes();
			var ended = processes.Where(pid => !now.Contains(pid)).ToArray();
			processes = now;
			foreach (var pid in ended)
			{
				var info = NSDictionary.FromObjectAndKey(new NSNumber(pid), new NSString("NSApplicationProcessIdentifier"));
				center.PostNotification(new NSNotification("NSWorkspaceDidTerminateApplicationNotification", this, info));
			}
		}
	}

	public partial class NSEvent : NSObject
	{
		public static NSEventModifierMask CurrentModifierFlags
		{
			get { return 0; }
		}
	}

	public class NSCursor : NSObject
	{
	}
}
