/*
 * Backs the static My properties with lazily built objects: each ThreadSafeObjectProvider keeps
 * one T in a ContextValue from the Visual Basic runtime. GetInstance builds a T with its
 * parameterless constructor the first time it finds that slot empty, and returns the stored object
 * on later reads.
 */
using Microsoft.VisualBasic.MyServices.Internal;

namespace VIClient.My
{
    internal static partial class MyProject
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    T instance = m_Context.Value;
                    // An empty slot means nothing has been stored for the current context yet, so
                    // storing the new T stops later reads from building another one.
                    if (instance == null)
                    {
                        instance = new T();
                        m_Context.Value = instance;
                    }
                    return instance;
                }
            }

            private readonly ContextValue<T> m_Context;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            public ThreadSafeObjectProvider()
            {
                m_Context = new ContextValue<T>();
            }
        }
    }
}
