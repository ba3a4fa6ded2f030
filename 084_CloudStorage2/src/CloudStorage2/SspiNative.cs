using System;
using System.Runtime.InteropServices;

namespace CloudStorage2
{
    /// <summary>
    /// Windows-only helpers of the platform TLS and certificate code: the system's version and
    /// product type, the ALG_ID of a CALG_ name, and a certificate's revocation status
    /// (crypt32). Reached only behind the callers' platform checks.
    /// </summary>
    internal static class SspiNative
    {
        /// <summary>A revocation check's result: the error (Status) and the reason code.</summary>
        internal struct CertValidityInfo
        {
            public int Status;
            public int Reason;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OsVersionInfoEx
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RevocationStatus
        {
            public int cbSize;
            public int dwIndex;
            public int dwError;
            public int dwReason;
            public bool fHasFreshnessTime;
            public int dwFreshnessTime;
        }

        [DllImport("ntdll.dll")]
        private static extern int RtlGetVersion(ref OsVersionInfoEx info);

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern IntPtr CertDuplicateCertificateContext(IntPtr context);

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern bool CertFreeCertificateContext(IntPtr context);

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern bool CertVerifyRevocation(int encodingType, int revocationType, int count, IntPtr[] contexts, int flags, IntPtr parameters, ref RevocationStatus status);

        private static OsVersionInfoEx Version()
        {
            OsVersionInfoEx info = new OsVersionInfoEx();
            info.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OsVersionInfoEx));
            int status = RtlGetVersion(ref info);
            if (status != 0) throw new nsoftware.Sys.Internal.Public.NSSystemException(status);
            return info;
        }

        /// <summary>Whether the system is a server edition (not a workstation).</summary>
        public static bool IsServerEdition()
        {
            return Version().wProductType != 1;
        }

        /// <summary>Major, minor and build number of the system.</summary>
        public static int[] VersionNumbers()
        {
            OsVersionInfoEx info = Version();
            return new[] { info.dwMajorVersion, info.dwMinorVersion, info.dwBuildNumber };
        }

        public static bool TryLookup(string name, ref uint value)
        {
            return nsoftware.Sys.Internal.Public.CertLib.TryParseAlgorithm(name, ref value);
        }

        public static IntPtr OpenContext(IntPtr certContext)
        {
            return CertDuplicateCertificateContext(certContext);
        }

        public static void CloseContext(IntPtr certContext)
        {
            CertFreeCertificateContext(certContext);
        }

        /// <summary>The revocation status of the certificate by its CRL or OCSP distribution points.</summary>
        public static CertValidityInfo GetValidity(IntPtr certContext)
        {
            RevocationStatus status = new RevocationStatus();
            status.cbSize = Marshal.SizeOf(typeof(RevocationStatus));
            CertVerifyRevocation(0x10001, 1, 1, new[] { certContext }, 0, IntPtr.Zero, ref status);
            return new CertValidityInfo { Status = status.dwError, Reason = status.dwReason };
        }
    }
}
