/*
 * Wraps a native access-rights object and exposes its set bits as a flags enum. A handle can be
 * wrapped without taking ownership, or the copy constructor allocates a new native object, copies
 * the source into it, and owns it, so BaseObject frees it on disposal. Flags is filled once during
 * construction by asking the native library about each enum bit in turn. Later changes to the
 * native object are therefore not reflected in Flags.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Ard.Native
{
    public class AccessRights : BaseObject
    {
        /// <summary>
        /// Snapshot of the native bits; only Initialize sets it.
        /// </summary>
        public AccessRightsFlags Flags { get; private set; }

        private bool GetFlag(uint mask) => Ffi.GetFlag(Handle, mask);

        /// <summary>
        /// The source is passed as its native handle through BaseObject's implicit IntPtr
        /// conversion. Only the new copy is owned and freed by this instance.
        /// </summary>
        internal AccessRights(AccessRights accessRights) : base(() => Ffi.New(), (IntPtr ctx) => { Ffi.Free(ctx); })
        {
            Ffi.Copy(Handle, accessRights);
            Initialize();
        }

        /// <summary>
        /// BaseObject(handle) leaves ownership off, so disposing this wrapper does not free the
        /// native object.
        /// </summary>
        internal AccessRights(IntPtr handle) : base(handle) => Initialize();

        private void Initialize()
        {
            // A zero handle or a native object that reports empty leaves Flags at zero without any
            // per-bit query.
            if (Handle != IntPtr.Zero && !IsEmpty())
            {
                // Every enum member is a single bit, so each GetFlag call tests exactly one mask.
                // If only 0x1 and 0x80000000 are set natively, Flags ends up as Chat | Encrypted.
                foreach (AccessRightsFlags e in Enum.GetValues(typeof(AccessRightsFlags)))
                {
                    if (GetFlag((uint)e))
                    {
                        Flags |= e;
                    }
                }
            }
        }

        /// <summary>
        /// Members reuse the Ffi masks. Masks in Ffi that have no member here are never queried, so
        /// they never appear in Flags.
        /// </summary>
        [Flags]
        public enum AccessRightsFlags : uint
        {
            Chat = Ffi.AR_CHAT,
            Observer = Ffi.AR_OBSERVE,
            SendFiles = Ffi.AR_FT_SEND_ITEMS,
            DeleteAndReplaceFiles = Ffi.AR_FT_DELETE_AND_REPLACE_ITEMS,
            GenerateReports = Ffi.AR_DOC_GENERATE_REPORTS,
            OpenAndQuitApps = Ffi.AR_OPEN_AND_QUIT_APPS,
            ChangeSettings = Ffi.AR_CHANGE_SETTINGS,
            PowerManagement = Ffi.AR_POWER_MANAGEMENT,
            ObserverAndControlInverted = Ffi.AR_OBSERVE_AND_CONTROL_INVERTED,
            ObserveShowWhenBeingObserved = Ffi.AR_OBSERVE_SHOW_WHEN_BEING_OBSERVED,
            Encrypted = Ffi.AR_ENCRYPTED
        }

        private bool IsEmpty() => Ffi.IsEmpty(Handle);

        private static class Ffi
        {
            internal const uint AR_CHAT = 0x00000001;
            internal const uint AR_OBSERVE = 0x00000002;
#pragma warning disable CA1720 // Identifier contains type name
            internal const uint AR_FT_SEND_ITEMS = 0x00000004;
#pragma warning restore CA1720 // Identifier contains type name
            internal const uint AR_FT_DELETE_AND_REPLACE_ITEMS = 0x00000008;
            internal const uint AR_DOC_GENERATE_REPORTS = 0x00000010;
            internal const uint AR_OPEN_AND_QUIT_APPS = 0x00000020;
            internal const uint AR_CHANGE_SETTINGS = 0x00000040;
            internal const uint AR_POWER_MANAGEMENT = 0x00000080;
            internal const uint AR_OBSERVE_AND_CONTROL_INVERTED = 0x00000100;
            internal const uint AR_UNK_0x200 = 0x00000200;
            internal const uint AR_UNK_0x400 = 0x00000400;
            internal const uint AR_UNK_0x800 = 0x00000800;
            internal const uint AR_UNK_0x1000 = 0x00001000;
            internal const uint AR_UNK_0x2000 = 0x00002000;
            internal const uint AR_UNK_0x4000 = 0x00004000;
            internal const uint AR_UNK_0x8000 = 0x00008000;
            internal const uint AR_UNK_0x10000 = 0x00010000;
            internal const uint AR_UNK_0x20000 = 0x00020000;
            internal const uint AR_UNK_0x40000 = 0x00040000;
            internal const uint AR_UNK_0x80000 = 0x00080000;
            internal const uint AR_UNK_0x100000 = 0x00100000;
            internal const uint AR_UNK_0x200000 = 0x00200000;
            internal const uint AR_UNK_0x400000 = 0x00400000;
            internal const uint AR_UNK_0x800000 = 0x00800000;
            internal const uint AR_UNK_0x1000000 = 0x01000000;
            internal const uint AR_UNK_0x2000000 = 0x02000000;
            internal const uint AR_UNK_0x4000000 = 0x04000000;
            internal const uint AR_UNK_0x8000000 = 0x08000000;
            internal const uint AR_UNK_2 = 0x20000000;
            internal const uint AR_OBSERVE_SHOW_WHEN_BEING_OBSERVED = 0x40000000;
            internal const uint AR_ENCRYPTED = 0x80000000;

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr access_rights_new();
            internal static IntPtr New() => access_rights_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void access_rights_free(IntPtr ctx);
            internal static void Free(IntPtr ctx) => access_rights_free(ctx);

            /// <summary>
            /// U1 marshals the native result as a one-byte bool rather than the default four-byte
            /// BOOL.
            /// </summary>
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            internal static extern bool access_rights_get_flag(IntPtr ctx, uint mask);
            internal static bool GetFlag(IntPtr ctx, uint mask) => access_rights_get_flag(ctx, mask);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            internal static extern bool access_rights_is_empty(IntPtr ctx);
            internal static bool IsEmpty(IntPtr ctx) => access_rights_is_empty(ctx);

            /// <summary>
            /// The destination comes first and the source second.
            /// </summary>
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void access_rights_copy(IntPtr dst, IntPtr src);
            internal static void Copy(IntPtr dst, IntPtr src) => access_rights_copy(dst, src);
        }
    }
}
