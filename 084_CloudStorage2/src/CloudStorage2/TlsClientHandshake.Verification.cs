/*
 * Verifies the peer's certificate chain and picks the protocol version during the handshake, and
 * also checks the key exchange signature. Certificate checks run in order and share one status
 * code: TlsConstants.NullVersionValue means success, and each later check runs only while that
 * value holds, so the first failing code is the one that remains. Every failure path awaits
 * ReadPskBindersAsync before it throws a CodecException.
 */
using System;
using System.Net.Sockets;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace CloudStorage2 {
    internal sealed partial class TlsClientHandshake : IAsyncStreamControl {
        /// <summary>
        /// Returns true only when the validator for the current mode accepts the certificate; in
        /// every other case it throws.
        /// </summary>
        private async Task<bool> VerifyCertificateAsync(Certificate2 certificate, ObjectList2 candidates) {
            // array and array2 are one-slot outputs filled by LoadKeyWithOptionsAsync: a non-empty
            // array[0] is raised as error 280, and array2[0] holds the detail text used in status
            // messages.
            string[] array = new string[1];
            string[] array2 = new string[1];
            string text = "";
            for (int i = 0; i < candidates.Count; i++) {
                // Each candidate's raw bytes become a PEM "CERTIFICATE" block, and the blocks are
                // joined with CRLF; with no candidates the text stays empty.
                text = text + StringUtil.DecodeUtf8Bytes(StringUtil.ToPem((byte[])candidates[i], "CERTIFICATE")) + "\r\n";
            }

            // A nonzero value here also enables the "OCSP/CRL check OK." status after a successful
            // check.
            int num = this.extensionSettings.RevocationChecks();
            uint num2 = await CertificateIssuer.LoadKeyWithOptionsAsync(certificate, text, this.keyPassword, this.extensionSettings.ExcludedCaCerts, this.sniHostName, this.protocolVersion, array, array2, num, this.isAllowed, "");
            // The signature algorithm check runs only in client mode when the pending state is TLS
            // 1.2, and only if loading succeeded.
            if (num2 == TlsConstants.NullVersionValue && this.isClientMode && this.pendingState.IsTls12()) {
                num2 = CertificateIssuer.ValidateSignatureAlgorithm(this.signatureAlgorithms, certificate, array2);
            }
            // The server name check is skipped when bit 31 of protocolVersion is set.
            if (num2 == TlsConstants.NullVersionValue && this.isClientMode && (this.protocolVersion & 2147483648L) == 0L) {
                num2 = CertificateIssuer.ValidateServerName(this.serverName2, certificate, array2);
            }
            if (num != 0 && num2 == TlsConstants.NullVersionValue) this.RaiseSslStatus("OCSP/CRL check OK.");
            if (!StringUtil.IsEmpty(array[0])) {
                this.RaiseError(280, array[0]);
            }
            // Code 280 aborts at once, before the mode-specific validator gets a chance to run.
            if (num2 == 280U) {
                this.RaiseSslStatus(array2[0]);
                throw new CodecException(280, array2[0]);
            }
            string arg;
            if (this.isClientMode) {
                arg = "Server";
            }
            else {
                arg = "Client";
            }
            // Any other nonzero code is reported here, but it does not throw; the validator below
            // still decides.
            if (num2 != TlsConstants.NullVersionValue) {
                string arg2 = "Error verifying " + arg + " certificate: " + StringUtil.X((long)((ulong)num2), 4, true) + " " + array2[0];
                this.RaiseSslStatus(arg2);
                this.RaiseError(280, arg2);
            }
            bool result = false;
            if (this.isClientMode) {
                // Both validators get the same PEM text as UTF-8 bytes, plus the code and its
                // detail, so they can accept a certificate despite a nonzero code.
                result = this.ValidateServerCertificate(StringUtil.Utf8Bytes(text), certificate, num2, array2[0]);
            }
            else {
                result = this.ValidateCertificateChain(StringUtil.Utf8Bytes(text), certificate, num2, array2[0]);
            }
            if (!result) {
                await this.ReadPskBindersAsync(2, 46);
                this.RaiseSslStatus(arg + " certificate verification failed. Aborting connection...");
                throw new CodecException(280, arg + " certificate verification failed. Connection aborted.");
            }
            return result;
        }

        /// <summary>
        /// Walks the client's list in order and returns the first version whose enable flag is set.
        /// For example, the list [772, 771] with HasCompressFlags false and HasSignFlags true
        /// returns 771; rejected versions are named in the error.
        /// </summary>
        private async Task<short> NegotiateClientVersionAsync(ClientHello clientHello) {
            short result;
            // A legacy version below 768 is rejected before the list is examined.
            if (clientHello.Version < 768) {
                throw new CodecException(278, "SSL 2.0 not supported");
            }
            int[] array = clientHello.GetSupportedVersions();
            string text = "";
            for (int i = 0; i < array.Length; i++) {
                int num = array[i];
                if ((num == 772 && this.HasCompressFlags()) || (num == 771 && this.HasSignFlags()) || (num == 770 && this.HasKeyFlags()) || (num == 769 && this.HasCipherFlags()) || (num == 768 && this.HasHandshakeFlags())) {
                    result = (short)num;
                    return result;
                }
                if (text.Length > 0) text += ",";
                text += this.GetVersionName((short)num);
            }
            await this.ReadPskBindersAsync(2, 40);
            throw new CodecException(276, "Negotiate SSL version failed: client wants " + text);
        }

        /// <summary>
        /// Returns the highest enabled version that does not exceed the requested one; for example,
        /// 772 with only HasKeyFlags set yields 770. HasCompressFlags maps to 771 here, not 772.
        /// </summary>
        private async Task<short> NegotiateVersionAsync(short version) {
            short result;
            if (version < 768) {
                throw new CodecException(278, "SSL 2.0 not supported");
            }
            if ((this.HasSignFlags() || this.HasCompressFlags()) && version >= 771) {
                result = 771;
                return result;
            }
            if (this.HasKeyFlags() && version >= 770) {
                result = 770;
                return result;
            }
            if (this.HasCipherFlags() && version >= 769) {
                result = 769;
                return result;
            }
            if (this.HasHandshakeFlags() && version >= 768) {
                result = 768;
                return result;
            }
            await this.ReadPskBindersAsync(2, 40);
            throw new CodecException(276, "Client wants " + this.GetVersionName(version) + " protocol, but the lowest enabled protocol is " + this.GetVersionName(this.GetMinimumVersion()));
        }

        private async Task VerifyKeyExchangeSignatureAsync(byte[] signature, PacketBuffer keyExchange, string hashName, bool verifyFlag) {
            // The hash covers pendingState.ipb, then pendingState.MasterKey, then the signed parameters;
            // changing this order breaks verification.
            var array = TlsConstants.ConcatThreeBytes(this.pendingState.ipb, this.pendingState.MasterKey, signature);
            HashAlgorithm hashAlgorithm = this.CreateHashAlgorithm(hashName);
            array = hashAlgorithm.ComputeHash(array);
            // The expected value is read as a 16-bit length followed by that many bytes, which
            // advances keyExchange.
            byte[] expectedHash = keyExchange.ReadBytes(keyExchange.ReadInt16());
            bool flag = this.pendingState.VerifySignature(array, expectedHash, hashName, verifyFlag);
            if (!flag) {
                await this.ReadPskBindersAsync(1, 40);
                throw new CodecException(276, "Failed to verify key exchange signature");
            }
        }
    }
}
