using System;

namespace Daldevel.Ard.Native
{
    /// <summary>
    /// Wraps a native pointer; only objects created with allocate and free functions own it and
    /// free it.
    /// </summary>
    public abstract class BaseObject : IDisposable
    {
#pragma warning disable CA2213 // Disposable fields should be disposed
        private bool disposed = false;
        private IntPtr handle = IntPtr.Zero;
        private bool owner = false;
#pragma warning restore CA2213 // Disposable fields should be disposed

        protected Action<IntPtr>? FnFree { get; set; }

        internal IntPtr Handle
        {
            get { return handle; }
            // Replacing the handle frees the previous one when owned, which is how Dispose and the
            // finalizer release native memory.
            set
            {
                if (Owner)
                {
                    if (handle != IntPtr.Zero)
                    {
                        FnFree?.Invoke(handle);
                    }
                }

                handle = value;
            }
        }

        // Indicates if this object is owned by the Managed environment.
        // If this is true the managed caller has to free the object when
        // no reference are lying around (Dispose())
        protected bool Owner { get { return owner; } set { owner = value; } }

        internal BaseObject() { }
        /// <summary>
        /// Borrowed handle: owner stays false, so the setter never frees it.
        /// </summary>
        internal BaseObject(IntPtr handle) { owner = false; Handle = handle; }
        internal BaseObject(Func<IntPtr> fnNew, Action<IntPtr> fnFree)
        {
            // FnFree and owner are set before the handle so the setter can free it when it is
            // later replaced.
            FnFree = fnFree;
            owner = true;
            Handle = fnNew();
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~BaseObject()
        {
            Dispose(false);
        }

        /// <summary>
        /// Lets a wrapper be passed straight to native calls that expect a pointer.
        /// </summary>
        public static implicit operator IntPtr(BaseObject o) => o.Handle;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // Setting zero goes through the setter and frees an owned handle; the flag makes a
            // second call do nothing.
            Handle = IntPtr.Zero;
            disposed = true;
        }
    }
}
