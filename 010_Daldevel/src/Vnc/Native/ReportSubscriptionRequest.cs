/*
 * Declares Cdecl P/Invoke bindings into the native library: one returns a native pointer built
 * from an id, a cache type, a callback and its context.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Vnc.Native
{
    static class ReportSubscriptionRequest
    {
        #region Methodes natives P/Invoke

        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr report_subscription_request_new(IntPtr hw_id, UInt16 cache_type, IntPtr callback, IntPtr callback_ctx);

        /// <summary>
        /// Takes a native pointer, such as one returned by report_subscription_request_new.
        /// </summary>
        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
        extern static void report_subscription_request_free(IntPtr ctx);

        #endregion
    }
}
