// Stand-in for the macOS Foundation base object (NSObject, NSObjectFlag, Register/Export). With no
// Objective-C runtime here, each object gets a managed handle of its own when it is made, and
// work sent to the main thread runs at once on the calling thread (there is no run loop).
using System;
using System.Threading;
using ObjCRuntime;

namespace Foundation
{
	public sealed class NSObjectFlag
	{
		public static readonly NSObjectFlag Empty = null;

		NSObjectFlag()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
			: this(name, false)
		{
		}

		public RegisterAttribute(string name, bool isWrapper)
		{
			Name = name;
			IsWrapper = isWrapper;
		}

		public string Name { get; }
		public bool IsWrapper { get; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Interface)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute(string selector)
			: this(selector, ArgumentSemantic.None)
		{
		}

		public ExportAttribute(string selector, ArgumentSemantic semantic)
		{
			Selector = selector;
			ArgumentSemantic = semantic;
		}

		public string Selector { get; }
		public ArgumentSemantic ArgumentSemantic { get; }
	}

	public class NSObject : IDisposable
	{
		static long lastHandle;

		public NSObject()
			: this(NSObjectFlag.Empty)
		{
		}

		protected NSObject(NSObjectFlag x)
		{
			InitializeHandle(NewHandle(), "init");
		}

		protected internal NSObject(IntPtr handle)
		{
			Handle = handle;
		}

		static IntPtr NewHandle()
		{
			return new IntPtr(Interlocked.Increment(ref lastHandle));
		}

		public IntPtr Handle { get; private set; }

		public IntPtr SuperHandle
		{
			get { return Handle; }
		}

		protected internal bool IsDirectBinding { get; set; }

		public virtual IntPtr ClassHandle
		{
			get { return Class.GetHandle(GetType().Name); }
		}

		protected void InitializeHandle(IntPtr handle, string initSelector)
		{
			if (handle == IntPtr.Zero)
			{
				throw new Exception("Could not initialize an instance of " + GetType() + ": '" + initSelector + "' gave no object.");
			}
			Handle = handle;
			Runtime.Register(this);
		}

		public void InvokeOnMainThread(Action action)
		{
			action();
		}

		public virtual NSObject Copy()
		{
			var copy = (NSObject)MemberwiseClone();
			copy.InitializeHandle(NewHandle(), "copy");
			return copy;
		}

		~NSObject()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (Handle != IntPtr.Zero)
			{
				Runtime.Unregister(Handle);
				Handle = IntPtr.Zero;
			}
		}
	}
}
