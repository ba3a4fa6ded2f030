/*
 * Owns a native cache-policy object that is allocated at construction and freed through
 * BaseObject. Init loads the native defaults into it, and Configure passes a report category, a
 * weekday bit set and schedule values down as raw numbers. Both act on the same handle, and the
 * shown code imposes no order between them.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Ard.Native
{
    internal class CachePolicySet : BaseObject
    {
        internal CachePolicySet() : base(() => Ffi.New(), (IntPtr ctx) => { Ffi.Free(ctx); })
        {
        }

        internal void Init()
        {
            Ffi.InitWithDefault(Handle);
        }

        /// <summary>
        /// Both enums are narrowed to byte before the call. Because their values are distinct bits,
        /// combined values also fit: Monday | Friday is 1 + 16 = 17. Hour, minute and the remaining
        /// values are passed through with no range check here.
        /// </summary>
        internal void Configure(ReportCategories category, ReportWeekdays weekDays, byte hour, byte minute, int updateTime, ushort appUsageDays, ushort userAccountingDays)
        {
            Ffi.Configure(Handle, (byte)category, (byte)weekDays, hour, minute, updateTime, appUsageDays, userAccountingDays);
        }

        /// <summary>
        /// Each category is its own bit, from 1 to 8, so the four use the low half of the byte.
        /// </summary>
        public enum ReportCategories : byte
        {
            SysInfo = Ffi.SYS_INFO,
            FileInfo = Ffi.FILE_INFO,
            AppInfo = Ffi.APP_INFO,
            UserInfo = Ffi.USER_INFO
        }

        /// <summary>
        /// Monday through Sunday take the bits 1 to 64, leaving the top bit of the byte unused.
        /// </summary>
        public enum ReportWeekdays : byte
        {
            Monday = Ffi.MONDAY,
            Tuesday = Ffi.TUESDAY,
            Wednesday = Ffi.WEDNESDAY,
            Thursday = Ffi.THURSDAY,
            Friday = Ffi.FRIDAY,
            Saturday = Ffi.SATURDAY,
            Sunday = Ffi.SUNDAY
        }

        private static class Ffi
        {
            internal const byte SYS_INFO = 1;
            internal const byte FILE_INFO = 2;
            internal const byte APP_INFO = 4;
            internal const byte USER_INFO = 8;

            internal const byte MONDAY = 1;
            internal const byte TUESDAY = 2;
            internal const byte WEDNESDAY = 4;
            internal const byte THURSDAY = 8;
            internal const byte FRIDAY = 16;
            internal const byte SATURDAY = 32;
            internal const byte SUNDAY = 64;

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr cache_policy_set_new();
            internal static IntPtr New() => cache_policy_set_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void cache_policy_set_free(IntPtr ctx);
            internal static void Free(IntPtr ctx) => cache_policy_set_free(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void cache_policy_set_configure(IntPtr ctx, byte category, byte week_days, byte hour, byte minute, int update_time, ushort app_usage_days, ushort user_accounting_days);
            internal static void Configure(IntPtr ctx, byte category, byte week_days, byte hour, byte minute, int update_time, ushort app_usage_days, ushort user_accounting_days) => cache_policy_set_configure(ctx, category, week_days, hour, minute, update_time, app_usage_days, user_accounting_days);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void cache_policy_set_init_with_default(IntPtr ctx);
            internal static void InitWithDefault(IntPtr ctx) => cache_policy_set_init_with_default(ctx);
        }
    }
}
