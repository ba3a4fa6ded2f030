using System;
using System.IO;

namespace CloudStorage2
{
	/// <summary>A local file by its path: whether it exists, its size and time, and creating or deleting it.</summary>
	internal sealed class LocalFile
	{
		private readonly string path;

		public LocalFile(string path)
		{
			this.path = path ?? "";
		}

		public string GetPath() { return path; }
		public string G() { return path; }
		public string W() { return path; }
		/// <summary>The file's name without its folder.</summary>
		public string GetFileName() { return Path.GetFileName(path); }

		public bool Exists() { return File.Exists(path) || Directory.Exists(path); }
		public bool M() { return File.Exists(path); }
		public bool IsFile() { return File.Exists(path); }
		public long GetLength() { return File.Exists(path) ? new System.IO.FileInfo(path).Length : 0; }
		public long Q() { return GetLength(); }

		/// <summary>Milliseconds since 1970 (UTC) of the last change, 0 when there is no file.</summary>
		public long GetLastModified()
		{
			if (!Exists()) return 0;
			return (long)(File.GetLastWriteTimeUtc(path) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}

		public long LastModified() { return GetLastModified(); }

		/// <summary>Creates the file empty, or empties it.</summary>
		public void Create() { using (File.Create(path)) { } }

		/// <summary>Creates the file only when it does not exist yet; true when it was created.</summary>
		public bool CreateNewFile()
		{
			try
			{
				using (new FileStream(path, FileMode.CreateNew, FileAccess.Write)) { }
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		public bool Delete()
		{
			if (!File.Exists(path)) return false;
			File.Delete(path);
			return true;
		}

		/// <summary>Deletes the file when it is there.</summary>
		public void f() { Delete(); }

		/// <summary>Opens a stream on the file.</summary>
		public static FileStream OpenStream(string path, FileMode mode, FileAccess access, FileShare share)
		{
			return new FileStream(path, mode, access, share);
		}

		public static LocalFile S(string folder) { return CreateTemp(folder); }

		/// <summary>A new empty file with a unique name in the folder (the system's temp folder when none is given).</summary>
		public static LocalFile CreateTemp(string folder)
		{
			string dir = string.IsNullOrEmpty(folder) ? Path.GetTempPath() : folder;
			string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".tmp");
			using (File.Create(file)) { }
			return new LocalFile(file);
		}
	}
}
