// Stand-in for the volume change-tracking driver and its two libraries (driver API, bitmap API). Tracking state is
// kept per volume in Cbt/<volume id>.state of the device folder (the open bitmap and direct-log containers) with
// Cbt/<volume id>.hashes (a hash of every 4 KiB block as the volume stood at the last shadow copy of a tracked set).
// The driver sees no writes here: when a shadow copy of a set that a volume's containers were tied to (SetGuid) is
// made, the blocks whose hash changed since the previous copy are written into the open bitmap container, which is
// then completed, and the new containers are opened. A bitmap container is "CBTBMP01", the block size and the
// volume length (8 bytes each, little-endian), then one bit per block; a direct log is "CBTLOG01" and a count of
// (offset, length) pairs, empty here. Status: 1 tracking, 0 not tracking (never started, or reset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace DiskDevices
{
    public static class VolumeCbt
    {
        public const ulong Success = 0, FileNotFound = 2, PathNotFound = 3, InvalidHandle = 6, InvalidParameter = 87;
        public const ulong StatusInactive = 0, StatusActive = 1;
        public const int BlockSize = 4096;

        private class Pending
        {
            internal string Bitmap;
            internal string DirectLog;
            internal Guid SetId;
        }

        private static readonly Dictionary<long, string> handles = new Dictionary<long, string>();
        private static readonly Dictionary<string, Pending> pending = new Dictionary<string, Pending>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, List<string>> completed = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private static long nextHandle = 1;

        private static string Folder => Path.Combine(Devices.Folder, "Cbt");

        private static string StateFile(string volume) => Path.Combine(Folder, VolumeId(volume) + ".state");

        private static string VolumeId(string volume)
        {
            string v = volume.TrimEnd('\\');
            int start = v.IndexOf('{');
            return start >= 0 ? v.Substring(start + 1).TrimEnd('}') : v.Replace('\\', '_').Replace('?', '_');
        }

        /// <summary>
        /// The driver and bitmap libraries are this class: loading them always succeeds.
        /// </summary>
        public static bool Load(string library)
        {
            return true;
        }

        public static ulong OpenVolume(string volumePath, out long handle)
        {
            handle = 0;
            if (!Devices.IsVolume(volumePath))
                return FileNotFound;
            lock (handles)
            {
                handle = nextHandle++;
                handles[handle] = volumePath;
            }
            return Success;
        }

        private static string VolumeOf(long handle)
        {
            lock (handles)
            {
                string v;
                return handles.TryGetValue(handle, out v) ? v : null;
            }
        }

        public static ulong CloseVolume(long handle)
        {
            lock (handles)
                return handles.Remove(handle) ? Success : InvalidHandle;
        }

        public static ulong GetCbtStatus(long handle, out ulong status)
        {
            status = StatusInactive;
            string volume = VolumeOf(handle);
            if (volume == null)
                return InvalidHandle;
            status = File.Exists(StateFile(volume)) ? StatusActive : StatusInactive;
            return Success;
        }

        public static ulong ResetCbtStatus(long handle)
        {
            string volume = VolumeOf(handle);
            if (volume == null)
                return InvalidHandle;
            File.Delete(StateFile(volume));
            File.Delete(Path.ChangeExtension(StateFile(volume), ".hashes"));
            return Success;
        }

        public static ulong InitNewContainerSet(long handle)
        {
            string volume = VolumeOf(handle);
            if (volume == null)
                return InvalidHandle;
            pending[volume] = new Pending();
            return Success;
        }

        /// <summary>
        /// Names the container of the new set: type 1 the bitmap, type 4 the direct log.
        /// </summary>
        public static ulong SetContainerFile(long handle, string path, ulong type, ulong flags, ulong maxSize)
        {
            string volume = VolumeOf(handle);
            Pending set;
            if (volume == null || !pending.TryGetValue(volume, out set))
                return InvalidHandle;
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                return PathNotFound;
            if (type == 1)
                set.Bitmap = path;
            else if (type == 4)
                set.DirectLog = path;
            else
                return InvalidParameter;
            return Success;
        }

        public static ulong SetGuid(long handle, Guid setId)
        {
            string volume = VolumeOf(handle);
            Pending set;
            if (volume == null || !pending.TryGetValue(volume, out set) || set.Bitmap == null)
                return InvalidHandle;
            set.SetId = setId;
            return Success;
        }

        /// <summary>
        /// A shadow copy of the volume was made (by ShadowCopies): completes the open containers and
        /// opens those tied to the copy's set.
        /// </summary>
        internal static void OnShadowCopy(string volume, Guid setId, string shadowImage)
        {
            Pending set;
            if (!pending.TryGetValue(volume, out set) || set.SetId != setId)
                return;
            Directory.CreateDirectory(Folder);
            string state = StateFile(volume);
            string hashFile = Path.ChangeExtension(state, ".hashes");
            byte[][] hashes = Hash(shadowImage);
            long length = new FileInfo(shadowImage).Length;
            var done = new List<string>();
            if (File.Exists(state))
            {
                string[] open = File.ReadAllLines(state);
                byte[][] before = File.Exists(hashFile) ? ReadHashes(hashFile) : new byte[0][];
                var bits = new byte[(hashes.Length + 7) / 8];
                for (int i = 0; i < hashes.Length; i++)
                {
                    if (i >= before.Length || !before[i].SequenceEqual(hashes[i]))
                        bits[i / 8] |= (byte)(1 << (i % 8));
                }
                WriteBitmap(open[0], length, bits);
                WriteLog(open[1], new long[0][]);
                done.Add(open[0]);
                done.Add(open[1]);
            }
            WriteBitmap(set.Bitmap, length, new byte[(hashes.Length + 7) / 8]);
            WriteLog(set.DirectLog ?? set.Bitmap + ".direct", new long[0][]);
            File.WriteAllLines(state, new[] { set.Bitmap, set.DirectLog ?? set.Bitmap + ".direct", setId.ToString() });
            using (var w = new BinaryWriter(File.Create(hashFile)))
                foreach (byte[] h in hashes)
                    w.Write(h);
            completed[volume + "|" + setId] = done;
            pending.Remove(volume);
        }

        private static byte[][] Hash(string image)
        {
            var list = new List<byte[]>();
            using (var s = new FileStream(image, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var md5 = MD5.Create())
            {
                var block = new byte[BlockSize];
                int read;
                while ((read = s.Read(block, 0, block.Length)) > 0)
                {
                    list.Add(md5.ComputeHash(block, 0, read).Take(8).ToArray());
                }
            }
            return list.ToArray();
        }

        private static byte[][] ReadHashes(string file)
        {
            byte[] all = File.ReadAllBytes(file);
            return Enumerable.Range(0, all.Length / 8).Select(i => all.Skip(i * 8).Take(8).ToArray()).ToArray();
        }

        public static ulong GetCompletedContainerFiles(long handle, Guid setId, out string[] files)
        {
            files = new string[0];
            string volume = VolumeOf(handle);
            if (volume == null)
                return InvalidHandle;
            List<string> done;
            if (completed.TryGetValue(volume + "|" + setId, out done))
                files = done.ToArray();
            return Success;
        }

        public static ulong FlushCompletedContainers(long handle)
        {
            return VolumeOf(handle) == null ? InvalidHandle : Success;
        }

        public static ulong ReleaseCompletedContainers(long handle)
        {
            string volume = VolumeOf(handle);
            if (volume == null)
                return InvalidHandle;
            foreach (string key in completed.Keys.Where(k => k.StartsWith(volume + "|", StringComparison.OrdinalIgnoreCase)).ToList())
                completed.Remove(key);
            return Success;
        }

        private static void WriteBitmap(string path, long length, byte[] bits)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("CBTBMP01"));
                w.Write((long)BlockSize);
                w.Write(length);
                w.Write(bits);
            }
        }

        private static void WriteLog(string path, long[][] ranges)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("CBTLOG01"));
                w.Write((long)ranges.Length);
                foreach (long[] r in ranges)
                {
                    w.Write(r[0]);
                    w.Write(r[1]);
                }
            }
        }

        private static byte[] ReadBits(string path, out long blockSize, out long length)
        {
            using (var r = new BinaryReader(File.OpenRead(path)))
            {
                if (System.Text.Encoding.ASCII.GetString(r.ReadBytes(8)) != "CBTBMP01")
                    throw new InvalidDataException("Not a change-tracking bitmap: " + path);
                blockSize = r.ReadInt64();
                length = r.ReadInt64();
                return r.ReadBytes((int)(r.BaseStream.Length - 24));
            }
        }

        /// <summary>
        /// The changed ranges of a bitmap (offset, length in bytes), runs of blocks joined into one
        /// range when join is set. length gets the volume's length.
        /// </summary>
        public static long[][] ReadBitmap(string path, bool join, out long length)
        {
            long blockSize;
            byte[] bits = ReadBits(path, out blockSize, out length);
            var ranges = new List<long[]>();
            for (long i = 0; i < bits.Length * 8L; i++)
            {
                if ((bits[i / 8] & (1 << (int)(i % 8))) == 0)
                    continue;
                long start = i * blockSize;
                long end = Math.Min(start + blockSize, length);
                if (join && ranges.Count > 0 && ranges[ranges.Count - 1][0] + ranges[ranges.Count - 1][1] == start)
                    ranges[ranges.Count - 1][1] += end - start;
                else
                    ranges.Add(new[] { start, end - start });
            }
            return ranges.ToArray();
        }

        public static long[][] ReadDirectLog(string path, long length)
        {
            if (!File.Exists(path))
                return new long[0][];
            using (var r = new BinaryReader(File.OpenRead(path)))
            {
                if (System.Text.Encoding.ASCII.GetString(r.ReadBytes(8)) != "CBTLOG01")
                    throw new InvalidDataException("Not a change-tracking direct log: " + path);
                long count = r.ReadInt64();
                var ranges = new long[count][];
                for (long i = 0; i < count; i++)
                    ranges[i] = new[] { r.ReadInt64(), r.ReadInt64() };
                return ranges.Where(x => length == 0 || x[0] < length).ToArray();
            }
        }

        /// <summary>
        /// Writes &lt;bitmap&gt;.merged: the bitmap with the blocks of its direct log set.
        /// </summary>
        public static bool MergeVolumeChanges(string bitmapPath)
        {
            if (!File.Exists(bitmapPath))
                return false;
            long blockSize, length;
            byte[] bits = ReadBits(bitmapPath, out blockSize, out length);
            foreach (long[] r in ReadDirectLog(bitmapPath + ".direct", length))
            {
                for (long b = r[0] / blockSize; b * blockSize < r[0] + r[1]; b++)
                    bits[b / 8] |= (byte)(1 << (int)(b % 8));
            }
            WriteBitmap(bitmapPath + ".merged", length, bits);
            return true;
        }

        /// <summary>
        /// Writes the union of the bitmaps into target; false when one of them is not there.
        /// </summary>
        public static bool MergeBitmaps(string[] bitmaps, string target)
        {
            if (bitmaps.Length == 0 || bitmaps.Any(b => !File.Exists(b)))
                return false;
            byte[] all = null;
            long length = 0;
            foreach (string b in bitmaps)
            {
                long blockSize, l;
                byte[] bits = ReadBits(b, out blockSize, out l);
                if (all == null || bits.Length > all.Length)
                    Array.Resize(ref all, bits.Length);
                for (int i = 0; i < bits.Length; i++)
                    all[i] |= bits[i];
                length = Math.Max(length, l);
            }
            WriteBitmap(target, length, all);
            return true;
        }
    }
}
