/*
 * Declares P/Invoke signatures for the Windows ncrypt key storage API, along with the buffer
 * structures and option values used with them. The key lifecycle calls (open provider, create, set
 * property, finalize, export, import, free) sit beside encrypt, decrypt, sign, verify and key
 * agreement calls. Each returns the native status as a uint, where zero means success. Overloads
 * of one entry point differ only in how the padding or parameter block is passed, and FreeHandle
 * wraps FreeObject for handles held in variables.
 */
using System;
using System.Runtime.InteropServices;
namespace CloudStorage2 {
internal sealed class NCryptNative {
/// <summary>
/// Field order mirrors the native buffer record (byte length, buffer type, data pointer).
/// Marshaling relies on the default sequential layout, so reordering these fields would break it.
/// </summary>
internal struct NCryptBuffer
{
  public int Length;
  public int Type;
  public IntPtr Data;
}

/// <summary>
/// Describes Count NCryptBuffer entries stored at Buffers, and is passed by ref to DeriveKey.
/// </summary>
internal struct BufferDescriptor
{
  public int Version;
  public int Count;
  public IntPtr Buffers;
}

[DllImport("ncrypt.dll", EntryPoint="NCryptOpenStorageProvider", CharSet=CharSet.Unicode)]
public static extern uint OpenStorageProvider(out IntPtr p0, string p1, int p2);

[DllImport("ncrypt.dll", EntryPoint="NCryptCreatePersistedKey", CharSet=CharSet.Unicode)]
public static extern uint CreatePersistedKey(IntPtr p0, out IntPtr p1, string p2, string p3, int p4, int p5);

[DllImport("ncrypt.dll", EntryPoint="NCryptSetProperty", CharSet=CharSet.Unicode)]
public static extern uint SetProperty(IntPtr p0, string p1, byte[] p2, int p3, uint p4);

[DllImport("ncrypt.dll", EntryPoint="NCryptFinalizeKey", CharSet=CharSet.Unicode)]
public static extern uint FinalizeKey(IntPtr p0, int p1);

[DllImport("ncrypt.dll", EntryPoint="NCryptExportKey", CharSet=CharSet.Unicode)]
public static extern uint ExportKey(IntPtr p0, IntPtr p1, string p2, IntPtr p3, byte[] p4, int p5, out int p6, int p7);

/// <summary>
/// Pass IntPtr.Zero as the padding pointer when there is no padding info; the overload below passes
/// an OAEP block instead. The written length comes back in the out count.
/// </summary>
[DllImport("ncrypt.dll", EntryPoint="NCryptEncrypt", CharSet=CharSet.Unicode)]
public static extern uint Encrypt(IntPtr p0, byte[] p1, int p2, IntPtr p3, byte[] p4, int p5, out int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptEncrypt", CharSet=CharSet.Unicode)]
public static extern uint Encrypt(IntPtr p0, byte[] p1, int p2, ref BCryptNative.OaepPaddingInfo p3, byte[] p4, int p5, out int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptDecrypt", CharSet=CharSet.Unicode)]
public static extern uint Decrypt(IntPtr p0, byte[] p1, int p2, IntPtr p3, byte[] p4, int p5, out int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptDecrypt", CharSet=CharSet.Unicode)]
public static extern uint Decrypt(IntPtr p0, byte[] p1, int p2, ref BCryptNative.OaepPaddingInfo p3, byte[] p4, int p5, out int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptSignHash", CharSet=CharSet.Unicode)]
public static extern uint SignHash(IntPtr p0, IntPtr p1, byte[] p2, int p3, byte[] p4, int p5, out int p6, int p7);

/// <summary>
/// Like the VerifySignature overloads, the three SignHash overloads choose which padding or
/// parameter structure is marshaled as the second argument.
/// </summary>
[DllImport("ncrypt.dll", EntryPoint="NCryptSignHash", CharSet=CharSet.Unicode)]
public static extern uint SignHash(IntPtr p0, ref BCryptNative.HashSigningParams p1, byte[] p2, int p3, byte[] p4, int p5, out int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptSignHash", CharSet=CharSet.Unicode)]
public static extern uint SignHash(IntPtr p0, ref BCryptNative.HashParams p1, byte[] p2, int p3, byte[] p4, int p5, out int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptVerifySignature", CharSet=CharSet.Unicode)]
public static extern uint VerifySignature(IntPtr p0, IntPtr p1, byte[] p2, int p3, byte[] p4, int p5, int p6);

[DllImport("ncrypt.dll", EntryPoint="NCryptVerifySignature", CharSet=CharSet.Unicode)]
public static extern uint VerifySignature(IntPtr p0, ref BCryptNative.HashSigningParams p1, byte[] p2, int p3, byte[] p4, int p5, int p6);

[DllImport("ncrypt.dll", EntryPoint="NCryptVerifySignature", CharSet=CharSet.Unicode)]
public static extern uint VerifySignature(IntPtr p0, ref BCryptNative.HashParams p1, byte[] p2, int p3, byte[] p4, int p5, int p6);

[DllImport("ncrypt.dll", EntryPoint="NCryptImportKey", CharSet=CharSet.Unicode)]
public static extern uint ImportKey(IntPtr p0, IntPtr p1, string p2, IntPtr p3, out IntPtr p4, byte[] p5, int p6, int p7);

[DllImport("ncrypt.dll", EntryPoint="NCryptSecretAgreement", CharSet=CharSet.Unicode)]
public static extern uint SecretAgreement(IntPtr p0, IntPtr p1, out IntPtr p2, int p3);

[DllImport("ncrypt.dll", EntryPoint="NCryptDeriveKey", CharSet=CharSet.Unicode)]
public static extern uint DeriveKey(IntPtr p0, string p1, ref NCryptNative.BufferDescriptor p2, byte[] p3, int p4, out int p5, int p6);

[DllImport("ncrypt.dll", EntryPoint="NCryptFreeObject", CharSet=CharSet.Unicode)]
public static extern uint FreeObject(IntPtr p0);

[DllImport("ncrypt.dll", EntryPoint="NCryptTranslateHandle", CharSet=CharSet.Unicode)]
public static extern uint TranslateHandle(ref IntPtr p0, ref IntPtr p1, IntPtr p2, IntPtr p3, int p4, int p5);

    /// <summary>
    /// Frees only a non-zero handle and then zeroes the caller's variable, so a second call on the
    /// same variable does nothing. The status from FreeObject is discarded.
    /// </summary>
    public static void FreeHandle(ref IntPtr a)
    {
      if (a != IntPtr.Zero)
      {
        FreeObject(a);
        a = IntPtr.Zero;
      }
    }

    public static string ProviderName = "Microsoft Software Key Storage Provider";
    public static int OverwriteKeyFlag = 2;
    public static string PinPropertyName = "SmartCardPin";
    /// <summary>
    /// These four values are distinct bits (1, 2, 4, 8), so they can be combined with | to allow
    /// several key uses.
    /// </summary>
    public static int AllowDecryptFlag = 1;
    public static int AllowSigningFlag = 2;
    public static int AllowKeyAgreementFlag = 4;
    public static int AllowExportFlag = 8;
}
}
