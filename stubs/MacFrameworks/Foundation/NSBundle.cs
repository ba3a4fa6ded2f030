// Stand-in for the application's bundle and running-application facts and the CoreFoundation
// string's native handle: the bundle's information is the entry program's (its version as the
// short version string); the architecture is this process's.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Foundation
{
	public class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle();

		public NSObject ObjectForInfoDictionary(string key)
		{
			var assembly = Assembly.GetEntryAssembly();
			switch (key)
			{
				case "CFBundleShortVersionString":
				case "CFBundleVersion":
					return new NSString(assembly?.GetName().Version.ToString() ?? string.Empty);
				case "CFBundleName":
					return new NSString(assembly?.GetName().Name ?? string.Empty);
				default:
					return null;
			}
		}
	}

	public partial class NSString
	{
		public NSString(NSData data, NSStringEncoding encoding)
			: this(encoding == NSStringEncoding.Unicode ? Encoding.Unicode.GetString(data.ToArray()) : Encoding.UTF8.GetString(data.ToArray()))
		{
		}
	}
}

namespace AppKit
{
	public enum NSBundleExecutableArchitecture : long
	{
		i386 = 7,
		X86_64 = 16777223,
		ARM64 = 16777228,
	}

	public class NSRunningApplication : Foundation.NSObject
	{
		public static NSRunningApplication CurrentApplication { get; } = new NSRunningApplication();

		public NSBundleExecutableArchitecture ExecutableArchitecture => RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? NSBundleExecutableArchitecture.ARM64 : NSBundleExecutableArchitecture.X86_64;
	}
}

namespace CoreFoundation
{
	public partial class CFString
	{
		IntPtr handle;

		/// <summary>
		/// The string as a native UTF-8 string, kept until the string is disposed.
		/// </summary>
		public IntPtr Handle => handle != IntPtr.Zero ? handle : (handle = Marshal.StringToHGlobalAnsi(ToString()));
	}
}

namespace Foundation
{
	using System.Linq;
	using System.Xml.Linq;

	public partial class NSDictionary
	{
		/// <summary>
		/// The dictionary of a property list file (XML: keys with string, integer or boolean values);
		/// null when there is no such file.
		/// </summary>
		public static NSDictionary FromFile(string path)
		{
			if (!System.IO.File.Exists(path))
			{
				return null;
			}

			var dict = XDocument.Load(path).Root?.Element("dict");
			var elements = dict?.Elements().ToArray() ?? new XElement[0];
			var keys = new System.Collections.Generic.List<NSObject>();
			var values = new System.Collections.Generic.List<NSObject>();
			for (var i = 0; i + 1 < elements.Length; i += 2)
			{
				keys.Add(new NSString(elements[i].Value));
				values.Add(elements[i + 1].Name == "integer" || elements[i + 1].Name == "real" ? (NSObject)new NSNumber(double.Parse(elements[i + 1].Value, System.Globalization.CultureInfo.InvariantCulture)) : new NSString(elements[i + 1].Name == "true" || elements[i + 1].Name == "false" ? elements[i + 1].Name.ToString() : elements[i + 1].Value));
			}

			return FromObjectsAndKeys(values.ToArray(), keys.ToArray());
		}
	}

	public partial class NSString
	{
		public static explicit operator NSString(string value)
		{
			return value == null ? null : new NSString(value);
		}
	}
}
