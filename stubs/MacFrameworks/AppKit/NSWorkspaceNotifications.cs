// Stand-in for the macOS workspace notifications that callers observe through
// NSWorkspace.Notifications (sleep and wake of the machine). This machine does not sleep: the
// handlers are never called.
using System;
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
		public static class Notifications
		{
			public static NSObject ObserveWillSleep(EventHandler<NSNotificationEventArgs> handler)
			{
				return new NSObject();
			}

			public static NSObject ObserveDidWake(EventHandler<NSNotificationEventArgs> handler)
			{
				return new NSObject();
			}
		}
	}
}
