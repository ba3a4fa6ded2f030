// Stand-in for the macOS Foundation threading and process classes (NSRunLoop, NSThread,
// NSProcessInfo) and notifications (NSNotification, NSNotificationCenter). There is no run loop:
// work sent to the main thread runs at once on the caller's thread, so every thread counts as the
// main thread. An observer is called through the method that exports its selector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ObjCRuntime;

namespace Foundation
{
	public partial class NSRunLoop : NSObject
	{
		public static readonly NSRunLoop Main = new NSRunLoop();

		public void BeginInvokeOnMainThread(Action action)
		{
			action();
		}
	}

	public class NSThread : NSObject
	{
		public static NSThread Current
		{
			get { return new NSThread(); }
		}

		public static bool IsMain
		{
			get { return true; }
		}

		public bool IsMainThread
		{
			get { return IsMain; }
		}
	}

	public partial class NSProcessInfo : NSObject
	{
		public static readonly NSProcessInfo ProcessInfo = new NSProcessInfo();

		/// <summary>
		/// The program's path, then its arguments.
		/// </summary>
		public string[] Arguments
		{
			get { return Environment.GetCommandLineArgs(); }
		}
	}

	public class NSNotification : NSObject
	{
		public NSNotification(string name, NSObject obj, NSDictionary userInfo)
		{
			Name = name;
			Object = obj;
			UserInfo = userInfo;
		}

		public string Name { get; }
		public NSObject Object { get; }
		public NSDictionary UserInfo { get; }
	}

	public class NSNotificationCenter : NSObject
	{
		readonly List<Tuple<NSObject, MethodInfo, string>> observers = new List<Tuple<NSObject, MethodInfo, string>>();

		public void AddObserver(NSObject observer, Selector aSelector, NSString aName, NSObject anObject)
		{
			var method = observer.GetType()
				.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.GetCustomAttributes(typeof(ExportAttribute), true).Cast<ExportAttribute>().Any(e => e.Selector == aSelector.Name));
			if (method == null)
			{
				throw new ArgumentException("The observer exports no method for " + aSelector.Name);
			}
			lock (observers)
			{
				observers.Add(Tuple.Create(observer, method, aName?.ToString()));
			}
		}

		public bool HasObservers(string name)
		{
			lock (observers)
			{
				return observers.Any(o => o.Item3 == null || o.Item3 == name);
			}
		}

		public void PostNotification(NSNotification notification)
		{
			Tuple<NSObject, MethodInfo, string>[] targets;
			lock (observers)
			{
				targets = observers.Where(o => o.Item3 == null || o.Item3 == notification.Name).ToArray();
			}
			foreach (var target in targets)
			{
				target.Item2.Invoke(target.Item1, new object[] { notification });
			}
		}
	}
}
