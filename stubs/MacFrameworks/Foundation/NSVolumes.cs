// Stand-in for the operating system version and the mounted volumes of Foundation, read from this
// machine (Environment.OSVersion, /proc/mounts).
using System;
using System.IO;
using System.Linq;

namespace Foundation
{
	public struct NSOperatingSystemVersion
	{
		public long Major;
		public long Minor;
		public long PatchVersion;
	}

	[Flags]
	public enum NSVolumeEnumerationOptions : ulong
	{
		None = 0,
		SkipHiddenVolumes = 1 << 1,
		ProduceFileReferenceUrls = 1 << 2,
	}

	public partial class NSProcessInfo
	{
		public NSOperatingSystemVersion OperatingSystemVersion
		{
			get
			{
				var version = Environment.OSVersion.Version;
				return new NSOperatingSystemVersion { Major = version.Major, Minor = version.Minor, PatchVersion = Math.Max(version.Build, 0) };
			}
		}
	}

	public partial class NSUrl
	{
		/// <summary>
		/// The volume name of a volume's URL (its mount point's last part, "/" for the root).
		/// </summary>
		public bool TryGetResource(NSString key, out NSObject value)
		{
			value = null;
			if (key == null || key.ToString() != "NSURLVolumeNameKey")
			{
				return false;
			}

			var name = System.IO.Path.GetFileName(Path.TrimEnd('/'));
			value = new NSString(string.IsNullOrEmpty(name) ? "/" : name);
			return true;
		}
	}

	public partial class NSFileManager
	{
		/// <summary>
		/// The mount points of this machine's disks (hidden ones: those of the system's own file
		/// systems, left out when asked).
		/// </summary>
		public NSUrl[] GetMountedVolumes(NSArray properties, NSVolumeEnumerationOptions options)
		{
			if (!File.Exists("/proc/mounts"))
			{
				return new NSUrl[0];
			}

			var hidden = new[] { "proc", "sysfs", "devpts", "tmpfs", "cgroup", "cgroup2", "mqueue", "devtmpfs", "securityfs", "pstore", "debugfs", "tracefs", "overlay", "nsfs" };
			return File.ReadAllLines("/proc/mounts")
				.Select(line => line.Split(' '))
				.Where(parts => parts.Length > 2 && ((options & NSVolumeEnumerationOptions.SkipHiddenVolumes) == 0 || !hidden.Contains(parts[2])))
				.Select(parts => NSUrl.CreateFileUrl(new[] { parts[1] }))
				.ToArray();
		}
	}
}
