/*
 * Declares two native Windows calls: one gets a certificate's private key from crypt32, the other
 * releases a provider context from advapi32.
 */
using System;
using System.Runtime.InteropServices;
namespace CloudStorage2 {

internal sealed class CryptApiNative {
[DllImport("crypt32.dll", EntryPoint="CryptAcquireCertificatePrivateKey")]
public static extern bool AcquireCertificatePrivateKey(IntPtr p0, int p1, IntPtr p2, ref IntPtr p3, ref int p4, ref bool p5);

[DllImport("advapi32.dll", EntryPoint="CryptReleaseContext", CharSet=CharSet.Auto)]
public static extern bool ReleaseContext(IntPtr p0, uint p1);
}
}
