using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DiscUtils;
using DiscUtils.Streams;
using IxlebexVDL.Streams;

namespace IxlebexVDL
{
    /// <summary>
    /// A disk of an RCT backup as it stood at one copy: the disk of the full copy
    /// (FULL_&lt;id&gt;\Virtual Hard Disks) with the changed extents of the later copies laid over it.
    /// Each copy NNN_&lt;id&gt; holds, per disk, &lt;VirtualDiskId&gt;.ibct (the extents back to back)
    /// described by &lt;VirtualDiskId&gt;.ictm (DISK section: DiskName, TotalChanges; section n: of, sz).
    /// An incremental chain (BackupType I in IBCT_&lt;id&gt;.ibhv) lays copies 001 to the chosen one in
    /// order; a differential one lays the chosen copy only. Read-only.
    /// </summary>
    public abstract class IbctDiskBase : VirtualDisk
    {
        private readonly VirtualDisk baseDisk;
        private readonly List<Extent> extents = new List<Extent>();
        private readonly List<Stream> changeFiles = new List<Stream>();
        private SparseStream content;

        private class Extent
        {
            internal long Start;
            internal long Length;
            internal Stream File;
            internal long FileOffset;
        }

        protected IbctDiskBase(VirtualDisk fullDisk, string ibctPath, string fullBackupId, string backupFolder)
        {
            baseDisk = fullDisk;
            if (string.IsNullOrEmpty(ibctPath))
                return;
            string copyFolder = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(ibctPath)));
            string copyName = Path.GetFileName(copyFolder);
            int copy = int.Parse(copyName.Split('_')[0], CultureInfo.InvariantCulture);
            string diskFile = Path.GetFileName(ibctPath);
            var tracking = new IniFile(Path.Combine(backupFolder, "IBCT_" + fullBackupId + ".ibhv"));
            int first = tracking.IniReadValue("BACKUP", "BackupType", "I") == "D" ? copy : 1;
            for (int c = first; c <= copy; c++)
            {
                string file = Path.Combine(Path.Combine(Path.Combine(backupFolder, c.ToString("000") + "_" + fullBackupId), "Virtual Hard Disks"), diskFile);
                if (File.Exists(file))
                    Lay(file);
            }
        }

        private void Lay(string ibctFile)
        {
            var map = new IniFile(Path.ChangeExtension(ibctFile, ".ictm"));
            int total = int.Parse(map.IniReadValue("DISK", "TotalChanges", "0"), CultureInfo.InvariantCulture);
            Stream data = new FileStream(ibctFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            changeFiles.Add(data);
            long fileOffset = 0;
            for (int i = 0; i < total; i++)
            {
                long start = long.Parse(map.IniReadValue(i.ToString(CultureInfo.InvariantCulture), "of", "0"), CultureInfo.InvariantCulture);
                long length = long.Parse(map.IniReadValue(i.ToString(CultureInfo.InvariantCulture), "sz", "0"), CultureInfo.InvariantCulture);
                Cut(start, length);
                extents.Add(new Extent { Start = start, Length = length, File = data, FileOffset = fileOffset });
                fileOffset += length;
            }
            extents.Sort((a, b) => a.Start.CompareTo(b.Start));
        }

        // Removes the range from the extents laid so far, keeping what lies on either side of it.
        private void Cut(long start, long length)
        {
            long end = start + length;
            foreach (Extent e in extents.Where(e => e.Start < end && e.Start + e.Length > start).ToList())
            {
                extents.Remove(e);
                if (e.Start < start)
                    extents.Add(new Extent { Start = e.Start, Length = start - e.Start, File = e.File, FileOffset = e.FileOffset });
                if (e.Start + e.Length > end)
                    extents.Add(new Extent { Start = end, Length = e.Start + e.Length - end, File = e.File, FileOffset = e.FileOffset + (end - e.Start) });
            }
        }

        public override long Capacity { get { return baseDisk.Capacity; } }
        public override bool CanWrite { get { return false; } }
        public override Geometry? Geometry { get { return baseDisk.Geometry; } }
        public override VirtualDiskClass DiskClass { get { return baseDisk.DiskClass; } }
        public override VirtualDiskTypeInfo DiskTypeInfo { get { return baseDisk.DiskTypeInfo; } }
        public override IEnumerable<VirtualDiskLayer> Layers { get { return baseDisk.Layers; } }

        public override SparseStream Content
        {
            get
            {
                if (content == null)
                    content = new OverlayStream(this);
                return content;
            }
        }

        public override VirtualDisk CreateDifferencingDisk(DiscFileSystem fileSystem, string path)
        {
            throw new NotSupportedException("A backup's disk is read-only");
        }

        public override VirtualDisk CreateDifferencingDisk(string path, bool useAsync)
        {
            throw new NotSupportedException("A backup's disk is read-only");
        }

        private int Read(long position, byte[] buffer, int offset, int count)
        {
            count = (int)Math.Max(0, Math.Min(count, Capacity - position));
            int done = 0;
            while (done < count)
            {
                long at = position + done;
                Extent e = extents.FirstOrDefault(x => x.Start <= at && at < x.Start + x.Length);
                int n;
                if (e != null)
                {
                    n = (int)Math.Min(count - done, e.Start + e.Length - at);
                    e.File.Position = e.FileOffset + (at - e.Start);
                    n = ReadFully(e.File, buffer, offset + done, n);
                }
                else
                {
                    Extent next = extents.FirstOrDefault(x => x.Start > at);
                    n = (int)Math.Min(count - done, next != null ? next.Start - at : long.MaxValue);
                    baseDisk.Content.Position = at;
                    n = ReadFully(baseDisk.Content, buffer, offset + done, n);
                }
                if (n == 0)
                    break;
                done += n;
            }
            return done;
        }

        private static int ReadFully(Stream s, byte[] buffer, int offset, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = s.Read(buffer, offset + done, count - done);
                if (n <= 0)
                    break;
                done += n;
            }
            return done;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Stream s in changeFiles)
                    s.Dispose();
                baseDisk.Dispose();
            }
            base.Dispose(disposing);
        }

        private sealed class OverlayStream : SparseStream
        {
            private readonly IbctDiskBase disk;
            private long position;

            internal OverlayStream(IbctDiskBase disk)
            {
                this.disk = disk;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return true; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { return disk.Capacity; } }
            public override long Position { get { return position; } set { position = value; } }

            public override IEnumerable<StreamExtent> Extents
            {
                get
                {
                    return StreamExtent.Union(disk.baseDisk.Content.Extents, disk.extents.Select(e => new StreamExtent(e.Start, e.Length)));
                }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = disk.Read(position, buffer, offset, count);
                position += n;
                return n;
            }

            public override int Read(Span<byte> buffer)
            {
                var a = new byte[buffer.Length];
                int n = Read(a, 0, a.Length);
                new Span<byte>(a, 0, n).CopyTo(buffer);
                return n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException("A backup's disk is read-only");
            }

            public override void Write(ReadOnlySpan<byte> buffer)
            {
                throw new NotSupportedException("A backup's disk is read-only");
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? position + offset : Length + offset;
                return position;
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException("A backup's disk is read-only");
            }

            public override void Flush()
            {
            }
        }
    }
}

namespace IxlebexVDL.Vhdx
{
    /// <summary>An RCT backup's VHDX disk at one copy (see IxlebexVDL.IbctDiskBase).</summary>
    public sealed class IbctDisk : IxlebexVDL.IbctDiskBase
    {
        public IbctDisk(string fullDiskPath, string ibctPath, string fullBackupId, string backupFolder, FileAccess access)
            : base(new DiscUtils.Vhdx.Disk(fullDiskPath, access), ibctPath, fullBackupId, backupFolder)
        {
        }
    }
}

namespace IxlebexVDL.Vhd
{
    /// <summary>An RCT backup's VHD disk at one copy (see IxlebexVDL.IbctDiskBase).</summary>
    public sealed class IbctDisk : IxlebexVDL.IbctDiskBase
    {
        public IbctDisk(string fullDiskPath, string ibctPath, string fullBackupId, string backupFolder, FileAccess access)
            : base(new DiscUtils.Vhd.Disk(fullDiskPath, access), ibctPath, fullBackupId, backupFolder)
        {
        }
    }
}
