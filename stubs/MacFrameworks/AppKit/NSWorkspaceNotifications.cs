// Stand-in for the macOS workspace notifications that callers observe through
// NSWorkspace.Notifications (sleep and wake of the machine). This machine does not sleep: the
// handlers are kept and never called.
using System;
using System.Collections.Generic;
using Foundation;

namespace AppKit
{
	public class NSNotificationEventArgs : EventArgs
	{
		public NSNotificationEventArgs(NSNotification notification)
		{
			Notification = notification;
		}

		public NSNotification Notification { get; }
	}

	public partial class NSWorkspace
	{
		public const string WillSleepNotification = "NSWorkspaceWillSleepNotification";
		public const string DidWakeNotification = "NSWorkspaceDidWakeNotification";

		public static class Notifications
		{
			static readonly List<Tuple<string, EventHandler<NSNotificationEventArgs>>> handlers = new List<Tuple<string, EventHandler<NSNotificationEventArgs>>>();

			public static NSObject ObserveWillSleep(EventHandler<NSNotificationEventArgs> handler)
			{
				return Observe(WillSleepNotification, handler);
			}

			public static NSObject ObserveDidWake(EventHandler<NSNotificationEventArgs> handler)
			{
				return Observe(DidWakeNotification, handler);
			}

			static NSObject Observe(string name, EventHandler<NSNotificationEventArgs> handler)
			{
				lock (handlers)
				{
					handlers.Add(Tuple.Create(name, handler));
				}
				return new NSObject();
			}
		}
	}
}
