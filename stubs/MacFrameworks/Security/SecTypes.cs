// Stand-in for the macOS Security framework references (SecCertificate, SecKey): wrappers of a
// native certificate or key handle. There is no keychain here to hand such handles out.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Security
{
	public class SecCertificate
	{
		public SecCertificate(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		public X509Certificate2 ToX509Certificate2()
		{
			return new X509Certificate2(Handle);
		}
	}

	public class SecKey
	{
		public SecKey(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}
}
