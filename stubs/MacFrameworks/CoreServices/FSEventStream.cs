// Stand-in for the CoreServices file system event stream: the events of the paths watched come
// from the runtime's own file watcher (inotify here), each as the path and the flags of what
// happened to it (created, modified, removed, renamed), handed to the Events subscribers as they
// occur; the latency is not waited for and the run loop is not needed.
using System;
using System.IO;
using System.Linq;
using Foundation;

namespace CoreServices
{
	[Flags]
	public enum FSEventStreamCreateFlags : uint
	{
		None = 0,
		UseCFTypes = 1,
		NoDefer = 2,
		WatchRoot = 4,
		IgnoreSelf = 8,
		FileEvents = 16,
	}

	[Flags]
	public enum FSEventStreamEventFlags : uint
	{
		None = 0,
		ItemCreated = 0x100,
		ItemRemoved = 0x200,
		ItemInodeMetaMod = 0x400,
		ItemRenamed = 0x800,
		ItemModified = 0x1000,
		ItemFinderInfoMod = 0x2000,
		ItemChangeOwner = 0x4000,
		ItemXattrMod = 0x8000,
		ItemIsFile = 0x10000,
		ItemIsDir = 0x20000,
	}

	public struct FSEvent
	{
		public ulong Id { get; set; }

		public string Path { get; set; }

		public FSEventStreamEventFlags Flags { get; set; }
	}

	public class FSEventStreamEventsArgs : EventArgs
	{
		public FSEventStreamEventsArgs(FSEvent[] events)
		{
			Events = events;
		}

		public FSEvent[] Events { get; }
	}

	public class FSEventStream : IDisposable
	{
		readonly string[] paths;
		FileSystemWatcher[] watchers = new FileSystemWatcher[0];
		ulong lastId;

		public FSEventStream(string[] pathsToWatch, TimeSpan latency, FSEventStreamCreateFlags flags)
		{
			paths = pathsToWatch;
		}

		public event EventHandler<FSEventStreamEventsArgs> Events;

		public void ScheduleWithRunLoop(NSRunLoop runLoop)
		{
		}

		public bool Start()
		{
			watchers = paths.Where(Directory.Exists).Select(path =>
			{
				var watcher = new FileSystemWatcher(path) { IncludeSubdirectories = true };
				watcher.Created += (sender, e) => Raise(e.FullPath, FSEventStreamEventFlags.ItemCreated);
				watcher.Changed += (sender, e) => Raise(e.FullPath, FSEventStreamEventFlags.ItemModified);
				watcher.Deleted += (sender, e) => Raise(e.FullPath, FSEventStreamEventFlags.ItemRemoved);
				watcher.Renamed += (sender, e) => Raise(e.FullPath, FSEventStreamEventFlags.ItemRenamed);
				watcher.EnableRaisingEvents = true;
				return watcher;
			}).ToArray();
			return watchers.Length > 0;
		}

		public void Stop()
		{
			foreach (var watcher in watchers)
			{
				watcher.EnableRaisingEvents = false;
			}
		}

		public void Invalidate()
		{
		}

		public void Dispose()
		{
			foreach (var watcher in watchers)
			{
				watcher.Dispose();
			}

			watchers = new FileSystemWatcher[0];
		}

		void Raise(string path, FSEventStreamEventFlags flags)
		{
			flags |= Directory.Exists(path) ? FSEventStreamEventFlags.ItemIsDir : FSEventStreamEventFlags.ItemIsFile;
			Events?.Invoke(this, new FSEventStreamEventsArgs(new[] { new FSEvent { Id = ++lastId, Path = path, Flags = flags } }));
		}
	}
}

namespace Foundation
{
	public partial class NSRunLoop
	{
		public static NSRunLoop Current => Main;
	}
}
