/*
 * Reads and writes a text form of a PKCS#11 token reference. The first line is the Cryptoki
 * library path, and the rest is a PEM block labeled SECURITY KEY that holds a DER sequence of
 * token fields. LoadPkcs11Text stores each field in Attributes under a fixed key, then builds
 * Certificate from the stored PEM text and shares Attributes with it as metadata. ToPkcs11Text
 * writes the same keys back in the same order.
 */
namespace CloudStorage2
{
    internal sealed class Pkcs11CertificateStore
    {
        public void LoadPkcs11Text(string text, string password)
        {
            try
            {
                // Line endings are normalized first, so CRLF and CR files split at their first
                // line just like LF files.
                text = text.Replace("\r\n", "\n").Replace("\r", "\n");
                // The library path is everything before the first newline, so the path cannot
                // contain a newline, and text with no newline is rejected.
                int lineEnd = text.IndexOf("\n", System.StringComparison.Ordinal);
                if (lineEnd < 0) throw new CodecException(202, "Invalid PKCS#11 certificate store: PKCS#11 Cryptoki library missed.");
                string libraryPath = StringUtil.Substring(text, 0, lineEnd);
                string pemText = StringUtil.Substring(text, lineEnd + 1, text.Length);
                byte[] keyBytes = CertificateIssuer.GetPemBlockBytes(pemText, "SECURITY KEY");
                AsnCodec fields = new AsnCodec(keyBytes);
                fields.ParseRecursive();
                // Fields 0 to 13 are required; a 15th field, the certificate subject, is optional.
                if (fields.GetChildCount() < 14) throw new CodecException(202, "Invalid PKCS#11 certificate store");
                NetHelpers.SyncSet(this.Attributes, "PKCS11_DLL_PATH", libraryPath);
                // The slot id is stored as an integer, and the following fields are stored as raw
                // bytes.
                NetHelpers.SyncSet(this.Attributes, "PKCS11_SLOT_ID", fields.GetChild(0).ReadInteger());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_SLOT_DESC", fields.GetChild(1).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_MANUFACTURER_ID", fields.GetChild(2).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_HARDWARE_VERSION", fields.GetChild(3).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_FIRMWARE_VERSION", fields.GetChild(4).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_TOKEN_LABEL", fields.GetChild(5).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_TOKEN_MANUFACTURER_ID", fields.GetChild(6).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_TOKEN_MODEL", fields.GetChild(7).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_SERIAL_NUMBER", fields.GetChild(8).ReadContent());
                // Field 9 is ASCII PEM text holding either a certificate or a key, which decides
                // the branch below.
                string publicKeyPem = StringUtil.AsciiToString(fields.GetChild(9).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_PUBLIC_KEY_PEM", publicKeyPem);
                NetHelpers.SyncSet(this.Attributes, "PKCS11_KEY_ID", fields.GetChild(10).ReadContent());
                NetHelpers.SyncSet(this.Attributes, "PKCS11_CERT_NAME", StringUtil.Utf8ToString(fields.GetChild(11).ReadContent()));
                // The handles are stored as decimal ASCII text and parsed to ulong, so "42"
                // becomes 42.
                NetHelpers.SyncSet(this.Attributes, "PKCS11_PRIVATE_KEY_HANDLE", (ulong)StringUtil.ParseUnsignedLong(StringUtil.AsciiToString(fields.GetChild(12).ReadContent())));
                NetHelpers.SyncSet(this.Attributes, "PKCS11_PUBLIC_KEY_HANDLE", (ulong)StringUtil.ParseUnsignedLong(StringUtil.AsciiToString(fields.GetChild(13).ReadContent())));
                if (fields.GetChildCount() > 14) NetHelpers.SyncSet(this.Attributes, "PKCS11_CERT_SUBJECT", fields.GetChild(14).ReadContent());
                // A certificate PEM goes through CertificateEntry2 and reuses its KeyStore; any
                // other PEM is loaded directly into a new KeyStore.
                if (publicKeyPem.StartsWith("-----BEGIN CERTIFICATE-----", System.StringComparison.Ordinal))
                {
                    Entry = new CertificateEntry2(StringUtil.DecodePem(StringUtil.AsciiToBytes(publicKeyPem), "CERTIFICATE"));
                    Certificate = Entry.Certificate;
                }
                else
                {
                    Certificate = new KeyStore();
                    CertificateIssuer.LoadPem(Certificate, publicKeyPem);
                }
                // This is the same Hashtable instance, so later changes to Attributes also show up
                // in metadata.
                Certificate.metadata = this.Attributes;
            }
            catch (System.Exception ex)
            {
                throw new CodecException(202, "Failed to parse PKCS11 certificate: " + CodecException.FormatMessage(ex));
            }
        }

        /// <summary>
        /// The casts expect the types that LoadPkcs11Text stores: an int slot id, byte arrays for
        /// raw fields, strings for the PEM text and the certificate name, and ulong handles.
        /// </summary>
        public string ToPkcs11Text(string password)
        {
            string libraryPath = (string)NetHelpers.SyncGet(this.Attributes, "PKCS11_DLL_PATH");
            AsnCodec writer = new AsnCodec();
            writer.BeginSequence();
            writer.WriteInteger((int)NetHelpers.SyncGet(this.Attributes, "PKCS11_SLOT_ID"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_SLOT_DESC"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_MANUFACTURER_ID"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_HARDWARE_VERSION"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_FIRMWARE_VERSION"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_TOKEN_LABEL"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_TOKEN_MANUFACTURER_ID"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_TOKEN_MODEL"));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_SERIAL_NUMBER"));
            writer.WriteOctetString(StringUtil.StringToBytes((string)NetHelpers.SyncGet(this.Attributes, "PKCS11_PUBLIC_KEY_PEM")));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_KEY_ID"));
            writer.WriteOctetString(StringUtil.StringToBytes((string)NetHelpers.SyncGet(this.Attributes, "PKCS11_CERT_NAME")));
            // The handles are written back as decimal text, matching the parsing done on load.
            writer.WriteOctetString(StringUtil.StringToBytes(((ulong)NetHelpers.SyncGet(this.Attributes, "PKCS11_PRIVATE_KEY_HANDLE")).ToString()));
            writer.WriteOctetString(StringUtil.StringToBytes(((ulong)NetHelpers.SyncGet(this.Attributes, "PKCS11_PUBLIC_KEY_HANDLE")).ToString()));
            writer.WriteOctetString((byte[])NetHelpers.SyncGet(this.Attributes, "PKCS11_CERT_SUBJECT"));
            writer.EndSequence();
            // The path forms the first line, followed by a PEM block whose base64 body is written
            // on a single line.
            return libraryPath + "\n-----BEGIN SECURITY KEY-----\n" + StringUtil.ToBase64(writer.GetEncodedBytes()) + "\n-----END SECURITY KEY-----";
        }

        public CertificateEntry2 Entry = null;
        public KeyStore Certificate = null;
        /// <summary>
        /// Holds token fields under fixed PKCS11_ key names and, after a load, is shared with
        /// Certificate.metadata.
        /// </summary>
        public System.Collections.Hashtable Attributes = new System.Collections.Hashtable();
    }
}
