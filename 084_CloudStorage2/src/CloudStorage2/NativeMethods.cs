using System;
using System.Runtime.InteropServices;

namespace CloudStorage2
{
	/// <summary>
	/// The Windows certificate store enumeration (crypt32.dll) that the certificate manager lists
	/// the system stores with; called only on Windows with native calls allowed.
	/// </summary>
	internal static partial class NativeMethods
	{
		/// <summary>Called once for each store: its name (UTF-16), flags, store info, reserved, argument.</summary>
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		internal delegate bool EnumStoresCallback(IntPtr storeName, uint flags, IntPtr storeInfo, IntPtr reserved, IntPtr argument);

		[DllImport("crypt32.dll", EntryPoint = "CertEnumSystemStore", SetLastError = true)]
		private static extern bool CertEnumSystemStore(int flags, IntPtr locationParameter, IntPtr argument, EnumStoresCallback callback);

		/// <summary>Enumerates the system stores of the location in the flags (65536 current user, 131072 local machine).</summary>
		internal static bool EnumSystemStores(int flags, IntPtr locationParameter, IntPtr argument, EnumStoresCallback callback)
		{
			return CertEnumSystemStore(flags, locationParameter, argument, callback);
		}

		/// <summary>The text of the last Windows error.</summary>
		internal static string GetLastErrorText()
		{
			return new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error()).Message;
		}
	}
}
