// Stand-in for the Linux file-system and volume readers of DiscUtils (packages DiscUtils.Ext, .Xfs, .Swap, .Lvm, not
// served here): each file system is recognised by its superblock signature, as the real Detect does, but opening an
// ext or XFS file system refuses (NotSupportedException), since a reader of its own would outgrow its callers; the
// LVM manager finds no logical volumes.
using System;
using System.Collections.Generic;
using System.IO;
using DiscUtils.Streams;

namespace DiscUtils.Ext
{
    public sealed class ExtFileSystem : UnreadableFileSystem
    {
        public ExtFileSystem(Stream stream, FileSystemParameters parameters) : base("ext")
        {
        }

        // The superblock starts at byte 1024; its magic number 0xEF53 is at offset 56 in it.
        public static bool Detect(Stream stream)
        {
            byte[] b = Signature.Read(stream, 1024 + 56, 2);
            return b != null && b[0] == 0x53 && b[1] == 0xEF;
        }
    }
}

namespace DiscUtils.Xfs
{
    public sealed class XfsFileSystem : UnreadableFileSystem
    {
        public XfsFileSystem(Stream stream, FileSystemParameters parameters) : base("XFS")
        {
        }

        public static bool Detect(Stream stream)
        {
            byte[] b = Signature.Read(stream, 0, 4);
            return b != null && System.Text.Encoding.ASCII.GetString(b) == "XFSB";
        }
    }
}

namespace DiscUtils.Swap
{
    public sealed class SwapFileSystem
    {
        // The signature ends the first 4096-byte page.
        public static bool Detect(Stream stream)
        {
            byte[] b = Signature.Read(stream, 4086, 10);
            string s = b == null ? "" : System.Text.Encoding.ASCII.GetString(b);
            return s == "SWAPSPACE2" || s == "SWAP-SPACE";
        }
    }
}

namespace DiscUtils.Lvm
{
    public sealed class LogicalVolumeManager
    {
        public List<object> _volumeGroups = new List<object>();

        public LogicalVolumeManager(IEnumerable<VirtualDisk> disks)
        {
        }

        public LogicalVolumeInfo[] GetLogicalVolumes()
        {
            return new LogicalVolumeInfo[0];
        }
    }
}

namespace DiscUtils
{
    internal static class Signature
    {
        internal static byte[] Read(Stream stream, long offset, int length)
        {
            if (stream.Length < offset + length)
                return null;
            var b = new byte[length];
            stream.Position = offset;
            int done = 0;
            while (done < length)
            {
                int n = stream.Read(b, done, length - done);
                if (n <= 0)
                    return null;
                done += n;
            }
            return b;
        }
    }

    public abstract class UnreadableFileSystem : DiscFileSystem
    {
        private readonly string kind;

        protected UnreadableFileSystem(string kind)
        {
            this.kind = kind;
            throw Refuse();
        }

        private Exception Refuse()
        {
            return new NotSupportedException("Reading " + kind + " file systems is not available here");
        }

        public override string FriendlyName { get { return kind; } }
        public override bool CanWrite { get { return false; } }
        public override long Size { get { throw Refuse(); } }
        public override long UsedSpace { get { throw Refuse(); } }
        public override long AvailableSpace { get { throw Refuse(); } }
        public override void CopyFile(string sourceFile, string destinationFile, bool overwrite) { throw Refuse(); }
        public override void CreateDirectory(string path) { throw Refuse(); }
        public override void DeleteDirectory(string path) { throw Refuse(); }
        public override void DeleteFile(string path) { throw Refuse(); }
        public override bool DirectoryExists(string path) { throw Refuse(); }
        public override bool FileExists(string path) { throw Refuse(); }
        public override FileAttributes GetAttributes(string path) { throw Refuse(); }
        public override DateTime GetCreationTimeUtc(string path) { throw Refuse(); }
        public override IEnumerable<string> GetDirectories(string path, string searchPattern, SearchOption searchOption) { throw Refuse(); }
        public override long GetFileLength(string path) { throw Refuse(); }
        public override IEnumerable<string> GetFileSystemEntries(string path) { throw Refuse(); }
        public override IEnumerable<string> GetFileSystemEntries(string path, string searchPattern) { throw Refuse(); }
        public override IEnumerable<string> GetFiles(string path, string searchPattern, SearchOption searchOption) { throw Refuse(); }
        public override DateTime GetLastAccessTimeUtc(string path) { throw Refuse(); }
        public override DateTime GetLastWriteTimeUtc(string path) { throw Refuse(); }
        public override void MoveDirectory(string sourceDirectoryName, string destinationDirectoryName) { throw Refuse(); }
        public override void MoveFile(string sourceName, string destinationName, bool overwrite) { throw Refuse(); }
        public override SparseStream OpenFile(string path, FileMode mode, FileAccess access) { throw Refuse(); }
        public override void SetAttributes(string path, FileAttributes newValue) { throw Refuse(); }
        public override void SetCreationTimeUtc(string path, DateTime newTime) { throw Refuse(); }
        public override void SetLastAccessTimeUtc(string path, DateTime newTime) { throw Refuse(); }
        public override void SetLastWriteTimeUtc(string path, DateTime newTime) { throw Refuse(); }
    }
}
