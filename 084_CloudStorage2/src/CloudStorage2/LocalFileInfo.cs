using System;
using System.IO;

namespace CloudStorage2
{
    /// <summary>
    /// A file named by its path, as the transfer, cache, MIME and token-file code uses it: whether it is
    /// there, its size and change time, creating, deleting, temp files and opening a stream on it.
    /// </summary>
    internal sealed class LocalFileInfo
    {
        private readonly string path;

        public LocalFileInfo(string path)
        {
            this.path = path ?? "";
        }

        /// <summary>The path as given.</summary>
        public string GetPath() { return path; }

        public string K() { return path; }

        /// <summary>The file's name without its folder.</summary>
        public string GetFileName() { return Path.GetFileName(path); }

        public bool G() { return Exists(); }

        public bool Exists() { return File.Exists(path) || Directory.Exists(path); }

        /// <summary>True for a file (not a folder).</summary>
        public bool IsFile() { return File.Exists(path); }
        /// <summary>Whether the text names an existing file.</summary>
        public bool IsValid() { return IsFile(); }

        public long J() { return GetLength(); }

        public long GetLength() { return File.Exists(path) ? new System.IO.FileInfo(path).Length : 0; }

        /// <summary>Milliseconds since 1970 (UTC) of the last change, 0 when there is no file.</summary>
        public long GetLastModified()
        {
            if (!Exists()) return 0;
            return (long)(File.GetLastWriteTimeUtc(path) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>Creates the file only when it is not there yet; true when it was created.</summary>
        public bool CreateNew()
        {
            try
            {
                using (new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.None)) { }
                return true;
            }
            catch (IOException)
            {
                if (File.Exists(path)) return false;
                throw;
            }
        }

        /// <summary>Deletes the file; true when it was there and is gone.</summary>
        public bool Delete()
        {
            if (!File.Exists(path)) return false;
            File.Delete(path);
            return true;
        }

        /// <summary>A new empty file with a unique name in the folder (the system's temp folder when none is given).</summary>
        public static LocalFileInfo CreateTemp(string folder)
        {
            string dir = string.IsNullOrEmpty(folder) ? Path.GetTempPath() : folder;
            string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".tmp");
            using (File.Create(file)) { }
            return new LocalFileInfo(file);
        }

        /// <summary>Opens a stream on the file.</summary>
        public static Stream OpenStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }
    }
}
