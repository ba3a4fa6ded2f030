// Stand-in for the macOS Foundation file classes (NSUrl, NSDate, NSError, NSFileManager,
// NSFileAttributes, NSFileHandle, NSFilePresenter, NSFileCoordinator, NSOperationQueue) on this
// machine's file system. The coordinator keeps the registered presenters; a reader that goes
// through CoordinateRead first lets the presenter of that file finish its work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Foundation
{
	public partial class NSUrl : NSObject
	{
		public NSUrl(string path)
		{
			Path = path;
		}

		public string Path { get; }

		public static NSUrl CreateFileUrl(string[] pathComponents)
		{
			return new NSUrl(System.IO.Path.Combine(pathComponents));
		}

		public override string ToString()
		{
			return new Uri(Path).AbsoluteUri;
		}
	}

	public partial class NSDate : NSObject
	{
		readonly DateTime utc;

		NSDate(DateTime utc)
		{
			this.utc = utc;
		}

		public static explicit operator DateTime(NSDate date)
		{
			return date.utc;
		}

		public static explicit operator NSDate(DateTime date)
		{
			return new NSDate(date.ToUniversalTime());
		}

		public override string ToString()
		{
			return utc.ToString("u");
		}
	}

	public partial class NSError : NSObject
	{
		internal NSError(string description)
		{
			LocalizedDescription = description;
		}

		public string LocalizedDescription { get; }

		public override string ToString()
		{
			return LocalizedDescription;
		}
	}

	public class NSFileAttributes
	{
		public NSDate ModificationDate { get; set; }
		public ulong? Size { get; set; }
	}

	public partial class NSFileManager : NSObject
	{
		public static readonly NSString ModificationDate = new NSString("NSFileModificationDate");

		public static NSFileManager DefaultManager
		{
			get { return new NSFileManager(); }
		}

		public bool FileExists(string path, ref bool isDirectory)
		{
			isDirectory = Directory.Exists(path);
			return isDirectory || File.Exists(path);
		}

		public NSFileAttributes GetAttributes(string path, out NSError error)
		{
			error = null;
			try
			{
				var info = new FileInfo(path);
				return new NSFileAttributes { ModificationDate = (NSDate)info.LastWriteTimeUtc, Size = (ulong)info.Length };
			}
			catch (Exception e)
			{
				error = new NSError(e.Message);
				return null;
			}
		}

		public bool SetAttributes(NSDictionary attributes, string path, out NSError error)
		{
			error = null;
			try
			{
				if (attributes[ModificationDate] is NSDate date)
				{
					File.SetLastWriteTimeUtc(path, (DateTime)date);
				}
				return true;
			}
			catch (Exception e)
			{
				error = new NSError(e.Message);
				return false;
			}
		}
	}

	public class NSFileHandle : NSObject
	{
		readonly FileStream stream;

		NSFileHandle(FileStream stream)
		{
			this.stream = stream;
		}

		public static NSFileHandle OpenRead(string path)
		{
			try
			{
				return new NSFileHandle(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
			}
			catch (IOException)
			{
				return null;
			}
		}

		public static NSFileHandle OpenWriteUrl(NSUrl url, out NSError error)
		{
			error = null;
			try
			{
				return new NSFileHandle(new FileStream(url.Path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite));
			}
			catch (Exception e)
			{
				error = new NSError(e.Message);
				return null;
			}
		}

		public void SeekToFileOffset(ulong offset)
		{
			stream.Seek((long)offset, SeekOrigin.Begin);
		}

		public void WriteData(NSData data)
		{
			var bytes = data.ToArray();
			stream.Write(bytes, 0, bytes.Length);
		}

		public NSData ReadDataOfLength(nuint length)
		{
			var buffer = new byte[(int)length];
			var read = 0;
			int n;
			while (read < buffer.Length && (n = stream.Read(buffer, read, buffer.Length - read)) > 0)
			{
				read += n;
			}
			Array.Resize(ref buffer, read);
			return NSData.FromArray(buffer);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				stream.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class NSOperationQueue : NSObject
	{
	}

	public delegate void NSFilePresenterReacquirer(Action reacquirer);

	public class NSFilePresenter : NSObject
	{
		public virtual NSUrl PresentedItemURL
		{
			get { return null; }
		}

		public virtual NSOperationQueue PresentedItemOperationQueue
		{
			get { return null; }
		}

		public virtual void RelinquishPresentedItemToReader(NSFilePresenterReacquirer readerAction)
		{
			readerAction(null);
		}
	}

	public class NSFileCoordinator : NSObject
	{
		static readonly List<NSFilePresenter> presenters = new List<NSFilePresenter>();

		public static void AddFilePresenter(NSFilePresenter filePresenter)
		{
			lock (presenters)
			{
				presenters.Add(filePresenter);
			}
		}

		public static void RemoveFilePresenter(NSFilePresenter filePresenter)
		{
			lock (presenters)
			{
				presenters.Remove(filePresenter);
			}
		}

		/// <summary>
		/// Lets the presenter of the file (if one is registered) relinquish it, then runs the
		/// reader; the presenter takes the file back when the reader is done.
		/// </summary>
		public static void CoordinateRead(NSUrl url, Action<NSUrl> byAccessor)
		{
			NSFilePresenter presenter;
			lock (presenters)
			{
				presenter = presenters.FirstOrDefault(p => p.PresentedItemURL?.Path == url.Path);
			}
			if (presenter == null)
			{
				byAccessor(url);
				return;
			}
			presenter.RelinquishPresentedItemToReader(reacquirer =>
			{
				byAccessor(url);
				reacquirer?.Invoke();
			});
		}
	}
}
