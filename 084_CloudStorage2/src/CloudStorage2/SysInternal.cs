using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// The operating system calls of the engine: Schannel (secur32.dll) and the certificate store
    /// (crypt32.dll, advapi32.dll) for the platform TLS stream, dnsapi/qwave on Windows, and
    /// CoreFoundation/Security on macOS. The callers reach them only behind their platform checks;
    /// the managed TLS, DNS and certificate code is used everywhere else.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SecBuffer
    {
        public int cbBuffer;
        public uint BufferType;
        public IntPtr pvBuffer;
    }

    /// <summary>A credentials or context handle; null stands for "none yet".</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal sealed class SecHandle
    {
        public IntPtr dwLower;
        public IntPtr dwUpper;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SecPkgContext_StreamSizes
    {
        public int cbHeader;
        public int cbTrailer;
        public int cbMaximumMessage;
        public int cBuffers;
        public int cbBlockSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SecPkgContext_ConnectionInfo
    {
        public int dwProtocol;
        public int aiCipher;
        public int dwCipherStrength;
        public int aiHash;
        public int dwHashStrength;
        public int aiExch;
        public int dwExchStrength;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SecPkgContext_SessionInfo
    {
        public int dwFlags;
        public int cbSessionId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] rgbSessionId;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_CHAIN_POLICY_STATUS
    {
        public int cbSize;
        public uint dwError;
        public int lChainIndex;
        public int lElementIndex;
        public IntPtr pvExtraPolicyStatus;
    }

    /// <summary>A failed system call, with the message the system gives for its code.</summary>
    internal class NSSystemException : Exception
    {
        public NSSystemException(string message) : base(message)
        {
        }

        public NSSystemException(int code) : base(NSSystem.FormatMessage(code))
        {
            HResult = code;
        }
    }

    /// <summary>System error texts and the Windows QoS calls.</summary>
    internal static class NSSystem
    {
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }

        public static string FormatMessage(int code)
        {
            return new Win32Exception(code).Message + " (0x" + code.ToString("X8") + ")";
        }

        public static string FormatMessage()
        {
            return FormatMessage(GetLastError());
        }

        public static string FormatLastError()
        {
            return FormatMessage(GetLastError());
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct QosVersion
        {
            public short MajorVersion;
            public short MinorVersion;
        }

        [DllImport("qwave.dll", SetLastError = true)]
        private static extern bool QOSCreateHandle(ref QosVersion version, out IntPtr handle);

        [DllImport("qwave.dll", SetLastError = true)]
        private static extern bool QOSAddSocketToFlow(IntPtr handle, IntPtr socket, IntPtr destination, int trafficType, int flags, ref int flowId);

        [DllImport("qwave.dll", SetLastError = true)]
        private static extern bool QOSSetFlow(IntPtr handle, int flowId, int operation, int size, ref int buffer, int flags, IntPtr overlapped);

        [DllImport("qwave.dll", EntryPoint = "QOSCloseHandle", SetLastError = true)]
        private static extern bool CloseQos(IntPtr handle);

        public static void QOSCloseHandle(IntPtr handle)
        {
            CloseQos(handle);
        }

        /// <summary>
        /// Puts the connected socket into a QoS flow of the traffic type (made once) and sets the
        /// DSCP value of its outgoing packets when one is given.
        /// </summary>
        public static void UpdateQOS(Socket socket, Socket peer, EndPoint destination, ref IntPtr qosHandle, short trafficType, ref int flowId, int dscpValue)
        {
            if (qosHandle == IntPtr.Zero)
            {
                QosVersion version = new QosVersion { MajorVersion = 1, MinorVersion = 0 };
                if (!QOSCreateHandle(ref version, out qosHandle)) throw new NSSystemException(GetLastError());
            }
            if (flowId == 0)
            {
                if (!QOSAddSocketToFlow(qosHandle, socket.Handle, IntPtr.Zero, trafficType, 0, ref flowId)) throw new NSSystemException(GetLastError());
            }
            if (dscpValue != 0)
            {
                if (!QOSSetFlow(qosHandle, flowId, 2, 4, ref dscpValue, 0, IntPtr.Zero)) throw new NSSystemException(GetLastError());
            }
        }
    }

    /// <summary>The NT version, major in the high 16 bits and minor in the low 16 bits.</summary>
    internal static class RtlLib
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OsVersionInfo
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
        }

        [DllImport("ntdll.dll")]
        private static extern int RtlGetVersion(ref OsVersionInfo info);

        public static int GetWin32NTVersion()
        {
            OsVersionInfo info = new OsVersionInfo();
            info.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OsVersionInfo));
            int status = RtlGetVersion(ref info);
            if (status != 0) throw new NSSystemException(status);
            return (info.dwMajorVersion << 16) | (info.dwMinorVersion & 0xffff);
        }
    }

    /// <summary>Raw Schannel, certificate and CryptoAPI calls.</summary>
    internal static class WinSSL
    {
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertFreeCertificateContext(IntPtr certContext);

        [DllImport("crypt32.dll")]
        public static extern void CertFreeCertificateChain(IntPtr chainContext);

        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr CertOpenStore(int storeProvider, int encodingType, IntPtr cryptProvider, int flags, string parameter);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CryptAcquireContext(ref IntPtr provider, string container, string providerName, uint providerType, uint flags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptReleaseContext(IntPtr provider, int flags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGenKey(IntPtr provider, int algorithm, uint flags, ref IntPtr key);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptImportKey(IntPtr provider, byte[] data, int length, IntPtr publicKey, uint flags, ref IntPtr key);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptDestroyKey(IntPtr key);

        [DllImport("secur32.dll", EntryPoint = "DeleteSecurityContext")]
        private static extern int DeleteContext(SecHandle context);

        public static int DeleteSecurityContext(SecHandle context)
        {
            return DeleteContext(context);
        }
    }

    internal static class SecurityBase
    {
        [DllImport("secur32.dll", EntryPoint = "FreeCredentialsHandle")]
        private static extern int FreeCredentials(SecHandle credentials);

        public static int FreeCredentialsHandle(SecHandle credentials)
        {
            return FreeCredentials(credentials);
        }
    }

    /// <summary>Schannel credentials and the fields of a certificate context.</summary>
    internal static class CertLib
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SchannelCred
        {
            public int dwVersion;
            public int cCreds;
            public IntPtr paCred;
            public IntPtr hRootStore;
            public int cMappers;
            public IntPtr aphMappers;
            public int cSupportedAlgs;
            public IntPtr palgSupportedAlgs;
            public int grbitEnabledProtocols;
            public int dwMinimumCipherStrength;
            public int dwMaximumCipherStrength;
            public int dwSessionLifespan;
            public int dwFlags;
            public int dwCredFormat;
        }

        [DllImport("secur32.dll", CharSet = CharSet.Unicode)]
        private static extern int AcquireCredentialsHandle(string principal, string package, int credentialUse, IntPtr logonId, ref SchannelCred authData, IntPtr getKey, IntPtr getKeyArgument, [In, Out] SecHandle credentials, out long expiry);

        private static readonly string[] algorithmNames =
        {
            "CALG_RC2", "CALG_RC4", "CALG_DES", "CALG_3DES", "CALG_3DES_112", "CALG_AES", "CALG_AES_128", "CALG_AES_192", "CALG_AES_256",
            "CALG_MD5", "CALG_SHA1", "CALG_SHA", "CALG_SHA_256", "CALG_SHA_384", "CALG_SHA_512",
            "CALG_RSA_KEYX", "CALG_RSA_SIGN", "CALG_DSS_SIGN", "CALG_DH_EPHEM", "CALG_DH_SF", "CALG_ECDH", "CALG_ECDH_EPHEM", "CALG_ECDSA"
        };

        private static readonly uint[] algorithmIds =
        {
            0x6602, 0x6801, 0x6601, 0x6603, 0x6609, 0x6611, 0x660e, 0x660f, 0x6610,
            0x8003, 0x8004, 0x8004, 0x800c, 0x800d, 0x800e,
            0xa400, 0x2400, 0x2200, 0xaa02, 0xaa01, 0xaa05, 0xae06, 0x2203
        };

        /// <summary>The ALG_ID of a CALG_ name (upper case).</summary>
        public static bool TryParseAlgorithm(string name, ref uint id)
        {
            int index = Array.IndexOf(algorithmNames, name);
            if (index < 0) return false;
            id = algorithmIds[index];
            return true;
        }

        /// <summary>
        /// Opens Schannel credentials of the given package for the enabled protocols, the minimum
        /// cipher strength, the algorithms named in the filter ("*" or empty: the system's) and the
        /// local certificate, if any. Certificates are checked by the caller.
        /// </summary>
        public static SecHandle AcquireCredentials(int protocols, bool isClient, bool requireClientCert, bool useDefaultCredentials, int minimumCipherStrength, string cipherFilter, string packageName, IntPtr certContext, object reserved)
        {
            SchannelCred cred = new SchannelCred();
            cred.dwVersion = 4;
            cred.grbitEnabledProtocols = protocols;
            cred.dwMinimumCipherStrength = minimumCipherStrength;
            cred.dwFlags = 0x8 | (useDefaultCredentials ? 0x40 : 0x10);
            IntPtr certs = IntPtr.Zero;
            IntPtr algs = IntPtr.Zero;
            try
            {
                if (certContext != IntPtr.Zero)
                {
                    certs = Marshal.AllocHGlobal(IntPtr.Size);
                    Marshal.WriteIntPtr(certs, certContext);
                    cred.cCreds = 1;
                    cred.paCred = certs;
                }
                string filter = cipherFilter == null ? "" : cipherFilter.Trim();
                if (filter.Length > 0 && filter != "*")
                {
                    string[] names = filter.Split(';');
                    algs = Marshal.AllocHGlobal(4 * names.Length);
                    int count = 0;
                    foreach (string name in names)
                    {
                        uint id = 0;
                        if (TryParseAlgorithm(name.Trim().ToUpperInvariant(), ref id)) Marshal.WriteInt32(algs, 4 * count++, (int)id);
                    }
                    cred.cSupportedAlgs = count;
                    cred.palgSupportedAlgs = algs;
                }
                SecHandle handle = new SecHandle();
                long expiry;
                string package = string.IsNullOrEmpty(packageName) ? "Schannel" : packageName;
                int status = AcquireCredentialsHandle(null, package, isClient ? 2 : 1, IntPtr.Zero, ref cred, IntPtr.Zero, IntPtr.Zero, handle, out expiry);
                if (status != 0) throw new NSSystemException(status);
                return handle;
            }
            finally
            {
                if (certs != IntPtr.Zero) Marshal.FreeHGlobal(certs);
                if (algs != IntPtr.Zero) Marshal.FreeHGlobal(algs);
            }
        }

        /// <summary>The DER bytes of a CERT_CONTEXT (pbCertEncoded, cbCertEncoded).</summary>
        public static byte[] GetDEREncoded(IntPtr certContext)
        {
            IntPtr data = Marshal.ReadIntPtr(certContext, IntPtr.Size);
            int length = Marshal.ReadInt32(certContext, 2 * IntPtr.Size);
            byte[] der = new byte[length];
            Marshal.Copy(data, der, 0, length);
            return der;
        }

        public static string GetSubject(IntPtr certContext)
        {
            return new X509Certificate2(GetDEREncoded(certContext)).Subject;
        }

        public static string GetIssuer(IntPtr certContext)
        {
            return new X509Certificate2(GetDEREncoded(certContext)).Issuer;
        }
    }

    /// <summary>
    /// Builds a certificate's chain and walks it: a chain or element position is the address of
    /// its entry in the context's pointer array, so the next one is one pointer further.
    /// </summary>
    internal static class CertMgrLib
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct ChainPara
        {
            public int cbSize;
            public int dwType;
            public int cUsageIdentifier;
            public IntPtr rgpszUsageIdentifier;
        }

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern bool CertGetCertificateChain(IntPtr engine, IntPtr certContext, IntPtr time, IntPtr additionalStore, ref ChainPara para, int flags, IntPtr reserved, out IntPtr chainContext);

        public static IntPtr GetChainContext(IntPtr certContext, int flags)
        {
            ChainPara para = new ChainPara();
            para.cbSize = Marshal.SizeOf(typeof(ChainPara));
            IntPtr store = Marshal.ReadIntPtr(certContext, 4 * IntPtr.Size);
            IntPtr chain;
            if (!CertGetCertificateChain(IntPtr.Zero, certContext, IntPtr.Zero, store, ref para, flags, IntPtr.Zero, out chain))
            {
                throw new NSSystemException(NSSystem.GetLastError());
            }
            return chain;
        }

        public static int GetChainCount(IntPtr chainContext) { return Marshal.ReadInt32(chainContext, 12); }
        public static IntPtr GetChain(IntPtr chainContext) { return Marshal.ReadIntPtr(chainContext, 16); }
        public static IntPtr GetNextChain(IntPtr chain) { return chain + IntPtr.Size; }
        public static int GetChainElemCount(IntPtr chain) { return Marshal.ReadInt32(Marshal.ReadIntPtr(chain), 12); }
        public static IntPtr GetChainElem(IntPtr chain) { return Marshal.ReadIntPtr(Marshal.ReadIntPtr(chain), 16); }
        public static IntPtr GetNextChainElem(IntPtr element) { return element + IntPtr.Size; }
        public static IntPtr GetCertContext(IntPtr element) { return Marshal.ReadIntPtr(Marshal.ReadIntPtr(element), IntPtr.Size); }
    }

    /// <summary>
    /// The Schannel steps of the platform TLS stream. Tokens made by the system (handshake data,
    /// alerts) are freed with FreeContextBuffer; the buffers that DecryptData and GetSecurityContext
    /// hand back for the decrypted and the left-over bytes are the caller's copies, released by
    /// LocateData and SaveExtra.
    /// </summary>
    internal static class SSLSockFilter
    {
        private const uint Empty = 0;
        private const uint Data = 1;
        private const uint Token = 2;
        private const uint Extra = 5;
        private const uint StreamTrailer = 6;
        private const uint StreamHeader = 7;
        private const int IncompleteMessage = unchecked((int)0x80090318);

        [StructLayout(LayoutKind.Sequential)]
        private struct SecBufferDesc
        {
            public int ulVersion;
            public int cBuffers;
            public IntPtr pBuffers;
        }

        [DllImport("secur32.dll", CharSet = CharSet.Unicode)]
        private static extern int InitializeSecurityContext(SecHandle credentials, SecHandle context, string targetName, uint flags, int reserved, int dataRepresentation, IntPtr input, int reserved2, [In, Out] SecHandle newContext, ref SecBufferDesc output, out uint attributes, out long expiry);

        [DllImport("secur32.dll")]
        private static extern int AcceptSecurityContext(SecHandle credentials, SecHandle context, IntPtr input, uint flags, int dataRepresentation, [In, Out] SecHandle newContext, ref SecBufferDesc output, out uint attributes, out long expiry);

        [DllImport("secur32.dll", EntryPoint = "ApplyControlToken")]
        private static extern int ApplyToken(SecHandle context, ref SecBufferDesc input);

        [DllImport("secur32.dll")]
        private static extern int DecryptMessage(SecHandle context, ref SecBufferDesc message, int sequence, IntPtr qop);

        [DllImport("secur32.dll")]
        private static extern int EncryptMessage(SecHandle context, int qop, ref SecBufferDesc message, int sequence);

        [DllImport("secur32.dll", EntryPoint = "FreeContextBuffer")]
        private static extern int FreeBuffer(IntPtr buffer);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
        private static extern int QueryAttributes(SecHandle context, int attribute, out IntPtr buffer);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
        private static extern int QueryAttributes(SecHandle context, int attribute, ref SecPkgContext_StreamSizes buffer);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
        private static extern int QueryAttributes(SecHandle context, int attribute, ref SecPkgContext_ConnectionInfo buffer);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
        private static extern int QueryAttributes(SecHandle context, int attribute, ref SecPkgContext_SessionInfo buffer);

        [StructLayout(LayoutKind.Sequential)]
        private struct SslExtraPolicyPara
        {
            public int cbSize;
            public uint dwAuthType;
            public int fdwChecks;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwszServerName;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PolicyPara
        {
            public int cbSize;
            public int dwFlags;
            public IntPtr pvExtraPolicyPara;
        }

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern bool CertVerifyCertificateChainPolicy(IntPtr policy, IntPtr chainContext, ref PolicyPara para, ref CERT_CHAIN_POLICY_STATUS status);

        public static IntPtr GetPVBuffer(SecBuffer buffer)
        {
            return buffer.pvBuffer;
        }

        public static byte[] GetBuffer(SecBuffer buffer)
        {
            byte[] data = new byte[buffer.cbBuffer];
            if (buffer.cbBuffer > 0) Marshal.Copy(buffer.pvBuffer, data, 0, buffer.cbBuffer);
            return data;
        }

        public static int FreeContextBuffer(SecBuffer buffer)
        {
            return buffer.pvBuffer == IntPtr.Zero ? 0 : FreeBuffer(buffer.pvBuffer);
        }

        private static IntPtr Copy(byte[] data, int offset, int count)
        {
            IntPtr p = Marshal.AllocHGlobal(Math.Max(count, 1));
            if (count > 0) Marshal.Copy(data, offset, p, count);
            return p;
        }

        /// <summary>Runs a call over a pinned buffer array described by a SecBufferDesc.</summary>
        private static int WithBuffers(SecBuffer[] buffers, Func<IntPtr, int> call)
        {
            GCHandle pin = GCHandle.Alloc(buffers, GCHandleType.Pinned);
            IntPtr desc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecBufferDesc)));
            try
            {
                SecBufferDesc d = new SecBufferDesc { ulVersion = 0, cBuffers = buffers.Length, pBuffers = pin.AddrOfPinnedObject() };
                Marshal.StructureToPtr(d, desc, false);
                return call(desc);
            }
            finally
            {
                Marshal.FreeHGlobal(desc);
                pin.Free();
            }
        }

        private static int Handshake(SecHandle credentials, SecHandle context, string targetName, uint flags, bool isServer, IntPtr input, ref SecBuffer outBuffer, ref SecHandle newContext, ref uint attributes, ref ulong expiry)
        {
            SecBuffer[] output = { new SecBuffer { BufferType = Token } };
            GCHandle pin = GCHandle.Alloc(output, GCHandleType.Pinned);
            try
            {
                SecBufferDesc outDesc = new SecBufferDesc { ulVersion = 0, cBuffers = 1, pBuffers = pin.AddrOfPinnedObject() };
                SecHandle created = context ?? new SecHandle();
                long time;
                int status = isServer
                    ? AcceptSecurityContext(credentials, context, input, flags, 0, created, ref outDesc, out attributes, out time)
                    : InitializeSecurityContext(credentials, context, targetName, flags, 0, 0, input, 0, created, ref outDesc, out attributes, out time);
                expiry = (ulong)time;
                newContext = created;
                outBuffer = output[0];
                return status;
            }
            finally
            {
                pin.Free();
            }
        }

        /// <summary>A handshake step over the input buffers; the context, output and attributes come back as the step leaves them.</summary>
        private static int Handshake(SecHandle credentials, string targetName, uint flags, bool isServer, SecBuffer[] input, ref SecBuffer outBuffer, ref SecHandle context, ref uint attributes, ref ulong expiry)
        {
            SecBuffer result = outBuffer;
            SecHandle newContext = context;
            uint attrs = attributes;
            ulong exp = expiry;
            int status = WithBuffers(input, desc => Handshake(credentials, newContext, targetName, flags, isServer, desc, ref result, ref newContext, ref attrs, ref exp));
            outBuffer = result;
            context = newContext;
            attributes = attrs;
            expiry = exp;
            return status;
        }

        /// <summary>
        /// A client handshake step with no peer input: the first flight (with the ALPN list as an
        /// application-protocols input buffer when given) or, after a control token, the alert.
        /// </summary>
        public static int InitalizeSecurityContext(SecHandle credentials, string targetName, uint flags, ref uint attributes, ref ulong expiry, ref SecHandle context, byte[] input, int inputType, ref SecBuffer outBuffer)
        {
            if (input == null)
            {
                return Handshake(credentials, context, targetName, flags, false, IntPtr.Zero, ref outBuffer, ref context, ref attributes, ref expiry);
            }
            IntPtr data = Copy(input, 0, input.Length);
            try
            {
                SecBuffer[] buffers = { new SecBuffer { cbBuffer = input.Length, BufferType = (uint)inputType, pvBuffer = data } };
                return Handshake(credentials, targetName, flags, false, buffers, ref outBuffer, ref context, ref attributes, ref expiry);
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }

        /// <summary>
        /// A handshake step over the peer's bytes buffer[decryptedLength, bufferLength). Bytes the
        /// step did not take come back in extra[1] (type Extra, a copy) for SaveExtra.
        /// </summary>
        public static int GetSecurityContext(byte[] buffer, SecBuffer[] extra, uint flags, SecHandle credentials, bool isServer, int bufferLength, int decryptedLength, ref SecBuffer outBuffer, ref SecHandle context, ref uint attributes, ref ulong expiry)
        {
            int count = bufferLength - decryptedLength;
            IntPtr data = Copy(buffer, decryptedLength, count);
            try
            {
                SecBuffer[] input = { new SecBuffer { cbBuffer = count, BufferType = Token, pvBuffer = data }, new SecBuffer { BufferType = Empty } };
                int status = Handshake(credentials, null, flags, isServer, input, ref outBuffer, ref context, ref attributes, ref expiry);
                int left = status == IncompleteMessage ? count : (input[1].BufferType == Extra ? input[1].cbBuffer : 0);
                extra[0] = new SecBuffer { BufferType = Empty };
                extra[1] = left > 0 ? new SecBuffer { cbBuffer = left, BufferType = Extra, pvBuffer = Copy(buffer, bufferLength - left, left) } : new SecBuffer { BufferType = Empty };
                return status;
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }

        /// <summary>Appends the left-over bytes of a handshake step at bufferLength.</summary>
        public static void SaveExtra(byte[] buffer, SecBuffer[] extra, ref int bufferLength)
        {
            for (int i = 0; i < extra.Length; i++)
            {
                if (extra[i].BufferType == Extra && extra[i].pvBuffer != IntPtr.Zero)
                {
                    Marshal.Copy(extra[i].pvBuffer, buffer, bufferLength, extra[i].cbBuffer);
                    bufferLength += extra[i].cbBuffer;
                    Marshal.FreeHGlobal(extra[i].pvBuffer);
                    extra[i] = new SecBuffer { BufferType = Empty };
                }
            }
        }

        /// <summary>
        /// Decrypts the records in buffer[decryptedLength, bufferLength). On success buffers holds
        /// header, data, trailer and extra as Schannel returns them, the data and extra ones as
        /// copies for LocateData.
        /// </summary>
        public static int DecryptData(SecBuffer[] buffers, SecHandle context, byte[] buffer, int decryptedLength, int bufferLength)
        {
            int count = bufferLength - decryptedLength;
            IntPtr data = Copy(buffer, decryptedLength, count);
            try
            {
                buffers[0] = new SecBuffer { cbBuffer = count, BufferType = Data, pvBuffer = data };
                for (int i = 1; i < buffers.Length; i++) buffers[i] = new SecBuffer { BufferType = Empty };
                int status = WithBuffers(buffers, desc =>
                {
                    SecBufferDesc d = (SecBufferDesc)Marshal.PtrToStructure(desc, typeof(SecBufferDesc));
                    return DecryptMessage(context, ref d, 0, IntPtr.Zero);
                });
                for (int i = 0; i < buffers.Length; i++)
                {
                    IntPtr copy = IntPtr.Zero;
                    if (status >= 0 && (buffers[i].BufferType == Data || buffers[i].BufferType == Extra) && buffers[i].cbBuffer > 0)
                    {
                        IntPtr source = buffers[i].BufferType == Extra ? data + (count - buffers[i].cbBuffer) : buffers[i].pvBuffer;
                        byte[] bytes = new byte[buffers[i].cbBuffer];
                        Marshal.Copy(source, bytes, 0, bytes.Length);
                        copy = Copy(bytes, 0, bytes.Length);
                    }
                    buffers[i].pvBuffer = copy;
                }
                return status;
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }

        /// <summary>
        /// Puts the decrypted bytes at decryptedLength and the undecrypted rest after them, and
        /// sets both lengths.
        /// </summary>
        public static void LocateData(byte[] buffer, SecBuffer[] buffers, ref int decryptedLength, ref int bufferLength)
        {
            byte[] rest = new byte[0];
            for (int i = 0; i < buffers.Length; i++)
            {
                if (buffers[i].pvBuffer == IntPtr.Zero) continue;
                if (buffers[i].BufferType == Data)
                {
                    Marshal.Copy(buffers[i].pvBuffer, buffer, decryptedLength, buffers[i].cbBuffer);
                    decryptedLength += buffers[i].cbBuffer;
                }
                else if (buffers[i].BufferType == Extra)
                {
                    rest = new byte[buffers[i].cbBuffer];
                    Marshal.Copy(buffers[i].pvBuffer, rest, 0, rest.Length);
                }
                Marshal.FreeHGlobal(buffers[i].pvBuffer);
                buffers[i].pvBuffer = IntPtr.Zero;
            }
            Array.Copy(rest, 0, buffer, decryptedLength, rest.Length);
            bufferLength = decryptedLength + rest.Length;
        }

        /// <summary>
        /// Encrypts count bytes at headerSize in place; header and trailer go around them. Returns
        /// the record's length.
        /// </summary>
        public static int Encrypt(byte[] buffer, int headerSize, int trailerSize, int count, SecHandle context)
        {
            int total = headerSize + count + trailerSize;
            IntPtr data = Copy(buffer, 0, total);
            try
            {
                SecBuffer[] buffers =
                {
                    new SecBuffer { cbBuffer = headerSize, BufferType = StreamHeader, pvBuffer = data },
                    new SecBuffer { cbBuffer = count, BufferType = Data, pvBuffer = data + headerSize },
                    new SecBuffer { cbBuffer = trailerSize, BufferType = StreamTrailer, pvBuffer = data + headerSize + count },
                    new SecBuffer { BufferType = Empty }
                };
                int status = WithBuffers(buffers, desc =>
                {
                    SecBufferDesc d = (SecBufferDesc)Marshal.PtrToStructure(desc, typeof(SecBufferDesc));
                    return EncryptMessage(context, 0, ref d, 0);
                });
                if (status != 0) throw new NSSystemException(status);
                int length = buffers[0].cbBuffer + buffers[1].cbBuffer + buffers[2].cbBuffer;
                Marshal.Copy(data, buffer, 0, length);
                return length;
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }

        private static int ApplyControl(SecHandle context, byte[] token)
        {
            IntPtr data = Copy(token, 0, token.Length);
            try
            {
                SecBuffer[] buffers = { new SecBuffer { cbBuffer = token.Length, BufferType = Token, pvBuffer = data } };
                return WithBuffers(buffers, desc =>
                {
                    SecBufferDesc d = (SecBufferDesc)Marshal.PtrToStructure(desc, typeof(SecBufferDesc));
                    return ApplyToken(context, ref d);
                });
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }

        /// <summary>Applies the shutdown token, so the next handshake step makes the close_notify.</summary>
        public static int ApplyControlToken(ref SecBuffer token, ref SecHandle context)
        {
            token = new SecBuffer { BufferType = Token };
            return ApplyControl(context, BitConverter.GetBytes(1));
        }

        /// <summary>Makes an alert record (warning or fatal) with the given description.</summary>
        public static int BuildAlertMessage(ref SecBuffer alert, SecHandle credentials, SecHandle context, uint flags, bool isServer, bool fatal, uint description)
        {
            byte[] token = new byte[12];
            Array.Copy(BitConverter.GetBytes(2), 0, token, 0, 4);
            Array.Copy(BitConverter.GetBytes(fatal ? 2 : 1), 0, token, 4, 4);
            Array.Copy(BitConverter.GetBytes(description), 0, token, 8, 4);
            int status = ApplyControl(context, token);
            if (status < 0) return status;
            uint attributes = 0;
            ulong expiry = 0;
            SecHandle newContext = context;
            return Handshake(credentials, context, null, flags, isServer, IntPtr.Zero, ref alert, ref newContext, ref attributes, ref expiry);
        }

        public static int QueryContextAttributes(SecHandle context, ref IntPtr certContext)
        {
            return QueryAttributes(context, 0x53, out certContext);
        }

        public static int QueryContextAttributes(SecHandle context, ref SecPkgContext_StreamSizes sizes)
        {
            return QueryAttributes(context, 4, ref sizes);
        }

        public static int QueryContextAttributes(SecHandle context, ref SecPkgContext_ConnectionInfo info)
        {
            return QueryAttributes(context, 0x5a, ref info);
        }

        public static int QueryContextAttributes(SecHandle context, ref SecPkgContext_SessionInfo info)
        {
            return QueryAttributes(context, 0x5d, ref info);
        }

        /// <summary>Checks the chain with the SSL policy for the server name; false when it fails.</summary>
        public static bool VerifyCertificateChainPolicy(string serverName, IntPtr chainContext, uint authType, int flags, ref CERT_CHAIN_POLICY_STATUS status)
        {
            SslExtraPolicyPara extra = new SslExtraPolicyPara { cbSize = Marshal.SizeOf(typeof(SslExtraPolicyPara)), dwAuthType = authType, pwszServerName = serverName };
            IntPtr extraPtr = Marshal.AllocHGlobal(extra.cbSize);
            try
            {
                Marshal.StructureToPtr(extra, extraPtr, false);
                PolicyPara para = new PolicyPara { cbSize = Marshal.SizeOf(typeof(PolicyPara)), dwFlags = flags, pvExtraPolicyPara = extraPtr };
                status.cbSize = Marshal.SizeOf(typeof(CERT_CHAIN_POLICY_STATUS));
                bool ok = CertVerifyCertificateChainPolicy(new IntPtr(4), chainContext, ref para, ref status);
                return ok && status.dwError == 0;
            }
            finally
            {
                Marshal.DestroyStructure(extraPtr, typeof(SslExtraPolicyPara));
                Marshal.FreeHGlobal(extraPtr);
            }
        }
    }

    /// <summary>XTS tweak arithmetic shared by the CNG AES classes.</summary>
    internal static class SystemCrypto
    {
        /// <summary>Multiplies a 16-byte little-endian tweak by x in GF(2^128).</summary>
        public static void Mul2(byte[] tweak)
        {
            int carry = 0;
            for (int i = 0; i < 16; i++)
            {
                int next = tweak[i] >> 7;
                tweak[i] = (byte)((tweak[i] << 1) | carry);
                carry = next;
            }
            if (carry != 0) tweak[0] ^= 0x87;
        }
    }

    /// <summary>The DNS servers the system is set to use.</summary>
    internal static class SystemIPHlpAPI
    {
        /// <summary>The first DNS server of an interface that is up, or "" when none is set.</summary>
        public static string GetDnsServer()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus != OperationalStatus.Up) continue;
                foreach (IPAddress address in ni.GetIPProperties().DnsAddresses)
                {
                    return address.ToString();
                }
            }
            return "";
        }
    }

    /// <summary>DNS queries through the Windows resolver (dnsapi.dll).</summary>
    internal static class CDNSAPIDLL
    {
        public delegate void DNSEntryCallback(string name, int recordType, int ttl, int recordClass, string section, string typeName, string data, ArrayList fields);

        [DllImport("dnsapi.dll", EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode)]
        private static extern int DnsQuery(string name, short type, int options, IntPtr extra, out IntPtr results, IntPtr reserved);

        [DllImport("dnsapi.dll")]
        private static extern void DnsRecordListFree(IntPtr records, int freeType);

        /// <summary>
        /// Queries the name for the record type and reports each answer: A, AAAA, the name records
        /// (NS, CNAME, PTR), MX and TXT with their fields; other types with no fields.
        /// </summary>
        public static void GetDNSRecords(string name, int recordType, DNSEntryCallback callback)
        {
            IntPtr results;
            int status = DnsQuery(name, (short)recordType, 0, IntPtr.Zero, out results, IntPtr.Zero);
            if (status != 0) throw new NSSystemException(status);
            try
            {
                int dataOffset = 2 * IntPtr.Size + 16;
                for (IntPtr record = results; record != IntPtr.Zero; record = Marshal.ReadIntPtr(record))
                {
                    string owner = Marshal.PtrToStringUni(Marshal.ReadIntPtr(record, IntPtr.Size));
                    int type = (ushort)Marshal.ReadInt16(record, 2 * IntPtr.Size);
                    int flags = Marshal.ReadInt32(record, 2 * IntPtr.Size + 4);
                    int ttl = Marshal.ReadInt32(record, 2 * IntPtr.Size + 8);
                    IntPtr data = record + dataOffset;
                    ArrayList fields = new ArrayList();
                    string text = "";
                    string typeName = type.ToString();
                    switch (type)
                    {
                        case 1:
                            typeName = "A";
                            text = new IPAddress(BitConverter.GetBytes(Marshal.ReadInt32(data))).ToString();
                            fields.Add(text);
                            break;
                        case 28:
                            typeName = "AAAA";
                            byte[] v6 = new byte[16];
                            Marshal.Copy(data, v6, 0, 16);
                            text = new IPAddress(v6).ToString();
                            fields.Add(text);
                            break;
                        case 2:
                        case 5:
                        case 12:
                            typeName = type == 2 ? "NS" : type == 5 ? "CNAME" : "PTR";
                            text = Marshal.PtrToStringUni(Marshal.ReadIntPtr(data));
                            fields.Add(text);
                            break;
                        case 15:
                            typeName = "MX";
                            string exchange = Marshal.PtrToStringUni(Marshal.ReadIntPtr(data));
                            int preference = (ushort)Marshal.ReadInt16(data, IntPtr.Size);
                            fields.Add(preference.ToString());
                            fields.Add(exchange);
                            text = preference + " " + exchange;
                            break;
                        case 16:
                            typeName = "TXT";
                            int count = Marshal.ReadInt32(data);
                            StringBuilder sb = new StringBuilder();
                            for (int i = 0; i < count; i++)
                            {
                                string part = Marshal.PtrToStringUni(Marshal.ReadIntPtr(data, IntPtr.Size + i * IntPtr.Size));
                                fields.Add(part);
                                sb.Append(part);
                            }
                            text = sb.ToString();
                            break;
                    }
                    string section = (flags & 3) == 1 ? "answer" : (flags & 3) == 2 ? "authority" : "additional";
                    callback(owner, type, ttl, 1, section, typeName, text, fields);
                }
            }
            finally
            {
                DnsRecordListFree(results, 1);
            }
        }
    }

    /// <summary>
    /// macOS system proxy and client trust through CoreFoundation, CFNetwork and Security; only
    /// used where IsCFAvailable says they are there.
    /// </summary>
    internal static class CFLib
    {
        private const string CoreFoundation = "/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation";
        private const string CFNetwork = "/System/Library/Frameworks/CFNetwork.framework/CFNetwork";
        private const string Security = "/System/Library/Frameworks/Security.framework/Security";

        [DllImport(CoreFoundation)]
        private static extern IntPtr CFStringCreateWithCString(IntPtr allocator, string value, int encoding);

        [DllImport(CoreFoundation)]
        private static extern bool CFStringGetCString(IntPtr value, StringBuilder buffer, int size, int encoding);

        [DllImport(CoreFoundation)]
        private static extern IntPtr CFDictionaryGetValue(IntPtr dictionary, IntPtr key);

        [DllImport(CoreFoundation)]
        private static extern bool CFNumberGetValue(IntPtr number, int type, out int value);

        [DllImport(CoreFoundation)]
        private static extern IntPtr CFDataCreate(IntPtr allocator, byte[] bytes, int length);

        [DllImport(CoreFoundation)]
        private static extern IntPtr CFArrayCreate(IntPtr allocator, IntPtr[] values, int count, IntPtr callbacks);

        [DllImport(CoreFoundation)]
        private static extern void CFRelease(IntPtr value);

        [DllImport(CFNetwork)]
        private static extern IntPtr CFNetworkCopySystemProxySettings();

        [DllImport(Security)]
        private static extern IntPtr SecCertificateCreateWithData(IntPtr allocator, IntPtr data);

        [DllImport(Security)]
        private static extern IntPtr SecPolicyCreateSSL(bool server, IntPtr hostname);

        [DllImport(Security)]
        private static extern int SecTrustCreateWithCertificates(IntPtr certificates, IntPtr policies, out IntPtr trust);

        [DllImport(Security)]
        private static extern int SecTrustEvaluate(IntPtr trust, out int result);

        public static bool IsCFAvailable()
        {
            return System.IO.File.Exists(CoreFoundation);
        }

        private static IntPtr Lookup(IntPtr dictionary, string key)
        {
            IntPtr cfKey = CFStringCreateWithCString(IntPtr.Zero, key, 0x08000100);
            try
            {
                return CFDictionaryGetValue(dictionary, cfKey);
            }
            finally
            {
                CFRelease(cfKey);
            }
        }

        /// <summary>The system's HTTP (or HTTPS for https: URLs) proxy, when one is enabled.</summary>
        public static void GetMacProxy(string url, ref string host, ref int port)
        {
            IntPtr settings = CFNetworkCopySystemProxySettings();
            if (settings == IntPtr.Zero) return;
            try
            {
                string prefix = url != null && url.StartsWith("https:", StringComparison.OrdinalIgnoreCase) ? "HTTPS" : "HTTP";
                int enabled;
                IntPtr flag = Lookup(settings, prefix + "Enable");
                if (flag == IntPtr.Zero || !CFNumberGetValue(flag, 9, out enabled) || enabled == 0) return;
                IntPtr proxy = Lookup(settings, prefix + "Proxy");
                StringBuilder text = new StringBuilder(1024);
                if (proxy != IntPtr.Zero && CFStringGetCString(proxy, text, text.Capacity, 0x08000100)) host = text.ToString();
                int value;
                IntPtr number = Lookup(settings, prefix + "Port");
                if (number != IntPtr.Zero && CFNumberGetValue(number, 9, out value)) port = value;
            }
            finally
            {
                CFRelease(settings);
            }
        }

        /// <summary>Evaluates a certificate chain (leaf first) with the system's SSL client policy; the SecTrustResultType.</summary>
        public static int ClientTrustEvaluate(byte[][] chain)
        {
            IntPtr[] certs = new IntPtr[chain.Length];
            IntPtr array = IntPtr.Zero, policy = IntPtr.Zero, trust = IntPtr.Zero;
            try
            {
                for (int i = 0; i < chain.Length; i++)
                {
                    IntPtr data = CFDataCreate(IntPtr.Zero, chain[i], chain[i].Length);
                    certs[i] = SecCertificateCreateWithData(IntPtr.Zero, data);
                    CFRelease(data);
                }
                array = CFArrayCreate(IntPtr.Zero, certs, certs.Length, IntPtr.Zero);
                policy = SecPolicyCreateSSL(false, IntPtr.Zero);
                int status = SecTrustCreateWithCertificates(array, policy, out trust);
                if (status != 0) throw new NSSystemException("Cannot create trust: " + status);
                int result;
                status = SecTrustEvaluate(trust, out result);
                if (status != 0) throw new NSSystemException("Cannot evaluate trust: " + status);
                return result;
            }
            finally
            {
                foreach (IntPtr c in certs) if (c != IntPtr.Zero) CFRelease(c);
                if (array != IntPtr.Zero) CFRelease(array);
                if (policy != IntPtr.Zero) CFRelease(policy);
                if (trust != IntPtr.Zero) CFRelease(trust);
            }
        }
    }
}
