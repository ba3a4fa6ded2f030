using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's certificate listing: the stores write their certificates into it
	/// (subject, issuer, algorithm and whether a key is held, one tab-separated line each), and it
	/// lists the Windows system store names of the current user or the local machine.
	/// </summary>
	internal sealed class CertificateCollector : CryptoProviderBase
	{
		private StringWriter output = new StringWriter();

		/// <summary>The owner is not told of entries; they go to the text only.</summary>
		internal CertificateCollector(object owner, object syncRoot) : base(syncRoot)
		{
		}

		/// <summary>The lines written so far.</summary>
		public string GetText()
		{
			return output.ToString();
		}

		public void Add(byte[] encoded, string subject, string issuer, string algorithm, bool hasKey)
		{
			output.WriteLine("{0}\t{1}\t{2}\t{3}", new object[] { subject, issuer, algorithm, hasKey });
		}

		public void AddEntry(byte[] encoded, string subject, string issuer, string algorithm, bool hasKey)
		{
			Add(encoded, subject, issuer, algorithm, hasKey);
		}

		/// <summary>The current user's store names, one a line.</summary>
		public Task<string> GetUserStoreNames()
		{
			return Task.FromResult(ListStoreNames(65536, Registry.CurrentUser));
		}

		/// <summary>The local machine's store names, one a line.</summary>
		public Task<string> GetMachineStoreNames()
		{
			return Task.FromResult(ListStoreNames(131072, Registry.LocalMachine));
		}

		/// <summary>
		/// With native calls allowed the system enumerates the stores; otherwise the names are the
		/// subkeys of the registry's certificate key (a missing key gives no names).
		/// </summary>
		private string ListStoreNames(int location, RegistryKey root)
		{
			if (!CryptoProviderBase.IsWindows())
			{
				throw new CodecException(702, "Functionality not available on this platform.");
			}
			StringWriter names = new StringWriter();
			if (CryptoProviderBase.usePlatformSecurity)
			{
				NativeMethods.EnumStoresCallback callback = delegate (IntPtr storeName, uint flags, IntPtr storeInfo, IntPtr reserved, IntPtr argument)
				{
					names.WriteLine(Marshal.PtrToStringUni(storeName));
					return true;
				};
				if (!NativeMethods.EnumSystemStores(location, IntPtr.Zero, IntPtr.Zero, callback))
				{
					throw new CodecException(279, "Error enumerating certificate stores: " + NativeMethods.GetLastErrorText());
				}
				GC.KeepAlive(callback);
			}
			else
			{
				RegistryKey certificates = root.OpenSubKey("Software\\Microsoft\\SystemCertificates");
				if (certificates != null)
				{
					foreach (string name in certificates.GetSubKeyNames()) names.WriteLine(name);
				}
			}
			return names.ToString();
		}
	}
}
