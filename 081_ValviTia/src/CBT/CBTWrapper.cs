using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DiskDevices;

namespace ValviTia.CBT
{
    /// <summary>
    /// Calls of the change-tracking driver's libraries: the driver API (volumes, container files,
    /// completed containers) and the bitmap API (changed ranges of a bitmap or direct log, merges).
    /// Here both libraries are the driver stand-in (stubs/DiskDevices, VolumeCbt), linked in.
    /// </summary>
    public static class CBTWrapper
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct QUERY_CHANGES_VIRTUAL_DISK_RANGE
        {
            public ulong ByteOffset;
            public ulong ByteLength;
            public ulong Reserved;
        }

        /// <summary>
        /// Loads a library of the driver from the folder (the folder is ignored when the name is a
        /// full path).
        /// </summary>
        public static bool LoadLibraryX(string libraryName, string folder)
        {
            string path = string.IsNullOrEmpty(folder) ? libraryName : Path.Combine(folder, libraryName);
            Utilities.log("CBT - loading library " + path);
            return VolumeCbt.Load(Path.GetFileName(libraryName));
        }

        public static ulong EnterCbt_OpenVolume(string volumePath, out IntPtr volumeHandle)
        {
            long handle;
            ulong result = VolumeCbt.OpenVolume(volumePath, out handle);
            volumeHandle = new IntPtr(handle);
            return result;
        }

        public static ulong EnterCbt_CloseVolume(IntPtr volumeHandle)
        {
            return VolumeCbt.CloseVolume(volumeHandle.ToInt64());
        }

        public static ulong EnterCbt_GetCbtStatus(IntPtr volumeHandle, out ulong status)
        {
            return VolumeCbt.GetCbtStatus(volumeHandle.ToInt64(), out status);
        }

        public static ulong EnterCbt_ResetCbtStatus(IntPtr volumeHandle)
        {
            return VolumeCbt.ResetCbtStatus(volumeHandle.ToInt64());
        }

        public static ulong EnterCbt_InitNewContainerSet(IntPtr volumeHandle)
        {
            return VolumeCbt.InitNewContainerSet(volumeHandle.ToInt64());
        }

        public static ulong EnterCbt_SetContainerFile(IntPtr volumeHandle, string containerPath, ulong containerType, ulong flags, ulong maxSize)
        {
            return VolumeCbt.SetContainerFile(volumeHandle.ToInt64(), containerPath, containerType, flags, maxSize);
        }

        public static ulong EnterCbt_SetGuid(IntPtr volumeHandle, Guid snapshotSetId)
        {
            return VolumeCbt.SetGuid(volumeHandle.ToInt64(), snapshotSetId);
        }

        public static ulong EnterCbt_GetCompletedContainerFilesBySnapshotSetId(IntPtr volumeHandle, Guid snapshotSetId, StringBuilder containerFiles, ulong bufferSize)
        {
            string[] files;
            ulong result = VolumeCbt.GetCompletedContainerFiles(volumeHandle.ToInt64(), snapshotSetId, out files);
            string list = string.Join("|", files ?? new string[0]);
            if ((ulong)list.Length >= bufferSize)
                return (ulong)EnterCbtErrorCode.ERROR_INVALID_PARAMETER;
            containerFiles.Clear().Append(list);
            return result;
        }

        public static ulong EnterCbt_FlushCompletedContainers(IntPtr volumeHandle)
        {
            return VolumeCbt.FlushCompletedContainers(volumeHandle.ToInt64());
        }

        public static ulong EnterCbt_ReleaseCompletedContainers(IntPtr volumeHandle)
        {
            return VolumeCbt.ReleaseCompletedContainers(volumeHandle.ToInt64());
        }

        /// <summary>
        /// The form of a container path that the driver takes: the full path.
        /// </summary>
        public static string GetBitmapFullPath(string bitmapPath)
        {
            return Path.GetFullPath(bitmapPath);
        }

        public static QUERY_CHANGES_VIRTUAL_DISK_RANGE[] GetDiskChangesFromBitmap(string bitmapPath, bool joinRanges)
        {
            ulong diskLength = 0;
            return GetDiskChangesFromBitmap(bitmapPath, ref diskLength, joinRanges);
        }

        public static QUERY_CHANGES_VIRTUAL_DISK_RANGE[] GetDiskChangesFromBitmap(string bitmapPath, ref ulong diskLength, bool joinRanges)
        {
            long length;
            var ranges = VolumeCbt.ReadBitmap(bitmapPath, joinRanges, out length);
            diskLength = (ulong)length;
            return ToRanges(ranges);
        }

        /// <summary>
        /// The ranges of the direct log that goes with a bitmap ("&lt;bitmap&gt;.direct").
        /// </summary>
        public static QUERY_CHANGES_VIRTUAL_DISK_RANGE[] GetDiskChangesFromDirectLog(string bitmapPath, ulong diskLength)
        {
            return ToRanges(VolumeCbt.ReadDirectLog(bitmapPath + ".direct", (long)diskLength));
        }

        /// <summary>
        /// Writes "&lt;bitmap&gt;.merged": the bitmap and its direct log in one bitmap.
        /// </summary>
        public static bool MergeVolumeChanges(string bitmapPath)
        {
            return VolumeCbt.MergeVolumeChanges(bitmapPath);
        }

        /// <summary>
        /// Merges the bitmaps &lt;prefix&gt;0.cbt to &lt;prefix&gt;(count - 1).cbt of a
        /// differential chain into the file whose name is the given ".merged" name with
        /// ".diff.merged" in its place.
        /// </summary>
        public static bool MergePreviousChanges(string bitmapPathPrefix, string mergedPath, int count)
        {
            string target = mergedPath.EndsWith(".merged") ? mergedPath.Substring(0, mergedPath.Length - ".merged".Length) + ".diff.merged" : mergedPath;
            var bitmaps = Enumerable.Range(0, count).Select(i => bitmapPathPrefix + i + ".cbt").ToArray();
            return VolumeCbt.MergeBitmaps(bitmaps, target);
        }

        private static QUERY_CHANGES_VIRTUAL_DISK_RANGE[] ToRanges(long[][] ranges)
        {
            return ranges.Select(r => new QUERY_CHANGES_VIRTUAL_DISK_RANGE { ByteOffset = (ulong)r[0], ByteLength = (ulong)r[1] }).ToArray();
        }
    }
}
