/*
 * Reports facts about the running application and the Mac it runs on. Assembly attributes are read
 * by reflection and cached in static fields on first use, and the bundle version is cached the
 * same way. Hardware details come from two native paths. sysctlbyname is queried by key for the
 * CPU brand, memory size and model. An IOKit walk over PCI devices turns each device's "model"
 * data into a GPU name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;

using Daldevel.Utils;

using Foundation;
using CoreFoundation;



namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class SystemManager
    {
		/// <summary>
		/// When oldp is null, sysctlbyname writes only the value's byte length into oldlenp, which
		/// the helpers below use for sizing.
		/// </summary>
		[DllImport("/usr/lib/libSystem.dylib")]
		static extern int sysctlbyname([MarshalAs (UnmanagedType.LPStr)] String name, IntPtr oldp, IntPtr oldlenp, IntPtr newp, uint newlen);

		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		static extern IntPtr IOIteratorNext(IntPtr iterator);
		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		static extern int IOObjectRelease(IntPtr o);

		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		static extern int IORegistryEntryCreateCFProperties(IntPtr entry, out IntPtr properties, IntPtr allocator, IntPtr options);
		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		static extern int IOServiceGetMatchingServices(IntPtr masterPort, IntPtr matching, out IntPtr existing);
		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		static extern IntPtr IOServiceMatching(String name);

		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
		static extern int CFDataGetTypeID ();
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
		static extern IntPtr CFDictionaryGetValue (IntPtr dictionary, IntPtr key);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
		static extern int CFGetTypeID (IntPtr obj);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
		static extern void CFRelease (IntPtr obj);

		#region AssemblyInfo

		/// <summary>
		/// Key names passed to sysctlbyname: the brand and model keys give strings, and the memory
		/// key gives a byte count read as a long.
		/// </summary>
		private const string MachBrandString = "machdep.cpu.brand_string";
		private const string MachMemSize = "hw.memsize";
		private const string MachModel = "hw.model";

		/// <summary>
		/// Compared against the executable architecture reported by AppKit in IsARM64Architecture.
		/// </summary>
		private const long CpuTypeArm64 = 16777228;

		private static string _assemblyCompany;
		private static string _assemblyCopyright;
		private static string _assemblyProduct;
		private static string _assemblyVersion;

		private static Process _process;

		#endregion

		public static string AssemblyCompany
		{
			get
			{
				// Null means the attribute was never read. A missing attribute stores an empty
				// string, so reflection runs only once.
				if (_assemblyCompany == null)
				{
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
					_assemblyCompany = attributes.Length == 0 ? string.Empty : ((AssemblyCompanyAttribute)attributes[0]).Company;
				}
				return _assemblyCompany;
			}
		}

		public static string AssemblyCopyright
		{
			get
			{
				if (_assemblyCopyright == null)
				{
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
					_assemblyCopyright = attributes.Length == 0 ? string.Empty : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
				}
				return _assemblyCopyright;
			}
		}

		public static string AssemblyExecutingDirectory
		{
			get
			{
				string location = AssemblyExecutingLocation;
				// An empty location returns an empty string instead of calling GetDirectoryName.
				return string.IsNullOrEmpty(location) ? string.Empty : System.IO.Path.GetDirectoryName(location);
			}
		}

		public static string AssemblyExecutingLocation
		{
			get
			{
				// Location is empty when the assembly was not loaded from a file. The getter then
				// tries FileManager.ExecutablePath and finally the entry assembly.
				string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
				if (string.IsNullOrEmpty(location))
					location = FileManager.ExecutablePath;

				if (string.IsNullOrEmpty(location))
					location = System.Reflection.Assembly.GetEntryAssembly().Location;
				return location;
			}
		}

		public static string AssemblyProduct
		{
			get
			{
				if (_assemblyProduct == null)
				{
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
					_assemblyProduct = attributes.Length == 0 ? string.Empty : ((AssemblyProductAttribute)attributes[0]).Product;
				}
				return _assemblyProduct;
			}
		}

		/// <summary>
		/// Computed by GetAssemblyVersion on first access and cached afterwards.
		/// </summary>
		public static string AssemblyVersion => _assemblyVersion ?? (_assemblyVersion = GetAssemblyVersion());

		/// <summary>
		/// Returns the name of the folder that holds the core library's file, which is the last
		/// directory in its path.
		/// </summary>
		public static string DotNetRunTime => System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(typeof(object).Assembly.Location));

		public static string DotNetRunTimeLabel => string.Format(Properties.UIResources.lblDotNetRunTimeLabel, DotNetRunTime);

		/// <summary>
		/// A single Process object for the current process, created on first access and reused.
		/// </summary>
		public static Process Process => _process ?? (_process = Process.GetCurrentProcess());

		/// <summary>
		/// Returns "64" unless SystemUtils reports an x86 process, and an empty string otherwise.
		/// </summary>
		public static string RunningArchitectureBit => !SystemUtils.RunningInX86 ? "64" : string.Empty;

		public static string DeviceCPU => GetSystemInfoByName(MachBrandString);

		public static string[] DeviceGPUs
		{
			get
			{
				// ToArray runs the lazy IOKit walk to completion, so each device entry and the
				// iterator are released before the array is returned.
				return SPDisplaysDataTypeList().ToArray();
			}
		}

		public static string DeviceMemory => FormatManager.FormatByteToString(GetSystemInfoLong(MachMemSize), false, false);

		public static string DeviceModel => GetSystemInfoByName(MachModel);

		public static bool IsARM64Architecture => (long)AppKit.NSRunningApplication.CurrentApplication.ExecutableArchitecture == CpuTypeArm64;

		static IEnumerable<string> SPDisplaysDataTypeList()
		{
			// Builds a matching dictionary for registry entries of class IOPCIDevice.
			IntPtr matchingDict = IOServiceMatching("IOPCIDevice");

			IntPtr iterator;
			// A zero port selects the default port, and a zero result means success. This call
			// consumes the matching dictionary.
			if (IOServiceGetMatchingServices(IntPtr.Zero, matchingDict, out iterator) == 0)
			{
				IntPtr regEntry;
				// IOIteratorNext returns zero once every matching entry has been visited.
				while ((regEntry = IOIteratorNext(iterator)) != IntPtr.Zero)
				{
					IntPtr properties;
					if (IORegistryEntryCreateCFProperties(regEntry, out properties, IntPtr.Zero, IntPtr.Zero) == 0)
					{
						IntPtr key;
						// The CFString key is disposed right after the lookup. The returned value
						// follows the Get rule, so it is not owned and not released.
						using (var cfstring = new CFString("model"))
							key = CFDictionaryGetValue(properties, cfstring.Handle);

						// Only CFData values are converted, decoding their bytes as UTF-8. Entries
						// with no "model" key yield nothing.
						if (key != IntPtr.Zero && CFGetTypeID(key) == CFDataGetTypeID())
						{
							var data = ObjCRuntime.Runtime.GetNSObject(key);
							var str = new NSString(data as NSData, NSStringEncoding.UTF8);

							yield return (string) str;
						}
						// The properties dictionary comes from a Create call and is owned here, so
						// it is released. The registry entry is released on both branches.
						CFRelease(properties);
						IOObjectRelease(regEntry);
					}
					else
						IOObjectRelease(regEntry);
				}
				IOObjectRelease(iterator);
			}
		}

		static string GetSystemInfoByName(string name)
		{
			// Buffer that receives the length of the value.
			IntPtr pointer = Marshal.AllocHGlobal(IntPtr.Size);
			// This first call passes no output buffer, so sysctlbyname only fills in the length.
			int error = sysctlbyname(name, IntPtr.Zero, pointer, IntPtr.Zero, 0);

			// The second call fills a buffer of exactly that length with the value.
			IntPtr pointer2 = Marshal.AllocHGlobal(Marshal.ReadInt32(pointer));
			int error2 = sysctlbyname(name, pointer2, pointer, IntPtr.Zero, 0);

			// The value is read as a null-terminated ANSI string.
			string result = Marshal.PtrToStringAnsi(pointer2);
			Marshal.FreeHGlobal(pointer2);
			Marshal.FreeHGlobal(pointer);
			return result;
		}

		static long GetSystemInfoLong(string name)
		{
			IntPtr pointer = Marshal.AllocHGlobal(IntPtr.Size);
			int error = sysctlbyname(name, IntPtr.Zero, pointer, IntPtr.Zero, 0);

			// Number of bytes that the value occupies.
			int count = Marshal.ReadInt32(pointer);

			IntPtr pointer2 = Marshal.AllocHGlobal(count);
			int error2 = sysctlbyname(name, pointer2, pointer, IntPtr.Zero, 0);

			byte[] bytes = new byte[count];
			Marshal.Copy(pointer2, bytes, 0, count);
			Marshal.FreeHGlobal(pointer2);
			Marshal.FreeHGlobal(pointer);

			// The first eight bytes are read as a 64-bit integer in machine byte order.
			return BitConverter.ToInt64(bytes, 0);
		}

		#region AssemblyInfo private methods

		private static string GetAssemblyVersion()
		{
			// Reads CFBundleShortVersionString from the main bundle's Info.plist.
			return Foundation.NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleShortVersionString").ToString();
		}

		#endregion
    }
}
