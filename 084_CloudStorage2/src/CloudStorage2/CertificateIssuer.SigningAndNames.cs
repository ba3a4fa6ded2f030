/*
 * Builds, signs and checks X.509-style certificates and certificate requests with the project's
 * ASN.1 classes, and compares names for TLS certificate checks. SignCertificateRequest decodes a
 * PEM or DER request, loads its public key, subject and extensions, and passes them to
 * IssueCertificate. IssueCertificate fills the to-be-signed part, signs its encoded bytes with the
 * issuer key (or the subject key when self-signed), and stores the signature behind a zero byte,
 * which VerifyIssuerSignature strips before CheckSignature runs. The OID helpers map signature
 * OIDs to hash names and back, so that signing and verifying agree. Private helpers build PBES2
 * and PKCS#12 pieces, and a tokenizer, a splitter and a normalizer turn distinguished names into
 * sorted text that the name and host checks can compare.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;


namespace CloudStorage2
{
  internal sealed partial class CertificateIssuer
  {



    /// <summary>
    /// Every field of SignedData is set before signing, because the signature covers SignedData's
    /// encoded bytes, so a field changed after the signing call would not be covered. With
    /// issuerkey null the certificate is self-signed: the subject key picks the algorithm and
    /// signs, and the subject also becomes the issuer name.
    /// </summary>
    public static SignedContentInfo IssueCertificate(KeyStore cert, string subject, int serialNumber, int startOffsetDays, int validityDays, Certificate2 issuerkey, ObjectList2 extensions, string caname)
    {
	  
	  string sOID = "";

      // The key type code comes from the issuer when there is one, otherwise from the subject key;
      // the branches below treat 2 as DSA, 3 as ECDSA and 4 as EdDSA.
      int ncert_key_type;
	  if (issuerkey != null)
	    ncert_key_type = issuerkey.GetKeyAlgorithmCode();
	  else
	    ncert_key_type = cert.keyType;
    
	  if(ncert_key_type == 1) {
	    // For code 1 the caname argument is read as a hash name, e.g. "sha256" gives
	    // 1.2.840.113549.1.1.11; a name with no known hash comes back unchanged and is used as the
	    // OID.
	    sOID = SignatureOidFromHashName(caname);
      } else if (ncert_key_type == 2) {
		//DSA
        sOID = "1.2.840.10040.4.3"; 		//'SHA1'; use SHA1
      } else if (ncert_key_type == 3) {
		//ECDSA
        sOID = EcdsaOidForCurve(cert.EcdsaParameters.curveId);
      } else if(ncert_key_type == 4) {
	    //EdDSA
	    sOID = cert.EdDsaParameters.CurveOid();
      }


      VersionInteger2 vp = new VersionInteger2();
      vp.value = 2;
      SignedContentInfo result = new SignedContentInfo();
      result.SignedData.ExplicitVersion.Inner = vp;
	  // The serial number is written as four big-endian bytes and then converted to signed form by
	  // BigNumber4 with sign 1.
	  result.SignedData.DigestAlgorithms.content = new BigNumber4(1, StringUtil.Int32ToBigEndian(serialNumber)).ToSignedBytes();
	  // A self-signed certificate uses its own subject as the issuer name.
	  if (issuerkey == null)
	    result.SignedData.CertificateSet.innerSequence = CreateOctetString(subject);
	  else
	  {
	    // Decodes the CA certificate and copies its CrlSet.innerSequence, the same slot this
	    // method fills with the subject below, so the CA's own subject becomes this certificate's
	    // issuer.
	    SignedContentInfo caCert = new SignedContentInfo();
	    caCert.Decode(issuerkey.GetRawData());
	    result.SignedData.CertificateSet.innerSequence = caCert.SignedData.CrlSet.innerSequence;
	  }
	  // FormatAsn1Time returns the time text and writes the tag number kept with it into this
	  // one-element array; the array is reused for both times.
	  int[] remainingdays = new int[1];
	  result.SignedData.Certificates.First.Text = FormatAsn1Time(DateTime.UtcNow.AddDays(startOffsetDays), remainingdays);
	  result.SignedData.Certificates.First.tagNumber = remainingdays[0];
	  // The end time is the start plus validityDays, e.g. startOffsetDays -1 and validityDays 365
	  // run from one day before now to 364 days after; UtcNow is read separately for each bound.
	  result.SignedData.Certificates.Second.Text = FormatAsn1Time(DateTime.UtcNow.AddDays(startOffsetDays).AddDays(validityDays), remainingdays);
	  result.SignedData.Certificates.Second.tagNumber = remainingdays[0];
	  result.SignedData.CrlSet.innerSequence = CreateOctetString(subject);
	  byte[] signature = null;
      result.SignedData.SignerSet = BuildPublicKeyInfo(cert);
      // The same OID goes into both the inner algorithm identifier and the outer Encap one;
      // VerifyIssuerSignature reads the outer one.
      result.SignedData.EncapContent.algorithmIdentifier.oid = sOID;
      
      if (extensions != null && extensions.Count > 0) {
		
		// SignersTagged is marked constructed and filled only when there is at least one
		// extension; otherwise it is left at its default.
		result.SignedData.SignersTagged.constructed = true;
		Extensions v4Ext = new Extensions();
		for (int i = 0; i < extensions.Count; i++) {
		  // Every list element is cast to Envelope, so any other type throws InvalidCastException
		  // here.
		  Envelope ext = (Envelope)extensions[i];
		  string extOID = ext.GetName(); 
		  Extension2 ex_2 = new Extension2();
		  ex_2.Identifier.oid = extOID;
		  ex_2.Value.content = ext.GetData();

		  // A critical extension gets a one-byte 0xFF value, the DER encoding of TRUE; a
		  // non-critical one has its Critical node left unconstructed.
		  if (ext.IsFlagged()) {
			ex_2.Critical.constructed = true;
			ex_2.Critical.content = new byte[1] { 0xFF };
		  } else
			ex_2.Critical.constructed = false;

		  v4Ext.AddChild(ex_2);
		}
		result.SignedData.SignersTagged.content = v4Ext.GetEncodedBytes();
      }


      result.Encap.algorithmIdentifier.oid = sOID;

      if (issuerkey != null) {
        // Issuer signing: for RSA the hash name is derived from sOID, so it matches the OID
        // written into the certificate.
        if (issuerkey.GetKeyAlgorithmCode() == 1)
        {
          signature = DataSigner.SignData(issuerkey, result.SignedData.GetEncodedBytes(), RsaSignatureHashName(sOID));
        }
        else if (issuerkey.GetKeyAlgorithmCode() == 2)
        {
          // A DSA issuer always signs with SHA1, which matches the fixed DSA OID chosen above.
          signature = DataSigner.SignDataWithOptions(issuerkey, result.SignedData.GetEncodedBytes(), "SHA1", false, 1);
        }
        else if (issuerkey.GetKeyAlgorithmCode() == 3) {
		  // ECDSA and EdDSA issuers are rejected; with any code outside 1 to 4, signature stays
		  // null and the copy below throws NullReferenceException.
		  throw new CodecException("ECDSA issuing certificates are not supported.");
        } else if (issuerkey.GetKeyAlgorithmCode() == 4) {
		  throw new CodecException("EdDSA issuing certificates are not supported.");
        }
      } else {
        result.Encap.algorithmIdentifier.oid = sOID;
        string algid = "SHA1";
        // Self-signed: the default algid "SHA1" stays for DSA and EdDSA, while RSA and ECDSA
        // derive the hash from sOID; for EdDSA only the parameters node is marked not constructed.
        if (cert.IsRsa())
          algid = RsaSignatureHashName(sOID);
        else if (cert.IsEcdsa())
          algid = EcdsaSignatureHashName(sOID);
        else if (cert.IsEdDsa()) {
          //sign ed25519 no need to specify curve parameters
          result.Encap.parametersNode.SetConstructed(false);
        }
        signature = DataSigner.SignWithKey(cert, result.SignedData.GetEncodedBytes(), algid, false, 1);
      }

      // A leading 0x00 byte, the unused-bits count of an ASN.1 BIT STRING, is put before the
      // signature, e.g. a 256-byte RSA signature is stored as 257 bytes.
      byte[] signature2 = new byte[signature.Length + 1];
      Array.Copy(signature, 0, signature2, 1, signature.Length);
      result.Signers.content = signature2;

      return result;
    }



    /// <summary>
    /// Builds a version-0 request for the subject text csr, carrying the public key of the given
    /// key store and signed by that same key; the extensions list becomes the attributes' children
    /// as given.
    /// </summary>
    public static CertificateRequest2 CreateCertificateRequest(KeyStore empty, string csr, string caname, ObjectList2 extensions)
    {
      CertificateRequest2 result = new CertificateRequest2();
      result.Info.Version.value = 0;
      result.Info.Subject.innerSequence = CreateOctetString(csr);
      result.Info.PublicKey = BuildPublicKeyInfo(empty);
      // This OID from caname holds only for RSA; the DSA, ECDSA and EdDSA branches below replace
      // it, so caname is ignored for those keys.
      result.SignatureAlgorithm.algorithmIdentifier.oid = SignatureOidFromHashName(caname);
	  if (extensions != null && extensions.Count > 0) {
		result.Info.Attributes.constructed = true;
        result.Info.Attributes.Children = extensions;
      }

      if (empty.IsDsa())
      {
        result.SignatureAlgorithm.algorithmIdentifier.oid = "1.2.840.10040.4.3";
        result.SignatureAlgorithm.parametersNode.SetConstructed(false);
      }

      if (empty.IsEcdsa())
      {
        result.SignatureAlgorithm.algorithmIdentifier.oid = EcdsaOidForCurve(empty.EcdsaParameters.curveId);
        result.SignatureAlgorithm.parametersNode.SetConstructed(false);
	  } else if (empty.IsEdDsa()) {
        //sign ed25519 no need to specify curve parameters
        result.SignatureAlgorithm.algorithmIdentifier.oid = empty.EdDsaParameters.CurveOid();
		result.SignatureAlgorithm.parametersNode.SetConstructed(false);
      }

      byte[] signature = null;
      // The hash name is picked only after the OID is final, so it matches the stored algorithm;
      // DSA and EdDSA keys keep "SHA1".
      string algid = "SHA1";
      if (empty.IsRsa())
        algid = RsaSignatureHashName(result.SignatureAlgorithm.algorithmIdentifier.oid);
      else if (empty.IsEcdsa())
        algid = EcdsaSignatureHashName(result.SignatureAlgorithm.algorithmIdentifier.oid);

      // The signature covers Info's encoded bytes, so every Info field has to be set first; the
      // zero-byte prefix follows the same BIT STRING layout as in IssueCertificate.
      signature = DataSigner.SignWithKey(empty, result.Info.GetEncodedBytes(), algid, false, 1);
      byte[] result2 = new byte[signature.Length + 1];
      Array.Copy(signature, 0, result2, 1, signature.Length);
      result.SignatureValue.content = result2;
      return result;
    }

	


	/// <summary>
	/// Takes a request in PEM under either label or in raw DER, issues a certificate from it and
	/// returns that certificate as PEM text.
	/// </summary>
	public static string SignCertificateRequest(
		byte[] requestData,
		int serialNumber,
		int startOffsetDays,
		int validityDays,
		Certificate2 issuer,
		string hashAlgorithm)
    {

      // The bytes are decoded as UTF-8 only to look for a PEM block; the variable named caname
      // holds that text.
      string caname = StringUtil.DecodeUtf8Bytes(requestData);
      byte[] csr = GetPemBlockBytes(caname, "NEW CERTIFICATE REQUEST");
      if (csr == null)
		csr = GetPemBlockBytes(caname, "CERTIFICATE REQUEST");
      // If neither PEM label is found, the raw input is decoded as DER.
      if (csr == null)
		csr = requestData;

      CertificateRequest2 request = new CertificateRequest2();
	  try {
		request.Decode(csr);
	  }
	  catch (CodecException e) {
		// Decoding failures are rethrown with code 271 and the inner message.
		throw new CodecException(271, "Invalid CSR. " + CodecException.FormatMessage(e));
	  }
	  KeyStore csrObj = new KeyStore();
      LoadPublicKeyInto(csrObj, request.Info.PublicKey);
      // The subject is passed on as Base64 of the request's raw subject name.
      string subject = EncodeBase64(request.Info.Subject.innerSequence);
      ObjectList2 extensions = ToExtensionList(ParseCsrExtensions(request.Info.Attributes));


      try
      {
		// hashAlgorithm reaches IssueCertificate's caname parameter, where it picks the signature
		// OID for RSA keys.
		SignedContentInfo signedCert = IssueCertificate(csrObj, subject, serialNumber, startOffsetDays, validityDays, issuer, extensions, hashAlgorithm);
		return StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(signedCert.GetEncodedBytes(), "CERTIFICATE"));
      }
      catch (Exception e) {
		// Any failure while issuing, including the rejected ECDSA or EdDSA issuers, is rethrown
		// with code 288.
		throw new CodecException(288, "Sign CSR failed. " + CodecException.FormatMessage(e));
      }
    }
      


    public static bool VerifyEncodedCertificate(byte[] certData, byte[] caData)
	{
	  string text = StringUtil.DecodeUtf8Bytes(certData);
      //remove header and footer first, because the parser only accepts DER
      if (text.Contains("BEGIN CERTIFICATE"))
      {
        certData = GetPemBlockBytes(text, "CERTIFICATE");
      }

      ExtendedCertificateOrCertificate certSeq = new ExtendedCertificateOrCertificate();
      certSeq.Decode(certData);
      // caData is handed to the Certificate2 constructor as given, and its key checks the
      // signature.
      return VerifyIssuerSignature(certSeq.Certificate, new Certificate2(caData));
    }
	


    /// <summary>
    /// Reads the algorithm from the outer Encap identifier and verifies the stored signature
    /// against SignedData re-encoded from the decoded certificate.
    /// </summary>
    public static bool VerifyIssuerSignature(SignedContentInfo cert, Certificate2 ca)
	{
      AlgorithmIdentifier3 algid = new AlgorithmIdentifier3();
      algid.Oid = cert.Encap.algorithmIdentifier.oid;
	  // Drops the leading unused-bits byte, e.g. 257 stored bytes give the 256 signature bytes
	  // starting at index 1.
	  byte[] signature = StringUtil.SliceBytes(cert.Signers.content, 1, cert.Signers.content.Length - 1);
	  return CheckSignature(ca, signature, cert.SignedData.GetEncodedBytes(), algid);
    }
    

    /// <summary>
    /// Any exception, including an unknown OID in the hash-name helpers, returns false instead of
    /// propagating, so an unsupported algorithm looks like a bad signature.
    /// </summary>
    public static bool CheckSignature(Certificate2 cert, byte[] sig, byte[] data, AlgorithmIdentifier3 algid)
        {
          // SHA1 stays the hash name for DSA, EdDSA and any other key code.
          string hashName = "SHA1";
          try
          {
            if (cert.GetKeyAlgorithmCode() == 1)
            {
              //RSA
              hashName = RsaSignatureHashName(algid.Oid);
              // For the RSASSA-PSS OID the data is hashed here, and the PSS settings come from the
              // identifier's parsed parameters cast to Attributes; a failed cast ends in false.
              if (algid.Oid.Equals("1.2.840.113549.1.1.10"))
              {
                CryptoEngine engine = new CryptoEngine();
                engine.InitializeRsa((System.Security.Cryptography.RSAParameters)ExtractRsaKey(cert));
                //encode data with specified hash algorithm
                byte[] hash = CryptoEngine.ComputeHash(hashName, data);
                Attributes pssParams = (Attributes)algid.ParsedParameters;
                return engine.VerifyRsaFull(sig, hash, hashName, true, pssParams.Extras.Oid, pssParams.Version, true);
              }
            }
            else if (cert.GetKeyAlgorithmCode() == 3)
            {
              //ECDSA
              hashName = EcdsaSignatureHashName(algid.Oid);
            }

			// Every other case is verified by DataSigner with the chosen hash name.
			return DataSigner.VerifyData(cert, sig, data, hashName);
          }
          catch (Exception)
          {
              return false;
          }
    }

    
    /// <summary>
    /// Exact OID matching; both the RSA signature OIDs and the two extra OIDs listed are accepted,
    /// and anything else throws CryptographicException, as a null s would throw on Equals.
    /// </summary>
    public static string RsaSignatureHashName(string s)
		{
			if (s.Equals("1.2.840.113549.1.1.2"))
				return "MD2";
			if (s.Equals("1.2.840.113549.1.1.4"))
				return "MD5";
			if (s.Equals("1.2.840.113549.1.1.5") || s.Equals("1.3.14.3.2.29"))
				return "SHA1";
			if (s.Equals("1.2.840.113549.1.1.11") || s.Equals("2.16.840.1.101.3.4.2.1"))
				return "SHA256";
			if (s.Equals("1.2.840.113549.1.1.12"))
				return "SHA384";
			if (s.Equals("1.2.840.113549.1.1.13"))
				return "SHA512";
			if (s.Equals("1.2.840.113549.1.1.14"))
				return "SHA224";
			else
			  throw new CryptographicException("Unsupported hash.");
        }

    /// <summary>
    /// Accepts exactly the ECDSA signature OIDs, which include every OID EcdsaOidForCurve returns;
    /// any other OID throws CryptographicException.
    /// </summary>
    private static string EcdsaSignatureHashName(string s)
		{
			if (s.Equals("1.2.840.10045.4.1")) //ecdsa-with-sha1
				return "SHA1";
			if (s.Equals("1.2.840.10045.4.3.2")) //ecdsa-with-sha256
				return "SHA256";
			if (s.Equals("1.2.840.10045.4.3.3")) //ecdsa-with-sha384
				return "SHA384";
			if (s.Equals("1.2.840.10045.4.3.4")) //ecdsa-with-sha512
				return "SHA512";
			if (s.Equals("1.2.840.10045.4.3.1")) //ecdsa-with-sha224
				return "SHA224";
			else
			  throw new CryptographicException("Unsupported hash.");
        }

    /// <summary>
    /// Maps curve ids to one of three ECDSA signature OIDs, each of which EcdsaSignatureHashName
    /// maps back to SHA256, SHA384 or SHA512; an id outside the three lists throws.
    /// </summary>
    private static string EcdsaOidForCurve(int ncurve)
        {
          if (ncurve == 0 || ncurve == 7 || ncurve == 8 || ncurve == 9 || ncurve == 10 || ncurve == 11 || ncurve == 12 || ncurve == 13 || ncurve == 14 || ncurve == 18 || ncurve == 19 || ncurve == 20 || ncurve == 21)
            return "1.2.840.10045.4.3.2"; //ecdsa-with-sha256
          else if (ncurve == 1 || ncurve == 15 || ncurve == 16 || ncurve == 22 || ncurve == 23)
            return "1.2.840.10045.4.3.3"; //ecdsa-with-sha384
          else if (ncurve == 2 || ncurve == 17 || ncurve == 24)
            return "1.2.840.10045.4.3.4"; //ecdsa-with-sha512
          else
            throw new CryptographicException("Unsupported algorithm.");
    }
        
    /// <summary>
    /// Matching is by substring on the upper-cased name, checked in order, so e.g. "rsa-sha-384"
    /// gives 1.2.840.113549.1.1.12; null or empty gives the OID RsaSignatureHashName reads as SHA1.
    /// </summary>
    public static string SignatureOidFromHashName(string name)
		{
			if (name == null || name.Length <= 0)
				return "1.2.840.113549.1.1.5";

			// InvariantCulture keeps upper-casing the same under every locale.
			string name2 = name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
			if (name2.IndexOf("MD2", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.2";
			if (name2.IndexOf("MD5", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.4";
			if (name2.IndexOf("SHA1", StringComparison.Ordinal) >= 0 || name2.IndexOf("SHA-1", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.5";
			if (name2.IndexOf("SHA256", StringComparison.Ordinal) >= 0 || name2.IndexOf("SHA-256", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.11";
			if (name2.IndexOf("SHA384", StringComparison.Ordinal) >= 0 || name2.IndexOf("SHA-384", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.12";
			if (name2.IndexOf("SHA512", StringComparison.Ordinal) >= 0 || name2.IndexOf("SHA-512", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.13";
			if (name2.IndexOf("SHA224", StringComparison.Ordinal) >= 0 || name2.IndexOf("SHA-224", StringComparison.Ordinal) >= 0)
				return "1.2.840.113549.1.1.14";
			else
			  return name;
        }



    
    

    /// <summary>
    /// Builds a PBES2-style identifier: a PBKDF2 header with its parameters (salt, iteration count,
    /// fixed PRF) and a tail naming the encryption scheme oid with the IV as its parameters.
    /// </summary>
    private static KeyDerivationBlock CreatePbes2Algorithm(string oid, byte[] salt, int iter, byte[] iv)
		{
			Pbkdf2Params pbkdfAlgid = new Pbkdf2Params();

			// PBKDF2-params
			pbkdfAlgid.Salt = salt;
			pbkdfAlgid.IterationCount = iter;
			pbkdfAlgid.Prf.Oid = "1.2.840.113549.2.9"; //hmac-sha256
			pbkdfAlgid.Prf.Parameters = CryptoProviderBase.emptyBytes;

			KeyDerivationBlock result = new KeyDerivationBlock();
			result.Header.Oid = "1.2.840.113549.1.5.12"; //PBKDF2
			result.Params = pbkdfAlgid;

			result.Tail.Oid = oid;
			// The IV is written as one OCTET STRING (tag 4), and the encoded bytes become the
			// tail's parameters.
			AsnBuilder encSeq = new AsnBuilder();
			encSeq.BeginElement(4);				//Octet string
			encSeq.WriteRaw(iv);				// iv
			encSeq.EndElement();
			result.Tail.Parameters = encSeq.GetEncoded();	//Encode AlgorithmIdentifier parameters
			return result;
		}
        
    private static byte[] EncryptWithCipherOid(byte[] data, string alg, byte[] key, byte[] iv)
		{
			string tripledes = "";
			CryptoEngine engine = new CryptoEngine();

			// Both AES OIDs map to the same "aes" engine name; only the 3DES OID listed besides
			// them is accepted.
			if (alg.Equals("2.16.840.1.101.3.4.1.42") || alg.Equals("2.16.840.1.101.3.4.1.2")) {
				tripledes = "aes";
			}
			else if (alg.Equals("1.2.840.113549.3.7"))
			{
				tripledes = "3des";
			}
			else
			{
				// This is thrown before the try block, so it is not rewrapped below.
				throw new CodecException(271, "The encrypt algorithm " + alg + " is not supported.");
			}

			try
			{
				// Encrypts in CBC mode with PKCS7 padding; any engine failure is rethrown with
				// code 271 and the original message.
				engine.InitializeSymmetric(tripledes, key, iv, false, CipherMode.CBC, PaddingMode.PKCS7);
				return engine.EncryptBlocks(data, 0, data.Length, true);
			}
			catch (Exception e)
			{
				throw new CodecException(271, e.Message);
			}
        }
        
    private static byte[] EncryptPkcs12(byte[] data, string oid, byte[] pwd, int iter, string hashalg)
		{
			// keylen is in bits; an OID not listed keeps 40, but the cipher choice below then
			// returns an empty array.
			int keylen = 40;
			if (oid.Equals("1.2.840.113549.1.12.1.1"))	//PBE-SHA1-RC4-128
			{
				keylen = 128;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.2"))	//PBE-SHA1-RC4-40
			{
				keylen = 40;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.3"))	//PBE-SHA1-3DES
			{
				keylen = 192;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.4"))	//PBE-SHA1-2DES
			{
				keylen = 128;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.5"))	//PBE-SHA1-RC2-128
			{
				keylen = 128;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.6"))	//PBE-SHA1-RC2-40
			{
				keylen = 40;
			}

			Pkcs12KeyDerivation derivation = new Pkcs12KeyDerivation();
			derivation.o(pwd);
			derivation.n("SHA1");
			derivation.E(hashalg);

			try
			{
				// The key length is passed in bytes, keylen / 8, e.g. 192 gives 24, 128 gives 16
				// and 40 gives 5; an 8-byte result is used as the IV.
				byte[] key = derivation.e(iter, keylen / 8);
				byte[] iv = derivation.o(iter, 8);

				CryptoEngine cipherEngine = new CryptoEngine();
				string cipher = "";

				if (oid.Equals("1.2.840.113549.1.12.1.1") || oid.Equals("1.2.840.113549.1.12.1.2"))
				{
					cipher = "rc4";
				}
				else if (oid.Equals("1.2.840.113549.1.12.1.3") || oid.Equals("1.2.840.113549.1.12.1.4"))
				{
					cipher = "tripledes";
				}
				else if(oid.Equals("1.2.840.113549.1.12.1.5") || oid.Equals("1.2.840.113549.1.12.1.6"))
				{
					cipher = "rc2";
				}
				else
				{
					// An unrecognised OID returns an empty array instead of throwing.
					return CryptoProviderBase.emptyBytes;
				}

				cipherEngine.InitializeSymmetric(cipher, key, iv, false, CipherMode.CBC, PaddingMode.PKCS7);
				return cipherEngine.EncryptBlocks(data, 0, data.Length, true);
			}
			catch (CodecException e) 
			{
				// A CodecException keeps its text under code 271; any other failure is reported as
				// a wrong password.
				throw new CodecException(271, e.GetText());
			} 
			catch (Exception)
			{
				throw new CodecException(271, "Cannot open certificate store: The specified password is not correct.");
			}
        }

		/// <summary>
		/// Prepends 0x00 when the top bit of the first byte is set, so a big-endian value stays
		/// positive when read as signed; e.g. {0x80,0x01} becomes {0x00,0x80,0x01} while {0x7F} is
		/// returned as is. An empty array throws IndexOutOfRangeException.
		/// </summary>
		private static byte[] PrependZeroByteIfNeeded(byte[] value)
        {
          if (value[0] >= 128)
          {
            //ok, need adjust
            byte[] adjusted = new byte[value.Length + 1];
            Array.Copy(value, 0, adjusted, 1, value.Length);
            return adjusted;
          }
          else
            return value;
        }



    /// <summary>
    /// Wraps certBag in content typed as an X.509 certificate, wraps that in a certBag-typed
    /// SafeBag with the optional attribute, and appends the bag to contents.
    /// </summary>
    private static void AddCertificateBag(SafeContentsSequence2 contents, AttributeSetItem attribute, CertBagSequence certBag)
		{
			EncryptedContentSequence content = new EncryptedContentSequence();
			content.contentTypeOid.oid = "1.2.840.113549.1.9.22.1"; //x509Certificate
			content.contentBytes.Inner = certBag;

			SafeBagSequence bag = new SafeBagSequence();
			bag.contentTypeField.oid = "1.2.840.113549.1.12.10.1.3"; //certBag
			bag.bagValueField.Inner = content;

			if (attribute != null)
				bag.attributesField.AddChild(attribute); //attr is optional

			contents.AddChild(bag);
		}

    private static byte[] ComputePkcs12Mac(byte[] data, byte[] password, string salt)
		{
			Pkcs12KeyDerivation derivation = new Pkcs12KeyDerivation();
			derivation.o(password);
			derivation.n("SHA1");
			derivation.E(salt);

			try
			{
				// A 20-byte key is derived and used for HMAC-SHA1 over data; any failure is
				// rethrown with code 222 as a wrong password.
				byte[] key = derivation.V(1, 20);
				return CryptoEngine.ComputeHmac("HMACSHA1", key, data);
			}
			catch (Exception)
			{
				throw new CodecException(222, "The specified password is not correct.");
			}
        }

		/// <summary>
		/// Removes one token from the front of input and returns it: a single "=" or ",", a quoted
		/// string with its quotes, or unquoted text up to the next comma or equals sign. Returns
		/// null when nothing is left after TrimText or when a quote is never closed.
		/// </summary>
		private static string ReadDistinguishedNameToken(TextBuilder3 input)
        {
          TextBuilder3 token = new TextBuilder3();
          input.TrimText();
          if (input.CharCount() == 0)
            return null;
          if (input.CharAtIndex(0) == '=' || input.CharAtIndex(0) == ',')
          {
            token.SetFrom(input);
            token.KeepRange(0, 1);
            input.DropStart(1);
            return token.AsString();
          }
          else if (input.CharAtIndex(0) == '"')
          {
            // The scan starts after the opening quote, and a backslash skips the next character,
            // so an escaped quote does not end the token; e.g. "\"a,b\"=x" gives "\"a,b\"" and
            // leaves "=x".
            for (int i = 1; i < input.CharCount(); i++)
            {
              if (input.CharAtIndex(i) == '\\')
                i++;
              else if (input.CharAtIndex(i) == '"')
              {
                token.SetFrom(input);
                token.KeepRange(0, i + 1);
                input.DropStart(i + 1);
                return token.AsString();
              }
            }
            return null; //incomplete string
          }
          else
          {
            // Unquoted text stops before the delimiter and leaves it for the next call, e.g.
            // "CN=Bob" gives "CN", then "=", then "Bob".
            for (int i = 0; i < input.CharCount(); i++)
            {
              if (input.CharAtIndex(i) == '\\')
                i++;
              else if (input.CharAtIndex(i) == ',' || input.CharAtIndex(i) == '=')
              {
                token.SetFrom(input);
                token.KeepRange(0, i);
                input.DropStart(i);
                return token.AsString();
              }
            }
            // With no delimiter left, the rest of the input is the token and the input is emptied.
            token.SetFrom(input);
            input.Reset();
            return token.AsString();
          }
        }
        
        /// <summary>
        /// Turns "name=value" pairs into a canonical form: upper-case names, standard short names,
        /// sorted pairs joined by commas. Any parse failure or exception returns dn unchanged, e.g.
        /// "CN=" fails on its null value and comes back as it was.
        /// </summary>
        public static string NormalizeDistinguishedName(string dn)
        {
          string result = "";
          try
          {
            ObjectList2 names = new ObjectList2();
            ObjectList2 values = new ObjectList2();

            TextBuilder3 reader = new TextBuilder3();
            reader.SetTo(dn);

            while (reader.CharCount() > 0)
            {
              // Each round reads name, "=", value and then a separator.
              string name = ReadDistinguishedNameToken(reader);
              string value = ReadDistinguishedNameToken(reader);
              if (value == null || !value.Equals("="))
                return dn;
              value = ReadDistinguishedNameToken(reader);
              // A name like "OID.2.5.4.3" loses its "OID." prefix when the rest is a numeric OID,
              // and a known numeric OID is then replaced by its name.
              if (name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).StartsWith("OID.", StringComparison.Ordinal) && IsNumericOid(StringUtil.TextFrom(name, 4)))
                name = StringUtil.TextFrom(name, 4);

              //convert name to T/ST/E/...
              if (IsNumericOid(name) && Asn1Element.OidNames.ContainsKey(name))
                name = Asn1Element.LookupOidName(name);
              // Names are upper-cased while values are kept exactly as read, quotes included.
              names.Add(name.ToUpper(System.Globalization.CultureInfo.InvariantCulture));
              values.Add(value);

              // A null separator with nothing left ends the loop; an unclosed quote gives null
              // with text remaining, and Equals then throws, which the catch turns into dn.
              string separator = ReadDistinguishedNameToken(reader);
              if (separator == null && reader.CharCount() == 0)
                break;
              if (!separator.Equals(","))
                return dn;
            }

            //convert short and alternate names to standard names
            //convert OID attribute value to string
            for (int i = 0; i < names.Count; i++)
            {
              // Aliases are folded so that, e.g., "S" and "ST" or "EMAIL" and "E" compare equal.
              if (((string)names[i]).Equals("S"))
                names.SetAt("ST", i);
              if (((string)names[i]).Equals("EMAIL"))
                names.SetAt("E", i);
              if (((string)names[i]).Equals("EMAILADDRESS"))
                names.SetAt("E", i);
              if (((string)names[i]).Equals("TITLE"))
                names.SetAt("T", i);
              // A value starting with "#" is read as hex-encoded ASN.1 and replaced by its decoded
              // string; bad hex lands in the catch.
              if (((string)values[i]).StartsWith("#", StringComparison.Ordinal))
              {
                string temp = StringUtil.TextFrom((string)values[i],1);
                Asn1Element element = new Asn1Element();
                element.SetCheckTag(false);
                element.Decode(StringUtil.FromHex(temp));
                temp = DecodeStringValue(element);
                values.SetAt(temp, i);
              }
            }

            //sorted
            for (int i = 0; i < names.Count; i++)
            {
              // Bubble sort by name, then by value, using ordinal comparison, e.g. "O=x,CN=y"
              // becomes "CN=y,O=x"; duplicate pairs are kept.
              for (int j = names.Count - 1; j > i; j--)
              {
                string name1 = (string)names[j - 1];
                string name2 = (string)names[j];
                string value1 = (string)values[j - 1];
                string value2 = (string)values[j];
                if (string.Compare(name1, name2, StringComparison.Ordinal) > 0 || string.Compare(name1, name2, StringComparison.Ordinal) == 0
                    && string.Compare(value1, value2, StringComparison.Ordinal) > 0)
                {
                  names.SetAt(name2, j - 1);
                  values.SetAt(value2, j - 1);
                  names.SetAt(name1, j);
                  values.SetAt(value1, j);
                }
              }
            }


            //reassemble the string
            for (int i = 0; i < names.Count; i++)
            {
              // Pairs are joined by "," with no spaces, so spacing in the input does not affect
              // comparisons.
              if (result.Length > 0)
                result += ",";
              result = result + names[i] + "=" + values[i];
            }
          }
          catch (Exception)
          {
            result = dn;
          }

          return result;
        }
        
        /// <summary>
        /// A raw substring match is tried first; only if it fails are both names normalised and the
        /// check repeated.
        /// </summary>
        public static bool ContainsDistinguishedName(string expected, string received)
        {
          if (received.IndexOf(expected, StringComparison.Ordinal) >= 0)
            return true;
          
          expected = NormalizeDistinguishedName(expected);
          received = NormalizeDistinguishedName(received);
          return received.IndexOf(expected, StringComparison.Ordinal) >= 0; //return true if string is contained
        }
        
        /// <summary>
        /// Equal only as normalised text, e.g. "CN=a, O=b" and "O=b,CN=a" both become "CN=a,O=b".
        /// </summary>
        public static bool DistinguishedNamesEqual(string expected, string received)
        {
          if (expected.Equals(received))
            return true;
          
          expected = NormalizeDistinguishedName(expected);
          received = NormalizeDistinguishedName(received);
          return expected.Equals(received);
        }
        
        /// <summary>
        /// An empty supported list accepts any certificate. Otherwise returns NullVersionValue when
        /// the algorithm is recognised and listed, or 280 with a message in error[0], so error has
        /// to be a non-null array with at least one slot.
        /// </summary>
        public static uint ValidateSignatureAlgorithm(string supported, Certificate2 cert, string[] error)
        {
          if (StringUtil.IsEmpty(supported))
            return TlsConstants.NullVersionValue;
          
          // The text returned by GetSerialNumber is trimmed and matched against fixed names,
          // ignoring case.
          string sigAlg = cert.GetSerialNumber().Trim();
          bool isSupported = true;
          if (StringUtil.EqualsNoCase(sigAlg, "sha1RSA"))
            isSupported = IsAlgorithmSupported(supported, "sha1", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "DATA_STRUCTURE"))
            isSupported = IsAlgorithmSupported(supported, "sha1", "dsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "dsa-with-sha256"))
            isSupported = IsAlgorithmSupported(supported, "sha256", "dsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_MD5"))
            isSupported = IsAlgorithmSupported(supported, "md5", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_MD5RSA"))
            isSupported = IsAlgorithmSupported(supported, "md5", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_SHA1RSA"))
            isSupported = IsAlgorithmSupported(supported, "sha1", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_SHA256RSA"))
            isSupported = IsAlgorithmSupported(supported, "sha256", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_SHA384RSA"))
            isSupported = IsAlgorithmSupported(supported, "sha384", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_SHA512RSA"))
            isSupported = IsAlgorithmSupported(supported, "sha512", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "RSA_SHA224RSA"))
            isSupported = IsAlgorithmSupported(supported, "sha224", "rsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "ECDSA_SHA1"))
            isSupported = IsAlgorithmSupported(supported, "sha1", "ecdsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "ECDSA_SHA224"))
            isSupported = IsAlgorithmSupported(supported, "sha224", "ecdsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "ECDSA_SHA256"))
            isSupported = IsAlgorithmSupported(supported, "sha256", "ecdsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "ECDSA_SHA384"))
            isSupported = IsAlgorithmSupported(supported, "sha384", "ecdsa");
          else if (StringUtil.EqualsNoCase(sigAlg, "ECDSA_SHA512"))
            isSupported = IsAlgorithmSupported(supported, "sha512", "ecdsa");
          else
          {
            error[0] = "Unrecognized server certificate signature algorithm (" + sigAlg + ").";
            return 280u;
          }

          if (!isSupported)
          {
            error[0] = "Unsupported certificate signature algorithm (" + sigAlg + "). Supported signature algorithms: " + supported;
            return 280u;
          }

          return TlsConstants.NullVersionValue;
        }
        
        /// <summary>
        /// An empty serverName always passes; a mismatch returns 275, and the message is written
        /// only when error is not null.
        /// </summary>
        public static uint ValidateServerName(string serverName, Certificate2 cert, string[] error)
        {
          if (StringUtil.IsEmpty(serverName))
            return TlsConstants.NullVersionValue;

          // The common name is checked first, then the alternative names.
          if (!MatchesCommonName(cert.GetSubjectName(), serverName) && !MatchesSubjectAltName(cert.GetAltNameText(), serverName))
          {
            if (error != null)
              error[0] = "Server name does not match server certificate";
            return 275u;
          }

          return TlsConstants.NullVersionValue;
        }
        
        //check if algorithm is in supported list
        private static bool IsAlgorithmSupported(string supported, string hashName, string keyName)
        {
          // Entries take the form "hash-key"; an entry that does not split into exactly two parts
          // is ignored, and "all" matches any hash or key.
          string[] entries = StringUtil.SplitText(supported, ",", true, true);

          bool hashOk = false;
          bool keyOk = false;

          for (int i = 0; i < entries.Length; i++)
          {
            string[] parts = StringUtil.SplitText(entries[i], "-", true, true);

            if (parts.Length == 2)
            {
              string hash = parts[0].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
              string key = parts[1].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);

              // Hash and key matches are tracked separately and may come from different entries,
              // e.g. "sha256-dsa,md5-rsa" accepts sha256 with rsa.
              if (!hashOk)
              {
                if (hash.Equals("none") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("md5") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("sha1") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("sha224") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("sha256") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("sha384") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("sha512") && hash.Equals(hashName))
                  hashOk = true;
                else if (hash.Equals("all"))
                  hashOk = true;
              }

              if (!keyOk)
              {
                if (key.Equals("anonymous") && key.Equals(keyName))
                  keyOk = true;
                else if (key.Equals("rsa") && key.Equals(keyName))
                  keyOk = true;
                else if (key.Equals("dsa") && key.Equals(keyName))
                  keyOk = true;
                else if (key.Equals("ecdsa") && key.Equals(keyName))
                  keyOk = true;
                else if (key.Equals("all"))
                  keyOk = true;
              }

              if (hashOk && keyOk)
                break;
            }
          }

          return hashOk && keyOk;
        }

		//check if dName contains the given server host name
        private static bool MatchesCommonName(string dn, string host)
        {
          // Only the first "cn=" part decides the result, and later CN parts are never examined;
          // the part is lower-cased before wildcard matching.
          ObjectList2 parts = SplitDistinguishedName(dn);
          for (int i = 0; i < parts.Count; i++)
          {
            string part = ((string)parts[i]).ToLower(System.Globalization.CultureInfo.InvariantCulture);
            if (part.StartsWith("cn=", StringComparison.Ordinal))
            {
              return WildcardMatcher.IsMatch(host, StringUtil.TextFrom(part, 3), true);
            }
          }
          return false;
        }
        
        //check if altNames contains the given server host name
        private static bool MatchesSubjectAltName(string altNames, string host)
        {
          // Empty alternative names or an empty host never match.
          if (StringUtil.IsEmpty(altNames) || StringUtil.IsEmpty(host))
            return false;

          ObjectList2 parts = SplitDistinguishedName(altNames);
          for (int i = 0; i < parts.Count; i++)
          {
            string part = ((string)parts[i]).ToLower(System.Globalization.CultureInfo.InvariantCulture);
            // Entries starting with "dns:" or "ip:" are matched with the same wildcard rules;
            // entries with any other prefix are skipped.
            if (part.StartsWith("dns:", StringComparison.Ordinal))
            {
              if (WildcardMatcher.IsMatch(host, StringUtil.TextFrom(part, 4), true))
                return true;
            }
            else if (part.StartsWith("ip:", StringComparison.Ordinal))
            {
              if (WildcardMatcher.IsMatch(host, StringUtil.TextFrom(part, 3), true))
                return true;
            }
          }
          return false;
        }
        
        /// <summary>
        /// Characters that a backslash before them makes literal in SplitDistinguishedName; any
        /// other character after a backslash starts a two-digit hex escape.
        /// </summary>
        private static bool NeedsDnEscape(char c)
        {
          return (c == ',' || c == '=' || c == '+' || c == '<' || c == '>' || c == '#' || c == ':' || c == ';' || c == '\\' || c == '"');
        }

        /// <summary>
        /// Splits at commas outside quotes, drops the quote characters, resolves escapes and trims
        /// each part; an empty last part is dropped, but empty parts between commas are kept.
        /// </summary>
        private static ObjectList2 SplitDistinguishedName(string text)
        {
          string current = "";
          ObjectList2 parts = new ObjectList2();

          bool escape = false;//escape
          bool inQuote = false;//in quote

          string hex = "";
          for (int i = 0; i < text.Length; i++)
          {
            char c = text[i];

            if (inQuote)
            {
              if (escape)
              {
                current += c;
                escape = false;
              }
              else if (c == '\\')
              {
                escape = true;
              }
              else if (c == '"')
              {
                inQuote = false;
              }
              else
              {
                current += c;
              }
            }
            else
            {
              if (escape)
              {
                // Outside quotes, e.g. "\2C" gathers "2C", which becomes character 44, ","; a
                // non-hex pair makes Convert.ToInt32 throw FormatException, which this method does
                // not catch.
                if (NeedsDnEscape(c))
                {
                  current += c;
                  escape = false;
                }
                else if (hex.Length == 0)
                {
                  hex += c;
                }
                else
                {
                  hex += c;
                  current += ((char)ParseHexEscape(hex));
                  escape = false;
                }
              }
              else
              {
                if (c == ',')
                {
                  parts.Add(current.Trim());
                  current = "";
                }
                else if (c == '\\')
                {
                  escape = true;
                  hex = "";
                }
                else if (c == '"')
                {
                  inQuote = true;
                }
                else
                {
                  current += c;
                }
              }
            }
          }

          if (current.Length > 0)
          {
            parts.Add(current.Trim());
          }

          return parts;
        }
        
        private static int ParseHexEscape(string hex)
        {
          return Convert.ToInt32(hex, 16);
        }

		public static bool IsNumericOid(string oid)
        {
          int digits = 0;//Digit count
          int dots = 0;//Dot count

          for (int i = 0; i < oid.Length; i++)
          {
            char c = oid[i];
            if (c >= '0' && c <= '9')
            {
              digits++;
            }
            else if (c == '.')
            {
              if (digits == 0)
                return false;
              digits = 0;
              dots++;
            }
            else
              return false;
          }

          // A trailing dot leaves digits at zero, so the string is rejected here.
          return dots > 0 && digits > 0;
        }
        
        /// <summary>
        /// Maps known signature OIDs to fixed display names and hands any other OID to OidToName;
        /// both EdDSA OIDs give the same name.
        /// </summary>
        public static string SignatureNameFromOid(string oid)
        {
          if (oid.Equals("1.3.14.3.2.29")) 
            return "sha1RSA";
          else if (oid.Equals("1.2.840.113549.1.1.5"))
            return "RSA_SHA1RSA";
          else if (oid.Equals("1.2.840.10040.4.3"))
            return "DATA_STRUCTURE"; //DSA with SHA-1 
          else if (oid.Equals("1.2.840.113549.1.1.4"))
            return "RSA_MD5";
          else if (oid.Equals("1.2.840.10045.4.1"))
            return "ECDSA_SHA1";
          else if (oid.Equals("1.2.840.10045.4.3.1"))
            return "ECDSA_SHA224";
          else if (oid.Equals("1.2.840.10045.4.3.2"))
            return "ECDSA_SHA256";
          else if (oid.Equals("1.2.840.10045.4.3.3"))
            return "ECDSA_SHA384";
          else if (oid.Equals("1.2.840.10045.4.3.4"))
            return "ECDSA_SHA512";
          else if (oid.Equals("1.3.101.112") || oid.Equals("1.3.101.113"))
	        return "EdDSA"; 
          else if (oid.Equals("1.2.840.113549.1.1.10"))
            return "RSASSA_PSS";        
          else
            return OidToName(oid);
    }
  }
}
