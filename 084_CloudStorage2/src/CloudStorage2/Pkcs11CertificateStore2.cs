/*
 * Reads and writes a PKCS#11 store kept as text: the first line is the Cryptoki library path, and
 * the rest is a PEM block labeled SECURITY KEY that holds an ASN.1 sequence of at least 14 fields.
 * LoadCertificate copies those fields into the Attributes table under PKCS11_* keys. It then
 * builds KeyData from either a certificate PEM or a key PEM and gives KeyData the same table.
 * SerializeStore reads the same keys and writes them back in the same order and layout, so the
 * field order in both methods has to stay matched. SerializeStore needs Attributes to hold every
 * key, as LoadCertificate leaves it.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace CloudStorage2
{
	/// <summary>
	/// Object that holds a PKCS#11 certificate store
	/// </summary>
	internal sealed class Pkcs11CertificateStore2
	{
    /// <summary>
    /// Loads a PKCS#11 certificate store from its serialized form.
    /// </summary>
    /// <param name="psApplicationArgs">Cryptoki library path followed by the encoded store data</param>
    public void LoadCertificate(string psApplicationArgs, string psCertSubject)
    {
      // Every failure inside, including the CryptoException 202 thrown below for bad input, is
      // rethrown as one CryptoException 202 whose message starts with "Failed to parse PKCS11
      // certificate: ".
      try
      {
        // Turns CRLF and lone CR into LF, so "lib\r\ndata" and "lib\rdata" split the same way as
        // "lib\ndata".
        psApplicationArgs = psApplicationArgs.Replace("\r\n", "\n").Replace("\r", "\n");

        // The first LF separates the library path from the store data; text with no LF has no path
        // and is rejected.
        int libIndex = psApplicationArgs.IndexOf("\n", StringComparison.Ordinal);
        if (libIndex < 0)
          throw new CryptoException(202, "Invalid PKCS#11 certificate store: PKCS#11 Cryptoki library missed.");

        String lib = ByteArrayHelper.SubstringBetween(psApplicationArgs, 0, libIndex);
        String certData = ByteArrayHelper.SubstringBetween(psApplicationArgs, libIndex + 1, psApplicationArgs.Length);

        byte[] bCertData = (byte[])KeyCertificateCodec.ExtractPemBlock(certData, "SECURITY KEY");
        Asn1Builder keyDataReader = new Asn1Builder(bCertData);
        keyDataReader.ParseEverything();
        // Children 0 to 13 are required; a 15th child (index 14), the certificate subject, is
        // optional.
        if (keyDataReader.NumberOfChildren() < 14)
          throw new CryptoException(202, "Invalid PKCS#11 certificate store");

        ThreadWaiter.Store(Attributes, "PKCS11_DLL_PATH", lib);

        ThreadWaiter.Store(Attributes, "PKCS11_SLOT_ID", (object)keyDataReader.Child(0).IntegerValue());
        ThreadWaiter.Store(Attributes, "PKCS11_SLOT_DESC", keyDataReader.Child(1).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_MANUFACTURER_ID", keyDataReader.Child(2).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_HARDWARE_VERSION", keyDataReader.Child(3).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_FIRMWARE_VERSION", keyDataReader.Child(4).ContentBytes());

        ThreadWaiter.Store(Attributes, "PKCS11_TOKEN_LABEL", keyDataReader.Child(5).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_TOKEN_MANUFACTURER_ID", keyDataReader.Child(6).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_TOKEN_MODEL", keyDataReader.Child(7).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_SERIAL_NUMBER", keyDataReader.Child(8).ContentBytes());

        // Child 9 is PEM text; whether it begins as a certificate decides, further down, how
        // KeyData is built.
        String publicKeyPem = ByteArrayHelper.Latin1Text(keyDataReader.Child(9).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_PUBLIC_KEY_PEM", publicKeyPem);
        ThreadWaiter.Store(Attributes, "PKCS11_KEY_ID", keyDataReader.Child(10).ContentBytes());
        ThreadWaiter.Store(Attributes, "PKCS11_CERT_NAME", ByteArrayHelper.Utf8Text(keyDataReader.Child(11).ContentBytes())); //convert to hex display format
        // Both handles are stored as decimal text, parsed to a number and kept as ulong;
        // SerializeStore writes them back with ToString.
        ThreadWaiter.Store(Attributes, "PKCS11_PRIVATE_KEY_HANDLE", (object)(ulong)ByteArrayHelper.ParseLong(ByteArrayHelper.Latin1Text(keyDataReader.Child(12).ContentBytes())));
        ThreadWaiter.Store(Attributes, "PKCS11_PUBLIC_KEY_HANDLE", (object)(ulong)ByteArrayHelper.ParseLong(ByteArrayHelper.Latin1Text(keyDataReader.Child(13).ContentBytes())));

        // PKCS11_CERT_SUBJECT is stored only when the 15th child exists.
        if (keyDataReader.NumberOfChildren() > 14)
          ThreadWaiter.Store(Attributes, "PKCS11_CERT_SUBJECT", keyDataReader.Child(14).ContentBytes());

        // For a certificate PEM, KeyData is the key of the wrapped certificate; for any other PEM,
        // a new KeyContainer is filled from the text and Certificate stays null.
        if (publicKeyPem.StartsWith("-----BEGIN CERTIFICATE-----", StringComparison.Ordinal))
        {
          this.Certificate = new CertificateWrapper(ByteArrayHelper.PemToDer(ByteArrayHelper.Latin1Bytes(publicKeyPem), "CERTIFICATE"));
          KeyData = this.Certificate.key;
        }
        else
        {
          this.KeyData = new KeyContainer();
          KeyCertificateCodec.LoadKeyFromPem(this.KeyData, publicKeyPem);
        }

        // KeyData now points at this store's Hashtable, replacing the table the container had, so
        // a later Store through either object is seen by both.
        this.KeyData.Attributes = Attributes;
      }
      catch (Exception ex)
      {
        throw new CryptoException(202, "Failed to parse PKCS11 certificate: " +
                                 CryptoException.ExceptionMessage(ex));
      }

      return;
    }

		/// <summary>
		/// Writes the fields as children 0 to 14 in the order LoadCertificate reads them, so the
		/// output can be loaded again.
		/// </summary>
		public String SerializeStore(string options)
		{
			var lib = (string)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_DLL_PATH");
			var writer = new Asn1Builder();
			writer.StartSequence();
			writer.AddInteger((int)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_SLOT_ID"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_SLOT_DESC"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_MANUFACTURER_ID"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_HARDWARE_VERSION"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_FIRMWARE_VERSION"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_TOKEN_LABEL"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_TOKEN_MANUFACTURER_ID"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_TOKEN_MODEL"));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_SERIAL_NUMBER"));
			// The PEM and certificate name strings go back as UTF-8 octet strings.
			writer.AddOctetString(ByteArrayHelper.ToUtf8Bytes((string)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_PUBLIC_KEY_PEM")));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_KEY_ID"));
			writer.AddOctetString(ByteArrayHelper.ToUtf8Bytes((string)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_CERT_NAME")));
			writer.AddOctetString(ByteArrayHelper.ToUtf8Bytes(((ulong)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_PRIVATE_KEY_HANDLE")).ToString()));
			writer.AddOctetString(ByteArrayHelper.ToUtf8Bytes(((ulong)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_PUBLIC_KEY_HANDLE")).ToString()));
			writer.AddOctetString((byte[])ThreadWaiter.Lookup((IDictionary)Attributes, (object)"PKCS11_CERT_SUBJECT"));
			writer.FinishSequence();
			// The output has the input's layout: the library path, an LF, then the Base64 of the
			// sequence inside SECURITY KEY armor.
			return lib + "\n-----BEGIN SECURITY KEY-----\n" +
			       ByteArrayHelper.ToBase64(writer.EncodedBytes()) + "\n-----END SECURITY KEY-----";
		}

    public CertificateWrapper Certificate = null;
    public KeyContainer KeyData = null;

    /// <summary>
    /// Holds every PKCS11_* value and is shared with KeyData after loading.
    /// </summary>
    public Hashtable Attributes = new Hashtable();
	}
}
