/*
 * Owns a native file-system cache that is allocated at construction and freed by BaseObject on
 * disposal. Load hands a path to the native loader as a temporary C string and returns the native
 * int result unchanged. RootEntry and Entry wrap native entry pointers obtained from this cache in
 * FileSystemEntry objects. Close calls the native close separately from freeing, so the handle
 * stays allocated until disposal.
 */
using System;
using System.Runtime.InteropServices;

using CString = Daldevel.Vnc.Native.CString;

namespace Daldevel.Ard.Native
{
#pragma warning disable CA1060 // Move pinvokes to native methods class
    internal class FileSystemCache : BaseObject
    {
        internal FileSystemCache() : base(() => Ffi.New(), (IntPtr ctx) => { Ffi.Free(ctx); })
        {
        }

        /// <summary>
        /// Does not release the handle; the native memory is freed only by Dispose or the
        /// finalizer.
        /// </summary>
        internal void Close()
        {
            Ffi.Close(Handle);
        }

        /// <summary>
        /// The C string is disposed when the method returns, after the native call has finished, so
        /// the pointer is valid only for the duration of that call. The int result is returned as
        /// is, with no interpretation here.
        /// </summary>
        internal int Load(string path)
        {
            using var pathCStr = (CString)path;
            return Ffi.LoadFromCstr(Handle, pathCStr);
        }

        internal FileSystemEntry RootEntry()
        {
            return new FileSystemEntry(Ffi.FsEntryGetTopLevel(Handle));
        }

        /// <summary>
        /// The index goes to the native lookup unchecked; the result is wrapped whatever pointer
        /// comes back.
        /// </summary>
        internal FileSystemEntry Entry(uint globalIndex)
        {
            return new FileSystemEntry(Ffi.FsEntryGetEntryByIndex(Handle, globalIndex));
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr filesystem_cache_new();
            public static IntPtr New() => filesystem_cache_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern void filesystem_cache_free(IntPtr cache);
            public static void Free(IntPtr cache) => filesystem_cache_free(cache);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern void filesystem_cache_close(IntPtr cache);
            public static void Close(IntPtr cache) => filesystem_cache_close(cache);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern int filesystem_cache_load_from_cstr(IntPtr cache, IntPtr path);
            public static int LoadFromCstr(IntPtr cache, IntPtr path) => filesystem_cache_load_from_cstr(cache, path);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_top_level(IntPtr cache);
            public static IntPtr FsEntryGetTopLevel(IntPtr cache) => fs_entry_get_top_level(cache);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_entry_by_index(IntPtr cache, uint index);
            public static IntPtr FsEntryGetEntryByIndex(IntPtr cache, uint index) => fs_entry_get_entry_by_index(cache, index);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_entry_parent(IntPtr cache, IntPtr entry);
            public static IntPtr FsEntryGetEntryParent(IntPtr cache, IntPtr entry) => fs_entry_get_entry_parent(cache, entry);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_entry_by_name_cstr(IntPtr cache, IntPtr name);
            public static IntPtr FsEntryGetEntryByNameCstr(IntPtr cache, IntPtr name) => fs_entry_get_entry_by_name_cstr(cache, name);

            /// <summary>
            /// Each entry getter takes the cache and an entry pointer and returns a native C-string
            /// pointer for that entry.
            /// </summary>
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_name_cstr(IntPtr cache, IntPtr entry);
            public static IntPtr FsEntryGetNameCstr(IntPtr cache, IntPtr entry) => fs_entry_get_name_cstr(cache, entry);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_kind_cstr(IntPtr cache, IntPtr entry);
            public static IntPtr FsEntryGetKindCstr(IntPtr cache, IntPtr entry) => fs_entry_get_kind_cstr(cache, entry);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_version_cstr(IntPtr cache, IntPtr entry);
            public static IntPtr FsEntryGetVersionCstr(IntPtr cache, IntPtr entry) => fs_entry_get_version_cstr(cache, entry);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_user_cstr(IntPtr cache, IntPtr entry);
            public static IntPtr FsEntryGetUserCstr(IntPtr cache, IntPtr entry) => fs_entry_get_user_cstr(cache, entry);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr fs_entry_get_group_cstr(IntPtr cache, IntPtr entry);
            public static IntPtr FsEntryGetGroupCstr(IntPtr cache, IntPtr entry) => fs_entry_get_group_cstr(cache, entry);
        }
    }
#pragma warning restore CA1060 // Move pinvokes to native methods class
}
