/*
 * Holds the TLS cipher-suite catalogue and the per-use cipher state built from it. The static
 * constructor creates one template object per supported suite and stores the templates twice: by
 * code in cipherSuiteList, and in preference order in tls12CipherSuites. FilterSuiteIds reads
 * those templates to build an ordered list of codes to offer, and SelectSuite reads them to pick
 * one suite from a peer's offer. FindSuiteById turns a chosen code into a private copy whose
 * Initialize call creates the symmetric cipher and HMAC; a caller then sets keys and encrypts or
 * decrypts through transforms cached on that copy. The static helpers at the end compute HMACs and
 * an HMAC-based expansion, with a seed builder, for key derivation.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Globalization;

namespace CloudStorage2
{
#pragma warning disable 1591

    /// <summary>
    /// Each object describes one suite through its codes and names. The static instances are only
    /// descriptions and are not initialized here. Copy produces separately initialized objects that
    /// own the cipher, HMAC, keys and cached transforms.
    /// </summary>
    internal sealed class CipherSuite
    {
        /// <summary>
        /// Standard suite name and the key for name lookups. getCipherSuiteFromName compares it
        /// with case, while MatchesAnyName and isCipherSuiteInList ignore case.
        /// </summary>
        private String algName;
        /// <summary>
        /// Numeric suite identifier and the key under which the template sits in cipherSuiteList.
        /// The TLS 1.3 suites use 4865–4867 (0x1301–0x1303).
        /// </summary>
        private int cipherSuiteCode;
        /// <summary>
        /// Key-exchange code, mapped by GetKeyExchangeName and the Is* predicates; e.g. 1 is plain
        /// RSA, 12 is ECDHE with RSA and 15 is anonymous ECDH. The TLS 1.3 suites carry 0, which no
        /// predicate accepts.
        /// </summary>
        private int keyExchange;
        /// <summary>
        /// MAC code: 1 MD5, 2 SHA1, 3 SHA256, 4 SHA384. Code 5 (SHA512) has a name in GetHashName
        /// but no HMAC in GetHmacName.
        /// </summary>
        private int macAlg;
        /// <summary>
        /// Set to 2 for every SHA384 suite in the table and to 1 for all others; GetVersionFlag
        /// returns it only for the versions it accepts.
        /// </summary>
        private int sequenceOrder;
        /// <summary>
        /// Set to 0 for the TLS 1.3 suites and to 12 for every other suite in the table;
        /// GetMinVersion returns it.
        /// </summary>
        private int keyMaterial;
        /// <summary>
        /// Name handed to the algorithm factory, e.g. "AES", "AES-GCM", "3DES", "DES", "RC4" or
        /// "CHACHA20-POLY1305"; IsRc4 and GetBlockOrMacLength compare against it exactly.
        /// </summary>
        private String encAlgName;
        /// <summary>
        /// Key length in bytes, the constructor's bit count divided by 8; Copy multiplies it back
        /// by 8.
        /// </summary>
        private int exportableKeyLen;
        /// <summary>
        /// HMAC created by Initialize; it stays null when the MAC code has no HMAC name.
        /// </summary>
        private KeyedHashAlgorithm macAlgorithm;
        /// <summary>
        /// The array last passed to SetMacKey, kept as given for GetMacKey.
        /// </summary>
        private byte[] macKey;
        /// <summary>
        /// Created by Initialize and null on a template, so the cipher, block-size and transform
        /// methods need an initialized copy.
        /// </summary>
        private SymmetricAlgorithm encAlgorithm;
        /// <summary>
        /// Transforms created on first use by GetEncryptor and GetDecryptor, then reused for the
        /// rest of the object's life.
        /// </summary>
        private ICryptoTransform cryptoEncrypt, cryptoDecrypt;
        /// <summary>
        /// Set only through SetIvBuffer and returned only by GetIvBuffer; no other method reads it.
        /// </summary>
        private byte[] initVector;
        /// <summary>
        /// Lowest protocol version the suite may be used with. It is 768 (0x0300) by default, 769
        /// for the ECDH CBC-SHA suites, 771 for the SHA256, SHA384 and GCM suites, and 772 (0x0304,
        /// TLS 1.3) for the TLS 1.3 suites. FilterSuiteIds and SelectSuite compare it with a
        /// maximum version.
        /// </summary>
        int minSsl;
        /// <summary>
        /// Templates keyed by boxed int suite code. The static constructor fills it once, and
        /// FindSuiteById, SelectSuite and getCipherSuiteFromName read it.
        /// </summary>
        static Hashtable cipherSuiteList = new Hashtable();
        /// <summary>
        /// Default suites in preference order. FilterSuiteIds copies it when the caller passes "*",
        /// and isCipherSuiteInList checks names against it.
        /// </summary>
        static ObjectList tls12CipherSuites = new ObjectList();
        /// <summary>
        /// Display texts by code, used only by CipherSuiteName. Static field initializers run in
        /// this textual order before the static constructor body.
        /// </summary>
        static Hashtable cipherSuiteNames = BuildSuiteNameTable();
        /// <summary>
        /// Upper-case names allowed under FIPS when legacy suites are not allowed;
        /// getSupportedCipherSuites chooses between this list and the next.
        /// </summary>
        static ObjectList defaultHttpsCipherSuites = Tls12SuiteNames();
        /// <summary>
        /// The same names as defaultHttpsCipherSuites plus three 3DES suites; used under FIPS when
        /// CryptoEngine2.IsLegacyAllowed returns true.
        /// </summary>
        static ObjectList defaultTLS1_3CipherSuites = AllSuiteNames();

        /// <summary>
        /// 48 bytes of 0x36, returned by GetInnerPad for MAC code 1. These arrays are public and
        /// shared, so writing into one changes it for every suite.
        /// </summary>
        public static byte[] InnerPadMd5 = { 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36,
                                             0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36 };
        /// <summary>
        /// 40 bytes of 0x36, returned by GetInnerPad for every MAC code other than 1.
        /// </summary>
        public static byte[] InnerPadSha1 = { 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36,
                                             0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36 };
        /// <summary>
        /// 48 bytes of 0x5C, the MD5 counterpart returned by GetOuterPad.
        /// </summary>
        public static byte[] OuterPadMd5 = { 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C,
                                             0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C };
        /// <summary>
        /// 40 bytes of 0x5C, returned by GetOuterPad for every MAC code other than 1.
        /// </summary>
        public static byte[] OuterPadSha1 = { 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 
                                             0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C };

        /// <summary>
        /// TLS 1.3 templates with key exchange 0 and minimum version 772. SelectSuite can choose
        /// them only through its preferTls13 branch, because no key-exchange predicate accepts 0.
        /// </summary>
        internal static CipherSuite Tls13Aes128Gcm;
        internal static CipherSuite Tls13Aes256Gcm;
        internal static CipherSuite Tls13ChaCha20;
        /// <summary>
        /// Templates for the remaining suites, all assigned in the static constructor and never
        /// initialized for encryption there.
        /// </summary>
        internal static CipherSuite DheRsaAes256CbcSha256;
        internal static CipherSuite DheDssAes256CbcSha256;
        internal static CipherSuite DheRsaAes256CbcSha;
        internal static CipherSuite DheDssAes256CbcSha;
        internal static CipherSuite DheRsaAes128CbcSha256;
        internal static CipherSuite DheDssAes128CbcSha256;
        internal static CipherSuite DheRsaAes128CbcSha;
        internal static CipherSuite DheDssAes128CbcSha;
        internal static CipherSuite DheRsaDes3CbcSha;
        internal static CipherSuite DheDssDes3CbcSha;
        internal static CipherSuite DheRsaDesCbcSha;
        internal static CipherSuite DheDssDesCbcSha;
        internal static CipherSuite DheDssExportDes40CbcSha;
        internal static CipherSuite DheRsaExportDes40CbcSha;
        internal static CipherSuite RsaAes256CbcSha256;
        internal static CipherSuite DhAnonAes256CbcSha256;
        internal static CipherSuite RsaAes256CbcSha;
        internal static CipherSuite DhAnonAes256CbcSha;
        internal static CipherSuite RsaAes128CbcSha256;
        internal static CipherSuite DhAnonAes128CbcSha256;
        internal static CipherSuite RsaAes128CbcSha;
        internal static CipherSuite DhAnonAes128CbcSha;
        internal static CipherSuite RsaDes3CbcSha;
        internal static CipherSuite DhAnonDes3CbcSha;
        internal static CipherSuite RsaDesCbcSha;
        internal static CipherSuite DhAnonDesCbcSha;
        internal static CipherSuite RsaExportDes40CbcSha;
        internal static CipherSuite DhAnonExportDes40CbcSha;
        internal static CipherSuite RsaRc4128Md5;
        internal static CipherSuite RsaRc4128Sha;
        internal static CipherSuite DhAnonRc4128Md5;
        internal static CipherSuite RsaAes128GcmSha256;
        internal static CipherSuite RsaAes256GcmSha384;
        internal static CipherSuite DheRsaAes128GcmSha256;
        internal static CipherSuite DheRsaAes256GcmSha384;
        internal static CipherSuite DhRsaAes128GcmSha256;
        internal static CipherSuite DhRsaAes256GcmSha384;
        internal static CipherSuite DheDssAes128GcmSha256;
        internal static CipherSuite DheDssAes256GcmSha384;
        internal static CipherSuite DhDssAes128GcmSha256;
        internal static CipherSuite DhDssAes256GcmSha384;
        internal static CipherSuite DhAnonAes128GcmSha256;
        internal static CipherSuite DhAnonAes256GcmSha384;
        internal static CipherSuite EcdhEcdsaDes3CbcSha;
        internal static CipherSuite EcdhEcdsaAes128CbcSha;
        internal static CipherSuite EcdhEcdsaAes256CbcSha;
        internal static CipherSuite EcdheEcdsaDes3CbcSha;
        internal static CipherSuite EcdheEcdsaAes128CbcSha;
        internal static CipherSuite EcdheEcdsaAes256CbcSha;
        internal static CipherSuite EcdhRsaDes3CbcSha;
        internal static CipherSuite EcdhRsaAes128CbcSha;
        internal static CipherSuite EcdhRsaAes256CbcSha;
        internal static CipherSuite EcdheRsaDes3CbcSha;
        internal static CipherSuite EcdheRsaAes128CbcSha;
        internal static CipherSuite EcdheRsaAes256CbcSha;
        internal static CipherSuite EcdhAnonDes3CbcSha;
        internal static CipherSuite EcdhAnonAes128CbcSha;
        internal static CipherSuite EcdhAnonAes256CbcSha;
        internal static CipherSuite EcdheEcdsaAes128CbcSha256;
        internal static CipherSuite EcdheEcdsaAes256CbcSha384;
        internal static CipherSuite EcdhEcdsaAes128CbcSha256;
        internal static CipherSuite EcdhEcdsaAes256CbcSha384;
        internal static CipherSuite EcdheRsaAes128CbcSha256;
        internal static CipherSuite EcdheRsaAes256CbcSha384;
        internal static CipherSuite EcdhRsaAes128CbcSha256;
        internal static CipherSuite EcdhRsaAes256CbcSha384;
        internal static CipherSuite EcdheEcdsaAes128GcmSha256;
        internal static CipherSuite EcdheEcdsaAes256GcmSha384;
        internal static CipherSuite EcdhEcdsaAes128GcmSha256;
        internal static CipherSuite EcdhEcdsaAes256GcmSha384;
        internal static CipherSuite EcdheRsaAes128GcmSha256;
        internal static CipherSuite EcdheRsaAes256GcmSha384;
        internal static CipherSuite EcdhRsaAes128GcmSha256;
        internal static CipherSuite EcdhRsaAes256GcmSha384;

        /// <summary>
        /// Chooses the name list used for FIPS filtering: all 20 names when legacy is allowed,
        /// otherwise the 17-name list without the 3DES suites.
        /// </summary>
        private static ObjectList getSupportedCipherSuites()
        {
            return CryptoEngine2.IsLegacyAllowed() ? defaultTLS1_3CipherSuites : defaultHttpsCipherSuites;
        }
        /// <summary>
        /// Looks up the display text for a code; e.g. 47 gives "TLS_RSA_WITH_AES_128_CBC_SHA
        /// (0x002f)".
        /// </summary>
        internal static string CipherSuiteName(int code)
        {
            String name = (String)cipherSuiteNames[code];
            // When the table has no text for the code, the decimal value is shown instead; e.g.
            // 1234 becomes "Unknown (1234)".
            if (ByteArrayHelper.IsEmptyText(name))
                name = "Unknown (" + code.ToString() + ")";

            return name;
        }
        /// <summary>
        /// Builds the non-legacy FIPS list: ECDHE-ECDSA, ECDHE-RSA and RSA suites with AES in CBC
        /// or GCM mode, plus two TLS 1.3 AES-GCM suites. The names are upper case because
        /// GetSuiteId upper-cases its input before calling Contains.
        /// </summary>
        internal static ObjectList Tls12SuiteNames()
        {
            ObjectList retVal = new ObjectList();
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA");
            retVal.Add("TLS_RSA_WITH_AES_128_CBC_SHA256");
            retVal.Add("TLS_RSA_WITH_AES_128_GCM_SHA256");
            retVal.Add("TLS_RSA_WITH_AES_256_CBC_SHA");
            retVal.Add("TLS_RSA_WITH_AES_256_CBC_SHA256");
            retVal.Add("TLS_RSA_WITH_AES_256_GCM_SHA384");
            // TLS 1.3 ChaCha20 is in neither list. With FIPS enabled, GetSuiteId returns -1 for it
            // and FilterSuiteIds drops it.
            retVal.Add("TLS_AES_128_GCM_SHA256");
            retVal.Add("TLS_AES_256_GCM_SHA384");

            return retVal;
        }
        /// <summary>
        /// Holds every entry of Tls12SuiteNames plus TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA,
        /// TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA and TLS_RSA_WITH_3DES_EDE_CBC_SHA.
        /// </summary>
        internal static ObjectList AllSuiteNames()
        {
            ObjectList retVal = new ObjectList();
            retVal.Add("TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384");
            retVal.Add("TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384");
            retVal.Add("TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256");
            retVal.Add("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA");
            retVal.Add("TLS_RSA_WITH_3DES_EDE_CBC_SHA");
            retVal.Add("TLS_RSA_WITH_AES_128_CBC_SHA256");
            retVal.Add("TLS_RSA_WITH_AES_128_GCM_SHA256");
            retVal.Add("TLS_RSA_WITH_AES_256_CBC_SHA");
            retVal.Add("TLS_RSA_WITH_AES_256_CBC_SHA256");
            retVal.Add("TLS_RSA_WITH_AES_256_GCM_SHA384");
            retVal.Add("TLS_AES_128_GCM_SHA256");
            retVal.Add("TLS_AES_256_GCM_SHA384");

            return retVal;
        }
        /// <summary>
        /// Maps numeric codes to texts that repeat the code in hex; e.g. key 49199 carries
        /// "(0xc02f)". It names far more codes than cipherSuiteList has templates for, so
        /// CipherSuiteName can label suites this class cannot run.
        /// </summary>
        internal static Hashtable BuildSuiteNameTable()
        {
            Hashtable retVal = new Hashtable();
            retVal[1] = "TLS_RSA_WITH_NULL_MD5 (0x0001)";
            retVal[2] = "TLS_RSA_WITH_NULL_SHA (0x0002)";
            retVal[3] = "TLS_RSA_EXPORT_WITH_RC4_40_MD5 (0x0003)";
            retVal[4] = "TLS_RSA_WITH_RC4_128_MD5 (0x0004)";
            retVal[5] = "TLS_RSA_WITH_RC4_128_SHA (0x0005)";
            retVal[6] = "TLS_RSA_EXPORT_WITH_RC2_CBC_40_MD5 (0x0006)";
            retVal[7] = "TLS_RSA_WITH_IDEA_CBC_SHA (0x0007)";
            retVal[8] = "TLS_RSA_EXPORT_WITH_DES40_CBC_SHA (0x0008)";
            retVal[9] = "TLS_RSA_WITH_DES_CBC_SHA (0x0009)";
            retVal[10] = "TLS_RSA_WITH_3DES_EDE_CBC_SHA (0x000a)";
            retVal[11] = "TLS_DH_DSS_EXPORT_WITH_DES40_CBC_SHA (0x000b)";
            retVal[12] = "TLS_DH_DSS_WITH_DES_CBC_SHA (0x000c)";
            retVal[13] = "TLS_DH_DSS_WITH_3DES_EDE_CBC_SHA (0x000d)";
            retVal[14] = "TLS_DH_RSA_EXPORT_WITH_DES40_CBC_SHA (0x000e)";
            retVal[15] = "TLS_DH_RSA_WITH_DES_CBC_SHA (0x000f)";
            retVal[16] = "TLS_DH_RSA_WITH_3DES_EDE_CBC_SHA (0x0010)";
            retVal[17] = "TLS_DHE_DSS_EXPORT_WITH_DES40_CBC_SHA (0x0011)";
            retVal[18] = "TLS_DHE_DSS_WITH_DES_CBC_SHA (0x0012)";
            retVal[19] = "TLS_DHE_DSS_WITH_3DES_EDE_CBC_SHA (0x0013)";
            retVal[20] = "TLS_DHE_RSA_EXPORT_WITH_DES40_CBC_SHA (0x0014)";
            retVal[21] = "TLS_DHE_RSA_WITH_DES_CBC_SHA (0x0015)";
            retVal[22] = "TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA (0x0016)";
            retVal[23] = "TLS_DH_anon_EXPORT_WITH_RC4_40_MD5 (0x0017)";
            retVal[24] = "TLS_DH_anon_WITH_RC4_128_MD5 (0x0018)";
            retVal[25] = "TLS_DH_anon_EXPORT_WITH_DES40_CBC_SHA (0x0019)";
            retVal[26] = "TLS_DH_anon_WITH_DES_CBC_SHA (0x001a)";
            retVal[27] = "TLS_DH_anon_WITH_3DES_EDE_CBC_SHA (0x001b)";
            retVal[28] = "SSL_FORTEZZA_KEA_WITH_NULL_SHA (0x001c)";
            retVal[29] = "SSL_FORTEZZA_KEA_WITH_FORTEZZA_CBC_SHA (0x001d)";
            retVal[30] = "TLS_KRB5_WITH_DES_CBC_SHA (0x001e)";
            retVal[31] = "TLS_KRB5_WITH_3DES_EDE_CBC_SHA (0x001f)";
            retVal[32] = "TLS_KRB5_WITH_RC4_128_SHA (0x0020)";
            retVal[33] = "TLS_KRB5_WITH_IDEA_CBC_SHA (0x0021)";
            retVal[34] = "TLS_KRB5_WITH_DES_CBC_MD5 (0x0022)";
            retVal[35] = "TLS_KRB5_WITH_3DES_EDE_CBC_MD5 (0x0023)";
            retVal[36] = "TLS_KRB5_WITH_RC4_128_MD5 (0x0024)";
            retVal[37] = "TLS_KRB5_WITH_IDEA_CBC_MD5 (0x0025)";
            retVal[38] = "TLS_KRB5_EXPORT_WITH_DES_CBC_40_SHA (0x0026)";
            retVal[39] = "TLS_KRB5_EXPORT_WITH_RC2_CBC_40_SHA (0x0027)";
            retVal[40] = "TLS_KRB5_EXPORT_WITH_RC4_40_SHA (0x0028)";
            retVal[41] = "TLS_KRB5_EXPORT_WITH_DES_CBC_40_MD5 (0x0029)";
            retVal[42] = "TLS_KRB5_EXPORT_WITH_RC2_CBC_40_MD5 (0x002a)";
            retVal[43] = "TLS_KRB5_EXPORT_WITH_RC4_40_MD5 (0x002b)";
            retVal[44] = "TLS_PSK_WITH_NULL_SHA (0x002c)";
            retVal[45] = "TLS_DHE_PSK_WITH_NULL_SHA (0x002d)";
            retVal[46] = "TLS_RSA_PSK_WITH_NULL_SHA (0x002e)";
            retVal[47] = "TLS_RSA_WITH_AES_128_CBC_SHA (0x002f)";
            retVal[48] = "TLS_DH_DSS_WITH_AES_128_CBC_SHA (0x0030)";
            retVal[49] = "TLS_DH_RSA_WITH_AES_128_CBC_SHA (0x0031)";
            retVal[50] = "TLS_DHE_DSS_WITH_AES_128_CBC_SHA (0x0032)";
            retVal[51] = "TLS_DHE_RSA_WITH_AES_128_CBC_SHA (0x0033)";
            retVal[52] = "TLS_DH_anon_WITH_AES_128_CBC_SHA (0x0034)";
            retVal[53] = "TLS_RSA_WITH_AES_256_CBC_SHA (0x0035)";
            retVal[54] = "TLS_DH_DSS_WITH_AES_256_CBC_SHA (0x0036)";
            retVal[55] = "TLS_DH_RSA_WITH_AES_256_CBC_SHA (0x0037)";
            retVal[56] = "TLS_DHE_DSS_WITH_AES_256_CBC_SHA (0x0038)";
            retVal[57] = "TLS_DHE_RSA_WITH_AES_256_CBC_SHA (0x0039)";
            retVal[58] = "TLS_DH_anon_WITH_AES_256_CBC_SHA (0x003a)";
            retVal[59] = "TLS_RSA_WITH_NULL_SHA256 (0x003b)";
            retVal[60] = "TLS_RSA_WITH_AES_128_CBC_SHA256 (0x003c)";
            retVal[61] = "TLS_RSA_WITH_AES_256_CBC_SHA256 (0x003d)";
            retVal[62] = "TLS_DH_DSS_WITH_AES_128_CBC_SHA256 (0x003e)";
            retVal[63] = "TLS_DH_RSA_WITH_AES_128_CBC_SHA256 (0x003f)";
            retVal[64] = "TLS_DHE_DSS_WITH_AES_128_CBC_SHA256 (0x0040)";
            retVal[65] = "TLS_RSA_WITH_CAMELLIA_128_CBC_SHA (0x0041)";
            retVal[66] = "TLS_DH_DSS_WITH_CAMELLIA_128_CBC_SHA (0x0042)";
            retVal[67] = "TLS_DH_RSA_WITH_CAMELLIA_128_CBC_SHA (0x0043)";
            retVal[68] = "TLS_DHE_DSS_WITH_CAMELLIA_128_CBC_SHA (0x0044)";
            retVal[69] = "TLS_DHE_RSA_WITH_CAMELLIA_128_CBC_SHA (0x0045)";
            retVal[70] = "TLS_DH_anon_WITH_CAMELLIA_128_CBC_SHA (0x0046)";
            // Codes 71 to 95 have no entry, so CipherSuiteName reports them as unknown.
            retVal[96] = "TLS_RSA_EXPORT1024_WITH_RC4_56_MD5 (0x0060)";
            retVal[97] = "TLS_RSA_EXPORT1024_WITH_RC2_CBC_56_MD5 (0x0061)";
            retVal[98] = "TLS_RSA_EXPORT1024_WITH_DES_CBC_SHA (0x0062)";
            retVal[99] = "TLS_DHE_DSS_EXPORT1024_WITH_DES_CBC_SHA (0x0063)";
            retVal[100] = "TLS_RSA_EXPORT1024_WITH_RC4_56_SHA (0x0064)";
            retVal[101] = "TLS_DHE_DSS_EXPORT1024_WITH_RC4_56_SHA (0x0065)";
            retVal[102] = "TLS_DHE_DSS_WITH_RC4_128_SHA (0x0066)";
            retVal[103] = "TLS_DHE_RSA_WITH_AES_128_CBC_SHA256 (0x0067)";
            retVal[104] = "TLS_DH_DSS_WITH_AES_256_CBC_SHA256 (0x0068)";
            retVal[105] = "TLS_DH_RSA_WITH_AES_256_CBC_SHA256 (0x0069)";
            retVal[106] = "TLS_DHE_DSS_WITH_AES_256_CBC_SHA256 (0x006a)";
            retVal[107] = "TLS_DHE_RSA_WITH_AES_256_CBC_SHA256 (0x006b)";
            retVal[108] = "TLS_DH_anon_WITH_AES_128_CBC_SHA256 (0x006c)";
            retVal[109] = "TLS_DH_anon_WITH_AES_256_CBC_SHA256 (0x006d)";
            retVal[128] = "TLS_GOSTR341094_WITH_28147_CNT_IMIT (0x0080)";
            retVal[129] = "TLS_GOSTR341001_WITH_28147_CNT_IMIT (0x0081)";
            retVal[130] = "TLS_GOSTR341094_WITH_NULL_GOSTR3411 (0x0082)";
            retVal[131] = "TLS_GOSTR341001_WITH_NULL_GOSTR3411 (0x0083)";
            retVal[132] = "TLS_RSA_WITH_CAMELLIA_256_CBC_SHA (0x0084)";
            retVal[133] = "TLS_DH_DSS_WITH_CAMELLIA_256_CBC_SHA (0x0085)";
            retVal[134] = "TLS_DH_RSA_WITH_CAMELLIA_256_CBC_SHA (0x0086)";
            retVal[135] = "TLS_DHE_DSS_WITH_CAMELLIA_256_CBC_SHA (0x0087)";
            retVal[136] = "TLS_DHE_RSA_WITH_CAMELLIA_256_CBC_SHA (0x0088)";
            retVal[137] = "TLS_DH_anon_WITH_CAMELLIA_256_CBC_SHA (0x0089)";
            retVal[138] = "TLS_PSK_WITH_RC4_128_SHA (0x008a)";
            retVal[139] = "TLS_PSK_WITH_3DES_EDE_CBC_SHA (0x008b)";
            retVal[140] = "TLS_PSK_WITH_AES_128_CBC_SHA (0x008c)";
            retVal[141] = "TLS_PSK_WITH_AES_256_CBC_SHA (0x008d)";
            retVal[142] = "TLS_DHE_PSK_WITH_RC4_128_SHA (0x008e)";
            retVal[143] = "TLS_DHE_PSK_WITH_3DES_EDE_CBC_SHA (0x008f)";
            retVal[144] = "TLS_DHE_PSK_WITH_AES_128_CBC_SHA (0x0090)";
            retVal[145] = "TLS_DHE_PSK_WITH_AES_256_CBC_SHA (0x0091)";
            retVal[146] = "TLS_RSA_PSK_WITH_RC4_128_SHA (0x0092)";
            retVal[147] = "TLS_RSA_PSK_WITH_3DES_EDE_CBC_SHA (0x0093)";
            retVal[148] = "TLS_RSA_PSK_WITH_AES_128_CBC_SHA (0x0094)";
            retVal[149] = "TLS_RSA_PSK_WITH_AES_256_CBC_SHA (0x0095)";
            retVal[150] = "TLS_RSA_WITH_SEED_CBC_SHA (0x0096)";
            retVal[151] = "TLS_DH_DSS_WITH_SEED_CBC_SHA (0x0097)";
            retVal[152] = "TLS_DH_RSA_WITH_SEED_CBC_SHA (0x0098)";
            retVal[153] = "TLS_DHE_DSS_WITH_SEED_CBC_SHA (0x0099)";
            retVal[154] = "TLS_DHE_RSA_WITH_SEED_CBC_SHA (0x009a)";
            retVal[155] = "TLS_DH_anon_WITH_SEED_CBC_SHA (0x009b)";
            retVal[156] = "TLS_RSA_WITH_AES_128_GCM_SHA256 (0x009c)";
            retVal[157] = "TLS_RSA_WITH_AES_256_GCM_SHA384 (0x009d)";
            retVal[158] = "TLS_DHE_RSA_WITH_AES_128_GCM_SHA256 (0x009e)";
            retVal[159] = "TLS_DHE_RSA_WITH_AES_256_GCM_SHA384 (0x009f)";
            retVal[160] = "TLS_DH_RSA_WITH_AES_128_GCM_SHA256 (0x00a0)";
            retVal[161] = "TLS_DH_RSA_WITH_AES_256_GCM_SHA384 (0x00a1)";
            retVal[162] = "TLS_DHE_DSS_WITH_AES_128_GCM_SHA256 (0x00a2)";
            retVal[163] = "TLS_DHE_DSS_WITH_AES_256_GCM_SHA384 (0x00a3)";
            retVal[164] = "TLS_DH_DSS_WITH_AES_128_GCM_SHA256 (0x00a4)";
            retVal[165] = "TLS_DH_DSS_WITH_AES_256_GCM_SHA384 (0x00a5)";
            retVal[166] = "TLS_DH_anon_WITH_AES_128_GCM_SHA256 (0x00a6)";
            retVal[167] = "TLS_DH_anon_WITH_AES_256_GCM_SHA384 (0x00a7)";
            retVal[168] = "TLS_PSK_WITH_AES_128_GCM_SHA256 (0x00a8)";
            retVal[169] = "TLS_PSK_WITH_AES_256_GCM_SHA384 (0x00a9)";
            retVal[170] = "TLS_DHE_PSK_WITH_AES_128_GCM_SHA256 (0x00aa)";
            retVal[171] = "TLS_DHE_PSK_WITH_AES_256_GCM_SHA384 (0x00ab)";
            retVal[172] = "TLS_RSA_PSK_WITH_AES_128_GCM_SHA256 (0x00ac)";
            retVal[173] = "TLS_RSA_PSK_WITH_AES_256_GCM_SHA384 (0x00ad)";
            retVal[174] = "TLS_PSK_WITH_AES_128_CBC_SHA256 (0x00ae)";
            retVal[175] = "TLS_PSK_WITH_AES_256_CBC_SHA384 (0x00af)";
            retVal[176] = "TLS_PSK_WITH_NULL_SHA256 (0x00b0)";
            retVal[177] = "TLS_PSK_WITH_NULL_SHA384 (0x00b1)";
            retVal[178] = "TLS_DHE_PSK_WITH_AES_128_CBC_SHA256 (0x00b2)";
            retVal[179] = "TLS_DHE_PSK_WITH_AES_256_CBC_SHA384 (0x00b3)";
            retVal[180] = "TLS_DHE_PSK_WITH_NULL_SHA256 (0x00b4)";
            retVal[181] = "TLS_DHE_PSK_WITH_NULL_SHA384 (0x00b5)";
            retVal[182] = "TLS_RSA_PSK_WITH_AES_128_CBC_SHA256 (0x00b6)";
            retVal[183] = "TLS_RSA_PSK_WITH_AES_256_CBC_SHA384 (0x00b7)";
            retVal[184] = "TLS_RSA_PSK_WITH_NULL_SHA256 (0x00b8)";
            retVal[185] = "TLS_RSA_PSK_WITH_NULL_SHA384 (0x00b9)";
            retVal[186] = "TLS_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0x00ba)";
            retVal[187] = "TLS_DH_DSS_WITH_CAMELLIA_128_CBC_SHA256 (0x00bb)";
            retVal[188] = "TLS_DH_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0x00bc)";
            retVal[189] = "TLS_DHE_DSS_WITH_CAMELLIA_128_CBC_SHA256 (0x00bd)";
            retVal[190] = "TLS_DHE_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0x00be)";
            retVal[191] = "TLS_DH_anon_WITH_CAMELLIA_128_CBC_SHA256 (0x00bf)";
            retVal[192] = "TLS_RSA_WITH_CAMELLIA_256_CBC_SHA256 (0x00c0)";
            retVal[193] = "TLS_DH_DSS_WITH_CAMELLIA_256_CBC_SHA256 (0x00c1)";
            retVal[194] = "TLS_DH_RSA_WITH_CAMELLIA_256_CBC_SHA256 (0x00c2)";
            retVal[195] = "TLS_DHE_DSS_WITH_CAMELLIA_256_CBC_SHA256 (0x00c3)";
            retVal[196] = "TLS_DHE_RSA_WITH_CAMELLIA_256_CBC_SHA256 (0x00c4)";
            retVal[197] = "TLS_DH_anon_WITH_CAMELLIA_256_CBC_SHA256 (0x00c5)";
            // Keys from 49153 (0xc001) on are two-byte codes whose first byte is 0xC0;
            // IsEcdheSuiteId tests two ranges inside this block.
            retVal[49153] = "TLS_ECDH_ECDSA_WITH_NULL_SHA (0xc001)";
            retVal[49154] = "TLS_ECDH_ECDSA_WITH_RC4_128_SHA (0xc002)";
            retVal[49155] = "TLS_ECDH_ECDSA_WITH_3DES_EDE_CBC_SHA (0xc003)";
            retVal[49156] = "TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA (0xc004)";
            retVal[49157] = "TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA (0xc005)";
            retVal[49158] = "TLS_ECDHE_ECDSA_WITH_NULL_SHA (0xc006)";
            retVal[49159] = "TLS_ECDHE_ECDSA_WITH_RC4_128_SHA (0xc007)";
            retVal[49160] = "TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA (0xc008)";
            retVal[49161] = "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA (0xc009)";
            retVal[49162] = "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA (0xc00a)";
            retVal[49163] = "TLS_ECDH_RSA_WITH_NULL_SHA (0xc00b)";
            retVal[49164] = "TLS_ECDH_RSA_WITH_RC4_128_SHA (0xc00c)";
            retVal[49165] = "TLS_ECDH_RSA_WITH_3DES_EDE_CBC_SHA (0xc00d)";
            retVal[49166] = "TLS_ECDH_RSA_WITH_AES_128_CBC_SHA (0xc00e)";
            retVal[49167] = "TLS_ECDH_RSA_WITH_AES_256_CBC_SHA (0xc00f)";
            retVal[49168] = "TLS_ECDHE_RSA_WITH_NULL_SHA (0xc010)";
            retVal[49169] = "TLS_ECDHE_RSA_WITH_RC4_128_SHA (0xc011)";
            retVal[49170] = "TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA (0xc012)";
            retVal[49171] = "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA (0xc013)";
            retVal[49172] = "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA (0xc014)";
            retVal[49173] = "TLS_ECDH_anon_WITH_NULL_SHA (0xc015)";
            retVal[49174] = "TLS_ECDH_anon_WITH_RC4_128_SHA (0xc016)";
            retVal[49175] = "TLS_ECDH_anon_WITH_3DES_EDE_CBC_SHA (0xc017)";
            retVal[49176] = "TLS_ECDH_anon_WITH_AES_128_CBC_SHA (0xc018)";
            retVal[49177] = "TLS_ECDH_anon_WITH_AES_256_CBC_SHA (0xc019)";
            retVal[49178] = "TLS_SRP_SHA_WITH_3DES_EDE_CBC_SHA (0xc01a)";
            retVal[49179] = "TLS_SRP_SHA_RSA_WITH_3DES_EDE_CBC_SHA (0xc01b)";
            retVal[49180] = "TLS_SRP_SHA_DSS_WITH_3DES_EDE_CBC_SHA (0xc01c)";
            retVal[49181] = "TLS_SRP_SHA_WITH_AES_128_CBC_SHA (0xc01d)";
            retVal[49182] = "TLS_SRP_SHA_RSA_WITH_AES_128_CBC_SHA (0xc01e)";
            retVal[49183] = "TLS_SRP_SHA_DSS_WITH_AES_128_CBC_SHA (0xc01f)";
            retVal[49184] = "TLS_SRP_SHA_WITH_AES_256_CBC_SHA (0xc020)";
            retVal[49185] = "TLS_SRP_SHA_RSA_WITH_AES_256_CBC_SHA (0xc021)";
            retVal[49186] = "TLS_SRP_SHA_DSS_WITH_AES_256_CBC_SHA (0xc022)";
            retVal[49187] = "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256 (0xc023)";
            retVal[49188] = "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384 (0xc024)";
            retVal[49189] = "TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA256 (0xc025)";
            retVal[49190] = "TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA384 (0xc026)";
            retVal[49191] = "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256 (0xc027)";
            retVal[49192] = "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384 (0xc028)";
            retVal[49193] = "TLS_ECDH_RSA_WITH_AES_128_CBC_SHA256 (0xc029)";
            retVal[49194] = "TLS_ECDH_RSA_WITH_AES_256_CBC_SHA384 (0xc02a)";
            retVal[49195] = "TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256 (0xc02b)";
            retVal[49196] = "TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384 (0xc02c)";
            retVal[49197] = "TLS_ECDH_ECDSA_WITH_AES_128_GCM_SHA256 (0xc02d)";
            retVal[49198] = "TLS_ECDH_ECDSA_WITH_AES_256_GCM_SHA384 (0xc02e)";
            retVal[49199] = "TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256 (0xc02f)";
            retVal[49200] = "TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384 (0xc030)";
            retVal[49201] = "TLS_ECDH_RSA_WITH_AES_128_GCM_SHA256 (0xc031)";
            retVal[49202] = "TLS_ECDH_RSA_WITH_AES_256_GCM_SHA384 (0xc032)";
            retVal[49203] = "TLS_ECDHE_PSK_WITH_RC4_128_SHA (0xc033)";
            retVal[49204] = "TLS_ECDHE_PSK_WITH_3DES_EDE_CBC_SHA (0xc034)";
            retVal[49205] = "TLS_ECDHE_PSK_WITH_AES_128_CBC_SHA (0xc035)";
            retVal[49206] = "TLS_ECDHE_PSK_WITH_AES_256_CBC_SHA (0xc036)";
            retVal[49207] = "TLS_ECDHE_PSK_WITH_AES_128_CBC_SHA256 (0xc037)";
            retVal[49208] = "TLS_ECDHE_PSK_WITH_AES_256_CBC_SHA384 (0xc038)";
            retVal[49209] = "TLS_ECDHE_PSK_WITH_NULL_SHA (0xc039)";
            retVal[49210] = "TLS_ECDHE_PSK_WITH_NULL_SHA256 (0xc03a)";
            retVal[49211] = "TLS_ECDHE_PSK_WITH_NULL_SHA384 (0xc03b)";
            retVal[49212] = "TLS_RSA_WITH_ARIA_128_CBC_SHA256 (0xc03c)";
            retVal[49213] = "TLS_RSA_WITH_ARIA_256_CBC_SHA384 (0xc03d)";
            retVal[49214] = "TLS_DH_DSS_WITH_ARIA_128_CBC_SHA256 (0xc03e)";
            retVal[49215] = "TLS_DH_DSS_WITH_ARIA_256_CBC_SHA384 (0xc03f)";
            retVal[49216] = "TLS_DH_RSA_WITH_ARIA_128_CBC_SHA256 (0xc040)";
            retVal[49217] = "TLS_DH_RSA_WITH_ARIA_256_CBC_SHA384 (0xc041)";
            retVal[49218] = "TLS_DHE_DSS_WITH_ARIA_128_CBC_SHA256 (0xc042)";
            retVal[49219] = "TLS_DHE_DSS_WITH_ARIA_256_CBC_SHA384 (0xc043)";
            retVal[49220] = "TLS_DHE_RSA_WITH_ARIA_128_CBC_SHA256 (0xc044)";
            retVal[49221] = "TLS_DHE_RSA_WITH_ARIA_256_CBC_SHA384 (0xc045)";
            retVal[49222] = "TLS_DH_anon_WITH_ARIA_128_CBC_SHA256 (0xc046)";
            retVal[49223] = "TLS_DH_anon_WITH_ARIA_256_CBC_SHA384 (0xc047)";
            retVal[49224] = "TLS_ECDHE_ECDSA_WITH_ARIA_128_CBC_SHA256 (0xc048)";
            retVal[49225] = "TLS_ECDHE_ECDSA_WITH_ARIA_256_CBC_SHA384 (0xc049)";
            retVal[49226] = "TLS_ECDH_ECDSA_WITH_ARIA_128_CBC_SHA256 (0xc04a)";
            retVal[49227] = "TLS_ECDH_ECDSA_WITH_ARIA_256_CBC_SHA384 (0xc04b)";
            retVal[49228] = "TLS_ECDHE_RSA_WITH_ARIA_128_CBC_SHA256 (0xc04c)";
            retVal[49229] = "TLS_ECDHE_RSA_WITH_ARIA_256_CBC_SHA384 (0xc04d)";
            retVal[49230] = "TLS_ECDH_RSA_WITH_ARIA_128_CBC_SHA256 (0xc04e)";
            retVal[49231] = "TLS_ECDH_RSA_WITH_ARIA_256_CBC_SHA384 (0xc04f)";
            retVal[49232] = "TLS_RSA_WITH_ARIA_128_GCM_SHA256 (0xc050)";
            retVal[49233] = "TLS_RSA_WITH_ARIA_256_GCM_SHA384 (0xc051)";
            retVal[49234] = "TLS_DHE_RSA_WITH_ARIA_128_GCM_SHA256 (0xc052)";
            retVal[49235] = "TLS_DHE_RSA_WITH_ARIA_256_GCM_SHA384 (0xc053)";
            retVal[49236] = "TLS_DH_RSA_WITH_ARIA_128_GCM_SHA256 (0xc054)";
            retVal[49237] = "TLS_DH_RSA_WITH_ARIA_256_GCM_SHA384 (0xc055)";
            retVal[49238] = "TLS_DHE_DSS_WITH_ARIA_128_GCM_SHA256 (0xc056)";
            retVal[49239] = "TLS_DHE_DSS_WITH_ARIA_256_GCM_SHA384 (0xc057)";
            retVal[49240] = "TLS_DH_DSS_WITH_ARIA_128_GCM_SHA256 (0xc058)";
            retVal[49241] = "TLS_DH_DSS_WITH_ARIA_256_GCM_SHA384 (0xc059)";
            retVal[49242] = "TLS_DH_anon_WITH_ARIA_128_GCM_SHA256 (0xc05a)";
            retVal[49243] = "TLS_DH_anon_WITH_ARIA_256_GCM_SHA384 (0xc05b)";
            retVal[49244] = "TLS_ECDHE_ECDSA_WITH_ARIA_128_GCM_SHA256 (0xc05c)";
            retVal[49245] = "TLS_ECDHE_ECDSA_WITH_ARIA_256_GCM_SHA384 (0xc05d)";
            retVal[49246] = "TLS_ECDH_ECDSA_WITH_ARIA_128_GCM_SHA256 (0xc05e)";
            retVal[49247] = "TLS_ECDH_ECDSA_WITH_ARIA_256_GCM_SHA384 (0xc05f)";
            retVal[49248] = "TLS_ECDHE_RSA_WITH_ARIA_128_GCM_SHA256 (0xc060)";
            retVal[49249] = "TLS_ECDHE_RSA_WITH_ARIA_256_GCM_SHA384 (0xc061)";
            retVal[49250] = "TLS_ECDH_RSA_WITH_ARIA_128_GCM_SHA256 (0xc062)";
            retVal[49251] = "TLS_ECDH_RSA_WITH_ARIA_256_GCM_SHA384 (0xc063)";
            retVal[49252] = "TLS_PSK_WITH_ARIA_128_CBC_SHA256 (0xc064)";
            retVal[49253] = "TLS_PSK_WITH_ARIA_256_CBC_SHA384 (0xc065)";
            retVal[49254] = "TLS_DHE_PSK_WITH_ARIA_128_CBC_SHA256 (0xc066)";
            retVal[49255] = "TLS_DHE_PSK_WITH_ARIA_256_CBC_SHA384 (0xc067)";
            retVal[49256] = "TLS_RSA_PSK_WITH_ARIA_128_CBC_SHA256 (0xc068)";
            retVal[49257] = "TLS_RSA_PSK_WITH_ARIA_256_CBC_SHA384 (0xc069)";
            retVal[49258] = "TLS_PSK_WITH_ARIA_128_GCM_SHA256 (0xc06a)";
            retVal[49259] = "TLS_PSK_WITH_ARIA_256_GCM_SHA384 (0xc06b)";
            retVal[49260] = "TLS_DHE_PSK_WITH_ARIA_128_GCM_SHA256 (0xc06c)";
            retVal[49261] = "TLS_DHE_PSK_WITH_ARIA_256_GCM_SHA384 (0xc06d)";
            retVal[49262] = "TLS_RSA_PSK_WITH_ARIA_128_GCM_SHA256 (0xc06e)";
            retVal[49263] = "TLS_RSA_PSK_WITH_ARIA_256_GCM_SHA384 (0xc06f)";
            retVal[49264] = "TLS_ECDHE_PSK_WITH_ARIA_128_CBC_SHA256 (0xc070)";
            retVal[49265] = "TLS_ECDHE_PSK_WITH_ARIA_256_CBC_SHA384 (0xc071)";
            retVal[49266] = "TLS_ECDHE_ECDSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc072)";
            retVal[49267] = "TLS_ECDHE_ECDSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc073)";
            retVal[49268] = "TLS_ECDH_ECDSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc074)";
            retVal[49269] = "TLS_ECDH_ECDSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc075)";
            retVal[49270] = "TLS_ECDHE_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc076)";
            retVal[49271] = "TLS_ECDHE_RSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc077)";
            retVal[49272] = "TLS_ECDH_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc078)";
            retVal[49273] = "TLS_ECDH_RSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc079)";
            retVal[49274] = "TLS_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc07a)";
            retVal[49275] = "TLS_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc07b)";
            retVal[49276] = "TLS_DHE_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc07c)";
            retVal[49277] = "TLS_DHE_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc07d)";
            retVal[49278] = "TLS_DH_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc07e)";
            retVal[49279] = "TLS_DH_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc07f)";
            retVal[49280] = "TLS_DHE_DSS_WITH_CAMELLIA_128_GCM_SHA256 (0xc080)";
            retVal[49281] = "TLS_DHE_DSS_WITH_CAMELLIA_256_GCM_SHA384 (0xc081)";
            retVal[49282] = "TLS_DH_DSS_WITH_CAMELLIA_128_GCM_SHA256 (0xc082)";
            retVal[49283] = "TLS_DH_DSS_WITH_CAMELLIA_256_GCM_SHA384 (0xc083)";
            retVal[49284] = "TLS_DH_anon_WITH_CAMELLIA_128_GCM_SHA256 (0xc084)";
            retVal[49285] = "TLS_DH_anon_WITH_CAMELLIA_256_GCM_SHA384 (0xc085)";
            retVal[49286] = "TLS_ECDHE_ECDSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc086)";
            retVal[49287] = "TLS_ECDHE_ECDSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc087)";
            retVal[49288] = "TLS_ECDH_ECDSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc088)";
            retVal[49289] = "TLS_ECDH_ECDSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc089)";
            retVal[49290] = "TLS_ECDHE_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc08a)";
            retVal[49291] = "TLS_ECDHE_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc08b)";
            retVal[49292] = "TLS_ECDH_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc08c)";
            retVal[49293] = "TLS_ECDH_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc08d)";
            retVal[49294] = "TLS_PSK_WITH_CAMELLIA_128_GCM_SHA256 (0xc08e)";
            retVal[49295] = "TLS_PSK_WITH_CAMELLIA_256_GCM_SHA384 (0xc08f)";
            retVal[49296] = "TLS_DHE_PSK_WITH_CAMELLIA_128_GCM_SHA256 (0xc090)";
            retVal[49297] = "TLS_DHE_PSK_WITH_CAMELLIA_256_GCM_SHA384 (0xc091)";
            retVal[49298] = "TLS_RSA_PSK_WITH_CAMELLIA_128_GCM_SHA256 (0xc092)";
            retVal[49299] = "TLS_RSA_PSK_WITH_CAMELLIA_256_GCM_SHA384 (0xc093)";
            retVal[49300] = "TLS_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc094)";
            retVal[49301] = "TLS_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc095)";
            retVal[49302] = "TLS_DHE_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc096)";
            retVal[49303] = "TLS_DHE_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc097)";
            retVal[49304] = "TLS_RSA_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc098)";
            retVal[49305] = "TLS_RSA_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc099)";
            retVal[49306] = "TLS_ECDHE_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc09a)";
            retVal[49307] = "TLS_ECDHE_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc09b)";
            retVal[49308] = "TLS_RSA_WITH_AES_128_CCM (0xc09c)";
            retVal[49309] = "TLS_RSA_WITH_AES_256_CCM (0xc09d)";
            retVal[49310] = "TLS_DHE_RSA_WITH_AES_128_CCM (0xc09e)";
            retVal[49311] = "TLS_DHE_RSA_WITH_AES_256_CCM (0xc09f)";
            retVal[49312] = "TLS_RSA_WITH_AES_128_CCM_8 (0xc0a0)";
            retVal[49313] = "TLS_RSA_WITH_AES_256_CCM_8 (0xc0a1)";
            retVal[49314] = "TLS_DHE_RSA_WITH_AES_128_CCM_8 (0xc0a2)";
            retVal[49315] = "TLS_DHE_RSA_WITH_AES_256_CCM_8 (0xc0a3)";
            retVal[49316] = "TLS_PSK_WITH_AES_128_CCM (0xc0a4)";
            retVal[49317] = "TLS_PSK_WITH_AES_256_CCM (0xc0a5)";
            retVal[49318] = "TLS_DHE_PSK_WITH_AES_128_CCM (0xc0a6)";
            retVal[49319] = "TLS_DHE_PSK_WITH_AES_256_CCM (0xc0a7)";
            retVal[49320] = "TLS_PSK_WITH_AES_128_CCM_8 (0xc0a8)";
            retVal[49321] = "TLS_PSK_WITH_AES_256_CCM_8 (0xc0a9)";
            retVal[49322] = "TLS_PSK_DHE_WITH_AES_128_CCM_8 (0xc0aa)";
            retVal[49323] = "TLS_PSK_DHE_WITH_AES_256_CCM_8 (0xc0ab)";
            retVal[49324] = "TLS_ECDHE_ECDSA_WITH_AES_128_CCM (0xc0ac)";
            retVal[49325] = "TLS_ECDHE_ECDSA_WITH_AES_256_CCM (0xc0ad)";
            retVal[49326] = "TLS_ECDHE_ECDSA_WITH_AES_128_CCM_8 (0xc0ae)";
            retVal[49327] = "TLS_ECDHE_ECDSA_WITH_AES_256_CCM_8 (0xc0af)";
            retVal[52243] = "TLS_ECDHE_RSA_WITH_CHACHA20_POLY1305_SHA256 (0xcc13)";
            retVal[52244] = "TLS_ECDHE_ECDSA_WITH_CHACHA20_POLY1305_SHA256 (0xcc14)";
            retVal[52245] = "TLS_DHE_RSA_WITH_CHACHA20_POLY1305_SHA256 (0xcc15)";
            retVal[65278] = "SSL_RSA_FIPS_WITH_DES_CBC_SHA (0xfefe)";
            retVal[65279] = "SSL_RSA_FIPS_WITH_3DES_EDE_CBC_SHA (0xfeff)";
            retVal[65504] = "SSL_RSA_FIPS_WITH_3DES_EDE_CBC_SHA (0xffe0)";
            retVal[65505] = "SSL_RSA_FIPS_WITH_DES_CBC_SHA (0xffe1)";
            // These keys are three-byte values, e.g. 65664 is 0x010080, so they lie above the
            // 16-bit range of the other codes.
            retVal[65664] = "SSL2_RC4_128_WITH_MD5 (0x010080)";
            retVal[131200] = "SSL2_RC4_128_EXPORT40_WITH_MD5 (0x020080)";
            retVal[196736] = "SSL2_RC2_128_CBC_WITH_MD5 (0x030080)";
            retVal[262272] = "SSL2_RC2_128_CBC_EXPORT40_WITH_MD5 (0x040080)";
            retVal[327808] = "SSL2_IDEA_128_CBC_WITH_MD5 (0x050080)";
            retVal[393280] = "SSL2_DES_64_CBC_WITH_MD5 (0x060040)";
            retVal[458944] = "SSL2_DES_192_EDE3_CBC_WITH_MD5 (0x0700c0)";
            // TLS 1.3 codes, where 4865 is 0x1301; only 4865 to 4867 have templates in
            // cipherSuiteList.
            retVal[4865] = "TLS_AES_128_GCM_SHA256 (0x1301)";
            retVal[4866] = "TLS_AES_256_GCM_SHA384 (0x1302)";
            retVal[4867] = "TLS_CHACHA20_POLY1305_SHA256 (0x1303)";
            retVal[4868] = "TLS_AES_256_GCM_SHA384 (0x1304)";
            retVal[4869] = "TLS_AES_128_GCM_SHA256 (0x1305)";

            return retVal;
        }

        /// <summary>
        /// Builds every template, then fills cipherSuiteList from allSuites and tls12CipherSuites
        /// from preferredSuites. It runs after the static field initializers, so both collections
        /// already exist when it clears them.
        /// </summary>
        static CipherSuite()
        {
            // Arguments are name, code, key exchange, MAC, cipher name, key bits, sequence order,
            // key-material value and minimum version. This one gets key exchange 0, MAC code 3
            // (SHA256), a 16-byte key and minimum version 772.
            Tls13Aes128Gcm = new CipherSuite("TLS_AES_128_GCM_SHA256", 4865, 0, 3, "AES-GCM", 128, 1, 0, 772);
            Tls13Aes256Gcm = new CipherSuite("TLS_AES_256_GCM_SHA384", 4866, 0, 4, "AES-GCM", 256, 2, 0, 772);
            Tls13ChaCha20 = new CipherSuite("TLS_CHACHA20_POLY1305_SHA256", 4867, 0, 3, "CHACHA20-POLY1305", 256, 1, 0, 772);
            // The pre-1.3 suites pass 12 as the key-material value and pass 771 as the minimum
            // version when they use SHA256 or SHA384.
            DheRsaAes256CbcSha256 = new CipherSuite("TLS_DHE_RSA_WITH_AES_256_CBC_SHA256", 107, 7, 3, "AES", 256, 1, 12, 771);
            DheDssAes256CbcSha256 = new CipherSuite("TLS_DHE_DSS_WITH_AES_256_CBC_SHA256", 106, 5, 3, "AES", 256, 1, 12, 771);
            // There is no ninth argument, so the eight-parameter constructor supplies 768 as the
            // minimum version.
            DheRsaAes256CbcSha = new CipherSuite("TLS_DHE_RSA_WITH_AES_256_CBC_SHA", 57, 7, 2, "AES", 256, 1, 12);
            DheDssAes256CbcSha = new CipherSuite("TLS_DHE_DSS_WITH_AES_256_CBC_SHA", 56, 5, 2, "AES", 256, 1, 12);
            DheRsaAes128CbcSha256 = new CipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA256", 103, 7, 3, "AES", 128, 1, 12, 771);
            DheDssAes128CbcSha256 = new CipherSuite("TLS_DHE_DSS_WITH_AES_128_CBC_SHA256", 64, 5, 3, "AES", 128, 1, 12, 771);
            DheRsaAes128CbcSha = new CipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA", 51, 7, 2, "AES", 128, 1, 12);
            DheDssAes128CbcSha = new CipherSuite("TLS_DHE_DSS_WITH_AES_128_CBC_SHA", 50, 5, 2, "AES", 128, 1, 12);
            DheRsaDes3CbcSha = new CipherSuite("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", 22, 7, 2, "3DES", 192, 1, 12);
            DheDssDes3CbcSha = new CipherSuite("TLS_DHE_DSS_WITH_3DES_EDE_CBC_SHA", 19, 5, 2, "3DES", 192, 1, 12);
            DheRsaDesCbcSha = new CipherSuite("TLS_DHE_RSA_WITH_DES_CBC_SHA", 21, 7, 2, "DES", 64, 1, 12);
            DheDssDesCbcSha = new CipherSuite("TLS_DHE_DSS_WITH_DES_CBC_SHA", 18, 5, 2, "DES", 64, 1, 12);
            // Export suites: a 40-bit key gives exportableKeyLen 5. Their key-exchange codes 6, 8,
            // 2 and 10 are exactly the ones IsDesFamily accepts.
            DheDssExportDes40CbcSha = new CipherSuite("TLS_DHE_DSS_EXPORT_WITH_DES40_CBC_SHA", 17, 6, 2, "DES", 40, 1, 12);
            DheRsaExportDes40CbcSha = new CipherSuite("TLS_DHE_RSA_EXPORT_WITH_DES40_CBC_SHA", 20, 8, 2, "DES", 40, 1, 12);

            RsaAes256CbcSha256 = new CipherSuite("TLS_RSA_WITH_AES_256_CBC_SHA256", 61, 1, 3, "AES", 256, 1, 12, 771);
            DhAnonAes256CbcSha256 = new CipherSuite("TLS_DH_ANON_WITH_AES_256_CBC_SHA256", 109, 9, 3, "AES", 256, 1, 12, 771);
            RsaAes256CbcSha = new CipherSuite("TLS_RSA_WITH_AES_256_CBC_SHA", 53, 1, 2, "AES", 256, 1, 12);
            DhAnonAes256CbcSha = new CipherSuite("TLS_DH_ANON_WITH_AES_256_CBC_SHA", 58, 9, 2, "AES", 256, 1, 12);
            RsaAes128CbcSha256 = new CipherSuite("TLS_RSA_WITH_AES_128_CBC_SHA256", 60, 1, 3, "AES", 128, 1, 12, 771);
            DhAnonAes128CbcSha256 = new CipherSuite("TLS_DH_ANON_WITH_AES_128_CBC_SHA256", 108, 9, 3, "AES", 128, 1, 12, 771);
            RsaAes128CbcSha = new CipherSuite("TLS_RSA_WITH_AES_128_CBC_SHA", 47, 1, 2, "AES", 128, 1, 12);
            DhAnonAes128CbcSha = new CipherSuite("TLS_DH_ANON_WITH_AES_128_CBC_SHA", 52, 9, 2, "AES", 128, 1, 12);
            RsaDes3CbcSha = new CipherSuite("TLS_RSA_WITH_3DES_EDE_CBC_SHA", 10, 1, 2, "3DES", 192, 1, 12);
            DhAnonDes3CbcSha = new CipherSuite("TLS_DH_ANON_WITH_3DES_EDE_CBC_SHA", 27, 9, 2, "3DES", 192, 1, 12);
            RsaDesCbcSha = new CipherSuite("TLS_RSA_WITH_DES_CBC_SHA", 9, 1, 2, "DES", 64, 1, 12);
            DhAnonDesCbcSha = new CipherSuite("TLS_DH_ANON_WITH_DES_CBC_SHA", 26, 9, 2, "DES", 64, 1, 12);
            RsaExportDes40CbcSha = new CipherSuite("TLS_RSA_EXPORT_WITH_DES40_CBC_SHA", 8, 2, 2, "DES", 40, 1, 12);
            DhAnonExportDes40CbcSha = new CipherSuite("TLS_DH_anon_EXPORT_WITH_DES40_CBC_SHA", 25, 10, 2, "DES", 40, 1, 12);
            // MAC code 1 (MD5) appears only in the two RC4-MD5 suites, so only these get the
            // 48-byte pads from GetInnerPad and GetOuterPad.
            RsaRc4128Md5 = new CipherSuite("TLS_RSA_WITH_RC4_128_MD5", 4, 1, 1, "RC4", 128, 1, 12);
            RsaRc4128Sha = new CipherSuite("TLS_RSA_WITH_RC4_128_SHA", 5, 1, 2, "RC4", 128, 1, 12);
            DhAnonRc4128Md5 = new CipherSuite("TLS_DH_anon_WITH_RC4_128_MD5", 24, 9, 1, "RC4", 128, 1, 12);

            RsaAes128GcmSha256 = new CipherSuite("TLS_RSA_WITH_AES_128_GCM_SHA256", 156, 1, 3, "AES-GCM", 128, 1, 12, 771);
            // The SHA384 suites use MAC code 4 and sequence order 2.
            RsaAes256GcmSha384 = new CipherSuite("TLS_RSA_WITH_AES_256_GCM_SHA384", 157, 1, 4, "AES-GCM", 256, 2, 12, 771);
            DheRsaAes128GcmSha256 = new CipherSuite("TLS_DHE_RSA_WITH_AES_128_GCM_SHA256", 158, 7, 3, "AES-GCM", 128, 1, 12, 771);
            DheRsaAes256GcmSha384 = new CipherSuite("TLS_DHE_RSA_WITH_AES_256_GCM_SHA384", 159, 7, 4, "AES-GCM", 256, 2, 12, 771);
            DhRsaAes128GcmSha256 = new CipherSuite("TLS_DH_RSA_WITH_AES_128_GCM_SHA256", 160, 4, 3, "AES-GCM", 128, 1, 12, 771);
            DhRsaAes256GcmSha384 = new CipherSuite("TLS_DH_RSA_WITH_AES_256_GCM_SHA384", 161, 4, 4, "AES-GCM", 256, 2, 12, 771);
            DheDssAes128GcmSha256 = new CipherSuite("TLS_DHE_DSS_WITH_AES_128_GCM_SHA256", 162, 5, 3, "AES-GCM", 128, 1, 12, 771);
            DheDssAes256GcmSha384 = new CipherSuite("TLS_DHE_DSS_WITH_AES_256_GCM_SHA384", 163, 5, 4, "AES-GCM", 256, 2, 12, 771);
            DhDssAes128GcmSha256 = new CipherSuite("TLS_DH_DSS_WITH_AES_128_GCM_SHA256", 164, 3, 3, "AES-GCM", 128, 1, 12, 771);
            DhDssAes256GcmSha384 = new CipherSuite("TLS_DH_DSS_WITH_AES_256_GCM_SHA384", 165, 3, 4, "AES-GCM", 256, 2, 12, 771);
            DhAnonAes128GcmSha256 = new CipherSuite("TLS_DH_anon_WITH_AES_128_GCM_SHA256", 166, 9, 3, "AES-GCM", 128, 1, 12, 771);
            DhAnonAes256GcmSha384 = new CipherSuite("TLS_DH_anon_WITH_AES_256_GCM_SHA384", 167, 9, 4, "AES-GCM", 256, 2, 12, 771);

            // The ECDH suites with a SHA1 MAC get minimum version 769. Codes 13 and 14 are static
            // ECDH, 11 and 12 ephemeral, and 15 anonymous.
            EcdhEcdsaDes3CbcSha = new CipherSuite("TLS_ECDH_ECDSA_WITH_3DES_EDE_CBC_SHA", 49155, 13, 2, "3DES", 192, 1, 12, 769);
            EcdhEcdsaAes128CbcSha = new CipherSuite("TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA", 49156, 13, 2, "AES", 128, 1, 12, 769);
            EcdhEcdsaAes256CbcSha = new CipherSuite("TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA", 49157, 13, 2, "AES", 256, 1, 12, 769);
            EcdheEcdsaDes3CbcSha = new CipherSuite("TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA", 49160, 11, 2, "3DES", 192, 1, 12, 769);
            EcdheEcdsaAes128CbcSha = new CipherSuite("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA", 49161, 11, 2, "AES", 128, 1, 12, 769);
            EcdheEcdsaAes256CbcSha = new CipherSuite("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA", 49162, 11, 2, "AES", 256, 1, 12, 769);
            EcdhRsaDes3CbcSha = new CipherSuite("TLS_ECDH_RSA_WITH_3DES_EDE_CBC_SHA", 49165, 14, 2, "3DES", 192, 1, 12, 769);
            EcdhRsaAes128CbcSha = new CipherSuite("TLS_ECDH_RSA_WITH_AES_128_CBC_SHA", 49166, 14, 2, "AES", 128, 1, 12, 769);
            EcdhRsaAes256CbcSha = new CipherSuite("TLS_ECDH_RSA_WITH_AES_256_CBC_SHA", 49167, 14, 2, "AES", 256, 1, 12, 769);
            EcdheRsaDes3CbcSha = new CipherSuite("TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA", 49170, 12, 2, "3DES", 192, 1, 12, 769);
            EcdheRsaAes128CbcSha = new CipherSuite("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA", 49171, 12, 2, "AES", 128, 1, 12, 769);
            EcdheRsaAes256CbcSha = new CipherSuite("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA", 49172, 12, 2, "AES", 256, 1, 12, 769);
            EcdhAnonDes3CbcSha = new CipherSuite("TLS_ECDH_ANON_WITH_3DES_EDE_CBC_SHA", 49175, 15, 2, "3DES", 192, 1, 12, 769);
            EcdhAnonAes128CbcSha = new CipherSuite("TLS_ECDH_ANON_WITH_AES_128_CBC_SHA", 49176, 15, 2, "AES", 128, 1, 12, 769);
            EcdhAnonAes256CbcSha = new CipherSuite("TLS_ECDH_ANON_WITH_AES_256_CBC_SHA", 49177, 15, 2, "AES", 256, 1, 12, 769);

            EcdheEcdsaAes128CbcSha256 = new CipherSuite("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256", 49187, 11, 3, "AES", 128, 1, 12, 771);
            EcdheEcdsaAes256CbcSha384 = new CipherSuite("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384", 49188, 11, 4, "AES", 256, 2, 12, 771);
            EcdhEcdsaAes128CbcSha256 = new CipherSuite("TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA256", 49189, 13, 3, "AES", 128, 1, 12, 771);
            EcdhEcdsaAes256CbcSha384 = new CipherSuite("TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA384", 49190, 13, 4, "AES", 256, 2, 12, 771);
            EcdheRsaAes128CbcSha256 = new CipherSuite("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256", 49191, 12, 3, "AES", 128, 1, 12, 771);
            EcdheRsaAes256CbcSha384 = new CipherSuite("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384", 49192, 12, 4, "AES", 256, 2, 12, 771);
            EcdhRsaAes128CbcSha256 = new CipherSuite("TLS_ECDH_RSA_WITH_AES_128_CBC_SHA256", 49193, 14, 3, "AES", 128, 1, 12, 771);
            EcdhRsaAes256CbcSha384 = new CipherSuite("TLS_ECDH_RSA_WITH_AES_256_CBC_SHA384", 49194, 14, 4, "AES", 256, 2, 12, 771);

            EcdheEcdsaAes128GcmSha256 = new CipherSuite("TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256", 49195, 11, 3, "AES-GCM", 128, 1, 12, 771);
            EcdheEcdsaAes256GcmSha384 = new CipherSuite("TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384", 49196, 11, 4, "AES-GCM", 256, 2, 12, 771);
            EcdhEcdsaAes128GcmSha256 = new CipherSuite("TLS_ECDH_ECDSA_WITH_AES_128_GCM_SHA256", 49197, 13, 3, "AES-GCM", 128, 1, 12, 771);
            EcdhEcdsaAes256GcmSha384 = new CipherSuite("TLS_ECDH_ECDSA_WITH_AES_256_GCM_SHA384", 49198, 13, 4, "AES-GCM", 256, 2, 12, 771);
            EcdheRsaAes128GcmSha256 = new CipherSuite("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256", 49199, 12, 3, "AES-GCM", 128, 1, 12, 771);
            EcdheRsaAes256GcmSha384 = new CipherSuite("TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384", 49200, 12, 4, "AES-GCM", 256, 2, 12, 771);
            EcdhRsaAes128GcmSha256 = new CipherSuite("TLS_ECDH_RSA_WITH_AES_128_GCM_SHA256", 49201, 14, 3, "AES-GCM", 128, 1, 12, 771);
            EcdhRsaAes256GcmSha384 = new CipherSuite("TLS_ECDH_RSA_WITH_AES_256_GCM_SHA384", 49202, 14, 4, "AES-GCM", 256, 2, 12, 771);

            // All known cipher suites.
            CipherSuite[] allSuites = { Tls13Aes256Gcm, Tls13ChaCha20, Tls13Aes128Gcm, EcdheEcdsaAes256GcmSha384, EcdheEcdsaAes128GcmSha256, EcdheRsaAes128GcmSha256,
                EcdheRsaAes256GcmSha384, EcdhEcdsaAes256GcmSha384, RsaAes256GcmSha384, RsaAes128GcmSha256, EcdhEcdsaAes128GcmSha256, DheDssAes256GcmSha384,
                DheRsaAes256GcmSha384, EcdhRsaAes256GcmSha384, EcdhRsaAes128GcmSha256, DheRsaAes128GcmSha256, DheDssAes128GcmSha256, DhRsaAes128GcmSha256,
                DhRsaAes256GcmSha384, DhDssAes128GcmSha256, DhDssAes256GcmSha384, EcdheEcdsaAes256CbcSha384, EcdheEcdsaAes128CbcSha256, EcdhEcdsaAes256CbcSha384,
                DheDssAes256CbcSha256, RsaAes256CbcSha256, EcdheRsaAes256CbcSha384, EcdhRsaAes256CbcSha384, DheRsaAes256CbcSha256, DheRsaAes128CbcSha256,
                EcdheRsaAes128CbcSha256, RsaAes128CbcSha256, EcdhEcdsaAes128CbcSha256, EcdhRsaAes128CbcSha256, DheDssAes128CbcSha256, RsaAes256CbcSha,
                EcdheEcdsaAes256CbcSha, EcdheRsaAes256CbcSha, EcdhEcdsaAes256CbcSha, DheRsaAes256CbcSha, EcdhRsaAes256CbcSha, DheDssAes256CbcSha,
                RsaAes128CbcSha, EcdheRsaAes128CbcSha, EcdheEcdsaAes128CbcSha, EcdhEcdsaAes128CbcSha, EcdhRsaAes128CbcSha, DheRsaAes128CbcSha,
                DheDssAes128CbcSha, EcdheEcdsaDes3CbcSha, EcdheRsaDes3CbcSha, EcdhEcdsaDes3CbcSha, EcdhRsaDes3CbcSha, DheRsaDes3CbcSha,
                DheDssDes3CbcSha, RsaDes3CbcSha, RsaDesCbcSha, DheRsaDesCbcSha, DheDssDesCbcSha, RsaRc4128Md5,
                RsaRc4128Sha, DheDssExportDes40CbcSha, DheRsaExportDes40CbcSha, RsaExportDes40CbcSha, DhAnonAes256GcmSha384, DhAnonAes128GcmSha256,
                DhAnonAes256CbcSha256, EcdhAnonAes256CbcSha, DhAnonAes256CbcSha, DhAnonAes128CbcSha256, EcdhAnonAes128CbcSha, DhAnonAes128CbcSha,
                EcdhAnonDes3CbcSha, DhAnonDes3CbcSha, DhAnonDesCbcSha, DhAnonExportDes40CbcSha, DhAnonRc4128Md5 };

            // The default cipher suites in order of preference.
            CipherSuite[] preferredSuites = { Tls13Aes256Gcm, Tls13ChaCha20, Tls13Aes128Gcm, EcdheEcdsaAes256GcmSha384, EcdheEcdsaAes128GcmSha256, EcdheRsaAes128GcmSha256,
                EcdheRsaAes256GcmSha384, EcdhEcdsaAes256GcmSha384, RsaAes256GcmSha384, RsaAes128GcmSha256, EcdhEcdsaAes128GcmSha256, DheRsaAes256GcmSha384,
                EcdhRsaAes256GcmSha384, EcdhRsaAes128GcmSha256, DheRsaAes128GcmSha256, EcdheEcdsaAes256CbcSha384, EcdheEcdsaAes128CbcSha256, EcdhEcdsaAes256CbcSha384,
                RsaAes256CbcSha256, EcdheRsaAes256CbcSha384, EcdhRsaAes256CbcSha384, DheRsaAes256CbcSha256, DheRsaAes128CbcSha256, EcdheRsaAes128CbcSha256,
                RsaAes128CbcSha256, EcdhEcdsaAes128CbcSha256, EcdhRsaAes128CbcSha256, RsaAes256CbcSha, EcdheEcdsaAes256CbcSha, EcdheRsaAes256CbcSha,
                EcdhEcdsaAes256CbcSha, DheRsaAes256CbcSha, EcdhRsaAes256CbcSha, RsaAes128CbcSha, EcdheRsaAes128CbcSha, EcdheEcdsaAes128CbcSha,
                EcdhEcdsaAes128CbcSha, EcdhRsaAes128CbcSha, DheRsaAes128CbcSha, EcdheEcdsaDes3CbcSha, EcdheRsaDes3CbcSha, EcdhEcdsaDes3CbcSha,
                EcdhRsaDes3CbcSha, DheRsaDes3CbcSha, RsaDes3CbcSha };

            // Both collections were just created empty by the field initializers, so they hold
            // nothing but what the loops below add.
            tls12CipherSuites.Clear();
            cipherSuiteList.Clear();

            // Fill the list of all known cipher suites, keyed by code.
            foreach (CipherSuite item in allSuites)
            {
                // If two suites in allSuites shared a code, the later one would replace the
                // earlier under the same key.
                cipherSuiteList[item.GetSuiteId()] = item;
            }

            // Fill the list of default cipher suites, sorted by preference.
            foreach (CipherSuite item in preferredSuites)
            {
                // The order of preferredSuites is kept, and FilterSuiteIds returns that order when
                // the caller passes "*". DSS, anonymous, static non-EC DH, single-DES, RC4 and
                // export suites are left out.
                tls12CipherSuites.Add(item);
            }
        }

        /// <summary>
        /// Cipher Suite for use in TLS negotiation, usable from SSL 3.0 on.
        /// </summary>
        /// <param name="anAlgName">Algorithm name as found in the TLS spec.</param>
        /// <param name="aCipherSuiteCode">Code uniquely identifying the suite.</param>
        /// <param name="aKeyExchange">Key exchange protocol being used.</param>
        /// <param name="aMacAlg">Message Authentication algorithm being used.</param>
        /// <param name="anEncAlgName">Encryption algorithm name.</param>
        /// <param name="anEncAlgKeyLen">Number of bits of the key for the encryption algorithm.</param>
        /// <param name="someSequenceOrder">Sequence order of the suite.</param>
        /// <param name="aKeyMaterial">Key material value of the suite.</param>
        public CipherSuite(String anAlgName, int aCipherSuiteCode, int aKeyExchange, int aMacAlg, String anEncAlgName, int anEncAlgKeyLen, int someSequenceOrder, int aKeyMaterial) : 
            this(anAlgName, aCipherSuiteCode, aKeyExchange, aMacAlg, anEncAlgName, anEncAlgKeyLen, someSequenceOrder, aKeyMaterial, 768)
        {
         }
        /// <summary>
        /// Stores the values as given, except the key length, which it converts from bits to bytes.
        /// Nothing cryptographic is created until Initialize.
        /// </summary>
        public CipherSuite(String anAlgName, int aCipherSuiteCode, int aKeyExchange, int aMacAlg, String anEncAlgName, int anEncAlgKeyLen, int someSequenceOrder, int aKeyMaterial, int aMinimumTLSVersion)
        {
            this.algName = anAlgName;
            this.cipherSuiteCode = aCipherSuiteCode;
            this.keyExchange = aKeyExchange;
            this.macAlg = aMacAlg;
            this.sequenceOrder = someSequenceOrder;
            this.keyMaterial = aKeyMaterial;
            this.encAlgName = anEncAlgName;
            // Integer division: 256 gives 32, 192 gives 24 and 40 gives 5. Every key size in the
            // table is a multiple of 8, so Copy restores the same bit count.
            this.exportableKeyLen = anEncAlgKeyLen / 8;
            this.minSsl = aMinimumTLSVersion;
        }

        /// <summary>
        /// Prepares a copy for record protection by creating the cipher, configuring it and then
        /// creating the HMAC. It must run before any key, MAC, block-size or transform method,
        /// because those use encAlgorithm or macAlgorithm.
        /// </summary>
        public void Initialize(bool enableFIPS)
        {
            // Instantiate the encryption algorithm...
            this.encAlgorithm = createSymmetricAlgorithm(this.encAlgName, enableFIPS);
            // A null from the factory means the name is unsupported, and the exception keeps Copy
            // from returning a half-built suite.
            if (this.encAlgorithm == null)
            {
                throw new System.Security.Cryptography.CryptographicException("Cipher Algorithm '" + this.encAlgName + "' not supported");
            }
            else
            {
                // IsAead tests the algorithm object just created. Block ciphers get CBC with no
                // padding, so data given to their transforms must already fill whole blocks.
                if (!IsAead())
                {
                    CryptoUtilities.SetCipherMode(this.encAlgorithm, CipherMode.CBC);
                    CryptoUtilities.SetPaddingMode(this.encAlgorithm, PaddingMode.None);
                }
                else if (this.encAlgorithm is PrimitiveGcmCipher)
                {
                    (this.encAlgorithm as PrimitiveGcmCipher).SetStateFlag(true);
                }
            }
            // ... and its corresponding hash algorithm
            this.macAlgorithm = CreateMacInstance();
        }

        /// <summary>
        /// Returns the cipher name as passed to the constructor, not a name read from the algorithm
        /// object.
        /// </summary>
        public String GetCipherName() { return this.encAlgName; }
        /// <summary>
        /// Returns null until Initialize has run.
        /// </summary>
        public SymmetricAlgorithm GetCipher() { return this.encAlgorithm; }
        /// <summary>
        /// Get the length in bytes of the MAC.
        /// </summary>
        public int GetMacLength() { return CryptoUtilities.GetHashSize((HashAlgorithm)this.macAlgorithm) / 8; }
        /// <summary>
        /// Block size in bits, read from the algorithm object, so it needs an initialized copy;
        /// GetExplicitNonceLength divides it by 8.
        /// </summary>
        public int GetBlockSize() { return this.encAlgorithm.BlockSize;}
        /// <summary>
        /// Key length in bytes, e.g. 32 for the AES-256 suites and 24 for 3DES.
        /// </summary>
        public int GetKeyLength() { return this.exportableKeyLen; }

        /// <summary>
        /// Suites accepted by IsDesFamily return 8 when the cipher name is exactly "DES" and 16
        /// otherwise. All four such suites in the table use "DES", so they get 8. Every other suite
        /// returns its key length in bytes, e.g. 16 for AES-128.
        /// </summary>
        public int GetBlockOrMacLength() {
            if(IsDesFamily())
                return ((this.GetCipherName().Equals("DES")) ? 8 : 16);

            return this.GetKeyLength();
        }

        /// <summary>
        /// 12 for the TLS 1.3 suites, otherwise the cipher block size in bytes.
        /// </summary>
        public int GetExplicitNonceLength()
        {
            // The three TLS 1.3 codes 0x1301–0x1303 use a fixed 12-byte nonce.
            if (this.cipherSuiteCode == 0x1301 || this.cipherSuiteCode == 0x1302 || this.cipherSuiteCode == 0x1303)
                return 12;

            // Otherwise one cipher block: AES's 128-bit block gives 16, and 3DES or DES with a
            // 64-bit block gives 8. This path needs an initialized copy.
            return (this.GetBlockSize() / 8);
        }

        /// <summary>
        /// Gets the key exchange used by the given cipher suite
        /// </summary>
        /// <returns>A value representing the key exchange</returns>
        public int GetKeyExchangeType()
        {
            return this.keyExchange;
        }

        /// <summary>
        /// Translates the key-exchange code into a label; SelectSuite uses the "DH" result to skip
        /// static DH suites.
        /// </summary>
        public string GetKeyExchangeName() {
            switch (GetKeyExchangeType()) {
                case 1:
                case 2: return "RSA";
                case 3:
                case 4: return "DH";
                // Codes 13 and 14 are static ECDH, the same set IsEcdhStatic uses apart from code
                // 15.
                case 13: case 14: return "ECDH";
                case 5: case 6: case 7:
                case 8: return "DH Ephemeral";
                case 11: return "ECDH Ephemeral ECDSA";
                case 12: return "ECDH Ephemeral RSA";
                case 9:
                case 10: return "DH Anonymous";
                case 15: return "ECDH Anonymous";
            }
            // Code 0, which the TLS 1.3 suites carry, and any other unlisted code give null.
            return null;
        }

        // Sets the key and, when given, the initialization vector of the encryption algorithm.
        public void InitializeCipher(byte[] clientKey, byte[] aValue)
        {
            // The IV is set only when a non-empty array is given, so null or an empty array leaves
            // the algorithm's current IV in place.
            if (aValue != null && aValue.Length != 0) CryptoUtilities.SetIV(this.encAlgorithm, aValue);
            // The key is set after the IV. For the standard .NET algorithms a transform takes key
            // and IV when it is created, and GetEncryptor and GetDecryptor create theirs only
            // once. Both values must therefore be set before the first call to either.
            CryptoUtilities.SetKey(encAlgorithm, clientKey);
        }

        /// <summary>
        /// Reads the value through CryptoUtilities.GetKey on encAlgorithm. The separate initVector
        /// buffer is returned by GetIvBuffer.
        /// </summary>
        public byte[] GetIv() {
            return CryptoUtilities.GetKey(this.encAlgorithm);
        }

        public void SetMacKey(byte[] clientMacSecret)
        {
            // Needs Initialize to have created macAlgorithm; the key applies to every later
            // ComputeMac call on this object.
            CryptoUtilities.SetHashKey(this.macAlgorithm, clientMacSecret);
            // The caller's array is kept by reference, so later changes to it show through
            // GetMacKey.
            this.macKey = clientMacSecret;
        }

        public void SetIvBuffer(byte[] iv)
        {
            // Stored by reference and only handed back by GetIvBuffer.
            this.initVector = iv;
        }

        public byte[] GetIvBuffer()
        {
            return this.initVector;
        }

        public int GetTagSize()
        {
            // 16 bytes, matching the 128-bit tag length UpdateAeadState passes to the AEAD
            // transforms; CBC and RC4 suites get zero.
            return IsAead() ? 16 : 0;
        }

        public byte[] GetMacKey()
        {
            return this.macKey;
        }

        public bool IsRc4()
        {
            // Exact, case-sensitive comparison with the stored cipher name.
            return GetCipherName().Equals("RC4");
        }

        public bool IsAead() {
            // Decided by the type of the created algorithm, not by the name. On a template, whose
            // encAlgorithm is null, both tests are false.
            return (this.encAlgorithm is IAeadCipher) || (this.encAlgorithm is AeadCipher);
        }

        /// <summary>
        /// Gets the encryptor for this cipherSuite.
        /// </summary>
        public ICryptoTransform GetEncryptor() {
            // Created once per object. Every later record reuses the same transform, which lets a
            // CBC transform carry its chaining state from one call to the next.
            if (cryptoEncrypt == null)
                cryptoEncrypt = encAlgorithm.CreateEncryptor();

            return cryptoEncrypt;
        }
        /// <summary>
        /// Gets the decryptor for this cipherSuite.
        /// </summary>
        public ICryptoTransform GetDecryptor() {
            // Same once-only creation as GetEncryptor, with its own separate transform object.
            if (cryptoDecrypt == null)
                cryptoDecrypt = encAlgorithm.CreateDecryptor();

            return cryptoDecrypt;
        }

        /// <summary>
        /// Gets a byte array that represents the padding to be used in the MAC calculation. 0x36 is the inner pad, while 0x5c is the outer pad.
        /// </summary>
        /// <returns>Padding in a byte[]</returns>
        public byte[] GetInnerPad()
        {
            // Only MAC code 1 (MD5) gets the 48-byte pad; SHA1 and every other code, SHA256
            // included, get the 40-byte pad.
            if (macAlg == 1)
                return InnerPadMd5;

            return InnerPadSha1;
        }
        /// <summary>
        /// Chooses the outer pad by the same rule as GetInnerPad: 48 bytes for code 1, otherwise
        /// 40.
        /// </summary>
        public byte[] GetOuterPad() {
            if(macAlg == 1)
                return OuterPadMd5;

            return OuterPadSha1;
        }

        /// <summary>
        /// Gets the name of the hash used by this suite.
        /// </summary>
        /// <returns>Null if an unknown algorithm is indicated, else a name like MD5, SHA1 or SHA256</returns>
        public string GetHashName() {
            switch (macAlg)
            {
                case 1:
                    return "MD5";
                case 2:
                    return "SHA1";
                case 3:
                    return "SHA256";
                case 4:
                    return "SHA384";
                // SHA512 has a name here but no HMAC in GetHmacName, and no suite in the table
                // uses code 5.
                case 5:
                    return "SHA512";
            }
            // Unknown MAC codes, including 0, give null.
            return null;
        }

        /// <summary>
        /// Returns the minimum protocol version (minSsl), e.g. 771 for the GCM suites.
        /// </summary>
        public int GetSuiteFlags() { return this.minSsl; }

        /// <summary>
        /// The raw MAC code, in the form the static HMAC helpers below take as their first
        /// argument.
        /// </summary>
        public int GetMacId() { return this.macAlg; }

        /// <summary>
        /// Gets the HMAC algorithm name for a MAC algorithm value, or an empty string if unknown.
        /// </summary>
        public static string GetHmacName(int macAlg)
        {
            // Names passed to the HMAC factory. Code 5 and unknown codes fall through to the empty
            // string, which createSHAStandardHMAC turns into null.
            switch (macAlg)
            {
                case 1:
                    return "HMACMD5";
                case 2:
                    return "HMACSHA1";
                case 3:
                    return "HMACSHA256";
                case 4:
                    return "HMACSHA384";
            }
            return "";
        }

        public byte[] ComputeMac(byte[] input)
        {
            // HMAC over the whole input with the key from SetMacKey; it needs an initialized copy
            // whose MAC code has an HMAC.
            return this.macAlgorithm.ComputeHash(input);
        }

        public void UpdateAeadState(byte[] nonce, byte[] additionalData, byte[] tag)
        {
            // Non-AEAD suites ignore the call, so a caller can make it for every record whatever
            // the suite.
            if (!IsAead()) return;
            // The managed AEAD ciphers (AeadCipher) hand out transforms of the common bases.
            if (tag != null && tag.Length != 0)
            {
                // A non-empty tag prepares the decryptor for the next DecryptBlock. It receives
                // nonce, additional data, tag and a 128-bit tag length through whichever of the
                // two transform types it is.
                if (GetDecryptor() is ChainedBlockTransformWide)
                    ((ChainedBlockTransformWide)GetDecryptor()).BeginMessage(nonce, additionalData, tag, 128);
                else
                    ((AeadDecryptor)GetDecryptor()).SetAuthData(nonce, additionalData, tag, 128);
            }
            else
            {
                // Without a tag the encryptor is prepared instead, and it produces the tag that
                // EncryptBlock appends. A transform of neither expected type makes the cast throw
                // InvalidCastException.
                if (GetEncryptor() is BlockTransformBase)
                    ((BlockTransformBase)GetEncryptor()).BeginMessage(nonce, additionalData, 128);
                else
                    ((AeadEncryptor)GetEncryptor()).SetAuthData(nonce, additionalData, 128);
            }
        }

        /// <summary>
        /// Encrypts one record body with the cached encryptor. For AEAD suites it relies on
        /// UpdateAeadState having set this record's nonce and additional data, and it needs
        /// InitializeCipher before the first call.
        /// </summary>
        public byte[] EncryptBlock(byte[] input)
        {
            ICryptoTransform transform = GetEncryptor();
            // For CBC and RC4 the result is written back into the input array, so the caller's
            // buffer is overwritten and the same array is returned.
            byte[] output = input;
            if (IsAead())
            {
                // AEAD output is the ciphertext followed by the tag; e.g. 100 input bytes give 116
                // bytes with the 16-byte tag.
                byte[] encrypted = transform.TransformFinalBlock(input, 0, input.Length);
                // The tag is read from whichever of the two stream-transform interfaces the
                // encryptor implements.
                output = TlsUtilities.ConcatBytes(encrypted, transform is IStreamCryptoTransform ? ((IStreamCryptoTransform)transform).GetTag() : ((ICryptoStreamTransform)transform).GetTag());
            }
            else
            {
                // With padding off, a block cipher's TransformBlock needs input.Length to be a
                // whole multiple of the block size, e.g. 16 for AES.
                transform.TransformBlock(input, 0, input.Length, output, 0);
            }
            return output;
        }

        /// <summary>
        /// Decrypts with the cached decryptor. For AEAD suites the nonce, additional data and tag
        /// were handed over earlier through UpdateAeadState.
        /// </summary>
        public byte[] DecryptBlock(byte[] input)
        {
            ICryptoTransform transform = GetDecryptor();
            byte[] output = input;
            if (IsAead())
            {
                // AEAD input goes through TransformFinalBlock in one call, and the array it
                // returns becomes the result.
                output = transform.TransformFinalBlock(input, 0, input.Length);
            }
            else
            {
                // CBC and RC4 decrypt in place, overwriting the input array and returning it.
                transform.TransformBlock(input, 0, input.Length, output, 0);
            }
            return output;
        }

        public string GetSuiteName()
        {
            return this.algName;
        }

        /// <summary>
        /// The same value the static constructor uses as the template's key in cipherSuiteList.
        /// </summary>
        public int GetSuiteId()
        {
            return this.cipherSuiteCode;
        }

        /// <summary>
        /// Codes 9 and 10 are anonymous DH and 15 is anonymous ECDH. SelectSuite accepts these
        /// without a certificate when none is required.
        /// </summary>
        public bool IsAnonymousDh()
        {
            return keyExchange == 9 || keyExchange == 10 || keyExchange == 15;
        }

        /// <summary>
        /// Accepts codes 1, 2, 4, 7, 8 and 12, the exchanges SelectSuite pairs with an RSA
        /// certificate (key algorithm 1). Static ECDH with RSA (14) is not included.
        /// </summary>
        public bool IsRsaKeyExchange()
        {
            return keyExchange == 1 || keyExchange == 2 || keyExchange == 4 || keyExchange == 7 || keyExchange == 8 || keyExchange == 12;
        }

        /// <summary>
        /// Accepts codes 3, 5 and 6, meaning DH with a DSS certificate, static or ephemeral,
        /// including the DHE-DSS export suite.
        /// </summary>
        public bool IsDhDss()
        {
            return keyExchange == 3 || keyExchange == 5 || keyExchange == 6;
        }

        /// <summary>
        /// True for key-exchange codes 2, 6, 8 and 10, which in the table belong only to the four
        /// EXPORT_WITH_DES40 suites. FilterSuiteIds and SelectSuite use it to drop those suites
        /// when allowExport is false.
        /// </summary>
        public bool IsDesFamily()
        {
            return keyExchange == 2 || keyExchange == 8 || keyExchange == 6 || keyExchange == 10;
        }

        /// <summary>
        /// True for codes 11 to 15, covering ephemeral, static and anonymous ECDH.
        /// </summary>
        public bool IsEcdhKeyExchange()
        {
            return IsEcdheEphemeral() || IsEcdhStatic();
        }

        /// <summary>
        /// Includes code 15 (anonymous ECDH) along with the static codes 13 and 14.
        /// </summary>
        public bool IsEcdhStatic()
        {
            return keyExchange == 13 || keyExchange == 14 || keyExchange == 15;
        }

        /// <summary>
        /// Codes 11 (with ECDSA) and 12 (with RSA) only.
        /// </summary>
        public bool IsEcdheEphemeral()
        {
            return keyExchange == 11 || keyExchange == 12;
        }

        /// <summary>
        /// Compares each allowed name with the suite name, ignoring case. An empty array returns
        /// false, and a null array throws on Length.
        /// </summary>
        public bool MatchesAnyName(string[] names)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (ByteArrayHelper.SameIgnoringCase(names[i], this.algName)) return true;
            }
            return false;
        }

        public int GetVersionFlag(int version)
        {
            // Compares the whole value with 771 but only the low 16 bits in the other two tests.
            // E.g. version 771 with a SHA384 suite gives 2, and 769 gives 0.
            if (version == 771 || HandshakeState.IsTls13Value((short)(version & 65535)) || (version & 65535) == 65277)
                return this.sequenceOrder;

            return 0;
        }

        public int GetMinVersion()
        {
            // Returns keyMaterial, which is 12 for every pre-1.3 suite in the table and 0 for the
            // TLS 1.3 suites.
            return this.keyMaterial;
        }

        /// <summary>
        /// Gets the cipher suite code corresponding to the specified algorithm name.
        /// </summary>
        /// <param name="name">The name of the ciphersuite (eg. TLS_RSA_WITH_AES_128_CBC_SHA256)</param>
        /// <param name="enableFIPS">Specifies whether only the supported suites are allowed</param>
        /// <returns>The code, or -1 if not found or not allowed</returns>
        public static int GetSuiteId(String name, bool enableFIPS)
        {
            // With FIPS, the name is upper-cased with the invariant culture before the
            // supported-list check, so case does not matter for that check.
            if (enableFIPS && !getSupportedCipherSuites().Contains(name.ToUpper(System.Globalization.CultureInfo.InvariantCulture)))
            {
                return -1;
            }

            // The lookup itself is case-sensitive: "tls_rsa_with_aes_256_cbc_sha" passes the FIPS
            // check above, but it is not found here and the method returns -1.
            CipherSuite tmp = getCipherSuiteFromName(name);
            if (tmp == null)
                return -1;
            return tmp.cipherSuiteCode;
        }

        /// <summary>
        /// Builds the ordered codes to offer. It starts from the default preference list, or, when
        /// no "*" is present, from the names in preferredSuites. It then removes export suites,
        /// suites above maxVersion and, when enabledProtocols is 12288, every pre-1.3 suite. With
        /// FIPS it also removes names missing from the supported list. preferredSuites must not be
        /// null.
        /// </summary>
        public static int[] FilterSuiteIds(String preferredSuites, int maxVersion, bool allowExport, int enabledProtocols, bool enableFIPS)
        {
            ObjectList list = new ObjectList();
            // Copies the shared list so the removals below never change tls12CipherSuites.
            for(int i = 0; i < tls12CipherSuites.Count; i++)
            {
                list.Add(tls12CipherSuites[i]);
            }
            // A "*" anywhere in the string selects the defaults, even when names appear next to
            // it.
            if (preferredSuites.IndexOf("*", StringComparison.Ordinal) == -1)
            {
                String[] preferred = ByteArrayHelper.SplitAll(preferredSuites, ";", true);
                // Named suites replace the defaults entirely in the caller's order. Unknown names
                // are dropped, and a name given twice is added twice.
                list = new ObjectList();
                for (int i = 0; i < preferred.Length; i++)
                {
                    // Exact-case lookup, so names must match the table's spelling.
                    CipherSuite tmp = getCipherSuiteFromName(preferred[i]);
                    if (tmp != null)
                    {
                        list.Add(tmp);
                    }
                }
            }

            // Uses IsDesFamily, which removes the four 40-bit DES export suites.
            if (!allowExport)
            {
                ObjectList tmp = list;
                list = new ObjectList();
                for (int i = 0; i < tmp.Count; i++)
                {
                    CipherSuite nh = (CipherSuite)tmp[i];
                    if (!nh.IsDesFamily())
                        list.Add(nh);
                }
            }

            // Now remove any suites which would not be permitted for the given versions.
            for (int i = (list.Count) - 1; i >= 0; i--)
            {
                // Walking backwards means each RemoveAt only shifts entries that were already
                // checked.
                CipherSuite nh = (CipherSuite) list[i];
                // E.g. maxVersion 771 removes the three TLS 1.3 suites (772). maxVersion 769 also
                // removes every SHA256, SHA384 and GCM suite (771).
                if(nh.minSsl > maxVersion)
                {
                    list.RemoveAt(i);
                }
                else if(enabledProtocols == 12288)
                {
                    // For that protocol value only suites with minimum 772, the TLS 1.3 suites,
                    // remain.
                    if (nh.minSsl < 772)
                    {
                        list.RemoveAt(i);
                    }
                }
            }

            // The FIPS filter compares exact names, so ChaCha20 and any suite outside the chosen
            // supported list are removed.
            if (enableFIPS) {
                for(int i = list.Count-1; i >= 0; i--) {
                    CipherSuite tmp = (CipherSuite)list[i];
                    if(!getSupportedCipherSuites().Contains(tmp.algName))
                    {
                        list.RemoveAt(i);
                    }
                }
            }

             // Copies the surviving codes in list order; if nothing survives, an empty array is
             // returned.
             int[] retVal = new int[list.Count];
             
             for(int i = 0; i < retVal.Length; i++)
             {
                 retVal[i] = ((CipherSuite)list[i]).cipherSuiteCode;
             }
             return retVal;
        }

        /// <summary>
        /// Returns an initialized copy of the cipher suite with the given code, or null if unknown.
        /// </summary>
        public static CipherSuite FindSuiteById(int code, bool enableFIPS)
        {
            // An unknown code gives null from the Hashtable.
            CipherSuite template = (CipherSuite)cipherSuiteList[code];
            // Each call returns a new, initialized object, so callers of this method share no
            // cipher, MAC or transform state with each other or with the template.
            if (template != null) return template.Copy(enableFIPS);

            return null;
        }

        /// <summary>
        /// Picks the first offered suite that is allowed and fits the certificate, or null if none does.
        /// </summary>
        public static CipherSuite SelectSuite(int[] offeredIds, Certificate4 certificate, ObjectList clientGroups, String allowedSuites, bool certificateRequired, bool allowExport, bool preferTls13, int maxVersion)
        {
            // A "*" in allowedSuites admits every default-list suite. The split names are then
            // unused, because MatchesAnyName is consulted only without "*".
            bool allowAll = allowedSuites.IndexOf("*", StringComparison.Ordinal) >= 0;
            String[] allowedNames = ByteArrayHelper.SplitAll(allowedSuites, ";", true);
            ObjectList candidates = new ObjectList();
            // Stays -1 unless the certificate's key algorithm code is 3 or 4. In those cases the
            // EC or Ed key's curve is converted to its TLS group id.
            int certificateCurve = -1;
            if (certificate != null && certificate.GetKeyAlgorithmCode() == 3)
            {
                certificateCurve = EcdhKeyExchange.ToTlsCurveId(((EcCurveInfo)KeyCertificateCodec.GetEcKeyObject(certificate)).curveId);
            }
            else if (certificate != null && certificate.GetKeyAlgorithmCode() == 4)
            {
                certificateCurve = EcdhKeyExchange.ToTlsCurveId(((EcCurveInfo)KeyCertificateCodec.GetEdKeyObject(certificate)).curveId);
            }

            // groupSupported means the client lists at least one group that SslEngine.IsDheGroup
            // accepts. certificateCurveSupported means the certificate's curve is among the
            // client's groups. A null clientGroups leaves both false.
            bool groupSupported = false;
            bool certificateCurveSupported = false;
            for (int i = 0; clientGroups != null && i < clientGroups.Count; i++)
            {
                int group = (int)clientGroups[i];
                if (SslEngine.IsDheGroup(group)) groupSupported = true;
                if (group == certificateCurve) certificateCurveSupported = true;
            }

            // Walks the offered codes in the order given, so among acceptable suites the offer's
            // order decides.
            for (int i = 0; i < offeredIds.Length; i++)
            {
                CipherSuite suite = (CipherSuite)cipherSuiteList[offeredIds[i]];
                // Codes without a template are skipped.
                if (suite == null) continue;
                // Static DH suites (codes 3 and 4) are never chosen.
                if (ByteArrayHelper.SameIgnoringCase(suite.GetKeyExchangeName(), "DH")) continue;
                // Without allowExport, the four export suites accepted by IsDesFamily are skipped.
                if (!allowExport && suite.IsDesFamily()) continue;
                // Without "*", the suite name must appear in allowedSuites, compared ignoring
                // case.
                if (!allowAll && !suite.MatchesAnyName(allowedNames)) continue;
                // With "*", the suite must still be in the default preference list, which excludes
                // DSS, anonymous, static non-EC DH and RC4 suites.
                if (allowAll && !isCipherSuiteInList(suite.GetSuiteName())) continue;

                // Anonymous suites qualify with or without a certificate, but only when no
                // certificate is required.
                if (suite.IsAnonymousDh() && !certificateRequired)
                {
                    candidates.Add(suite);
                }
                else if (certificate != null)
                {
                    int keyAlgorithm = certificate.GetKeyAlgorithmCode();
                    // When TLS 1.3 is preferred, TLS 1.3 suites qualify whatever the key type, but
                    // only in this branch, which needs a certificate.
                    if (preferTls13 && suite.minSsl == 772)
                    {
                        candidates.Add(suite);
                    }
                    else if (keyAlgorithm == 1 && suite.IsRsaKeyExchange())
                    {
                        // Key algorithm 1 pairs with the exchanges accepted by IsRsaKeyExchange.
                        candidates.Add(suite);
                    }
                    else if (keyAlgorithm == 2 && suite.IsDhDss())
                    {
                        // Key algorithm 2 pairs with the DSS exchanges accepted by IsDhDss.
                        candidates.Add(suite);
                    }
                    else if ((keyAlgorithm == 3 || keyAlgorithm == 4) && suite.IsEcdhKeyExchange() && groupSupported)
                    {
                        // EC or Ed certificates need an ECDH suite and a client group accepted by
                        // IsDheGroup. Static ECDH also needs the certificate's own curve in the
                        // client's list.
                        if (!suite.IsEcdhStatic() || certificateCurveSupported) candidates.Add(suite);
                    }
                }
            }

            if (candidates.Count > 0)
            {
                // First pass: the earliest TLS 1.3 candidate wins, and maxVersion is not checked
                // for it.
                if (preferTls13)
                {
                    for (int i = 0; i < candidates.Count; i++)
                    {
                        CipherSuite candidate = (CipherSuite)candidates[i];
                        if (candidate.minSsl == 772) return candidate;
                    }
                }
                // Otherwise the earliest candidate whose minimum version fits wins. E.g. with
                // maxVersion 769, a GCM suite (771) offered first is passed over for a later ECDHE
                // CBC-SHA suite (769).
                for (int i = 0; i < candidates.Count; i++)
                {
                    CipherSuite candidate = (CipherSuite)candidates[i];
                    if (candidate.minSsl <= maxVersion) return candidate;
                }
            }
            // Null when no suite qualified or none fits within maxVersion.
            return null;
        }

        public override String ToString() {
            // The name followed by the code in hex, formatted by ByteArrayHelper.ToHexDigits.
            return this.algName + " (0x" + ByteArrayHelper.ToHexDigits((long)cipherSuiteCode, 2, false) + ")";
        }

        /// <summary>
        /// Returns a copy of this cipher suite that has been initialized to be used in encryption.
        /// </summary>
        public CipherSuite Copy(bool enableFIPS)
        {
            // The key length is converted back to bits because the constructor divides by 8 again;
            // e.g. 5 bytes goes back to 40.
            CipherSuite retVal = new CipherSuite(this.algName, this.cipherSuiteCode, this.keyExchange, this.macAlg, this.encAlgName, this.exportableKeyLen * 8, this.sequenceOrder, this.keyMaterial, this.minSsl);
            // Initialize throws CryptographicException for an unsupported cipher, in which case no
            // copy is returned.
            retVal.Initialize(enableFIPS);

            return retVal;
        }

        /// <summary>
        /// Gets the KeyedHashAlgorithm corresponding with the macAlg value defined in this cipherSuite.
        /// </summary>
        public KeyedHashAlgorithm CreateMacInstance()
        {
            // Returns a new HMAC instance for this suite's MAC code, or null when GetHmacName has
            // no name for it.
            return createSHAStandardHMAC(this.macAlg);
        }

        /// <summary>
        /// Creates a KeyedHashAlgorithm for a MAC algorithm value.
        /// </summary>
        /// <returns>HMACMD5, HMACSHA1, HMACSHA256 or HMACSHA384, or null if the value is unknown</returns>
        private static KeyedHashAlgorithm createSHAStandardHMAC(int macAlg)
        {
            String name = GetHmacName(macAlg);
            // An empty name marks an unsupported code, so null is returned without calling the
            // factory.
            if (ByteArrayHelper.IsEmptyText(name))
            {
                return null;
            }

            return createHMAC(name);            
        }

        /// <summary>
        /// On Windows it first asks for the mode-specific implementation, and any exception there
        /// is swallowed. It then falls back to the portable CreateKeyedHashAlgorithm. A null from
        /// the first factory is returned as it is.
        /// </summary>
        private static KeyedHashAlgorithm createHMAC(String name)
        {
            try
            {
                if (CryptoBase.IsWindowsPlatform())
                    return CryptoUtilities.CreateKeyedHashAlgorithmByMode(name, true);
            }catch(Exception)
            {
            }

            return CryptoUtilities.CreateKeyedHashAlgorithm(name);
        }

        /// <summary>
        /// With FIPS it first calls CreateSymmetricAlgorithmWithKeySize(name, 2). A failure or a
        /// null result falls back to the plain factory, and a null from that tells Initialize the
        /// name is unsupported.
        /// </summary>
        private static SymmetricAlgorithm createSymmetricAlgorithm(String name, bool enableFIPS)
        {
            SymmetricAlgorithm validEncAlgorithm = null;
            if(enableFIPS) {
                try {
                    validEncAlgorithm = CryptoUtilities.CreateSymmetricAlgorithmWithKeySize(name, 2);
                }catch(Exception) {}
            }

            if(validEncAlgorithm == null) {
                validEncAlgorithm = CryptoUtilities.CreateSymmetricAlgorithm(name);
            }

            return validEncAlgorithm;
        }

        private static CipherSuite getCipherSuiteFromName(String name)
        {
            // Linear scan over all templates comparing names exactly, with case. It returns an
            // uninitialized template, or null if nothing matches.
            IDictionaryEnumerator enumerator = cipherSuiteList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                int key = (int)enumerator.Key;

                CipherSuite currCipherSuite = (CipherSuite)cipherSuiteList[key];
                if(name.Equals(currCipherSuite.GetSuiteName()))
                {
                    return currCipherSuite;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks whether the name is one of the default cipher suites.
        /// </summary>
        private static Boolean isCipherSuiteInList(String name)
        {
            // Searches the default preference list ignoring case; SelectSuite uses it when
            // allowedSuites contains "*".
            for(int i = 0; i < tls12CipherSuites.Count; i++)
            {
                CipherSuite tmp = (CipherSuite) tls12CipherSuites[i];
                if (ByteArrayHelper.SameIgnoringCase(name, tmp.GetSuiteName()))
                    return true;
            }

            return false;
        }

        // Computes an HMAC of the input with the given key.
        public static byte[] ComputeHmac(int macAlg, byte[] key, byte[] input) {
            // A fresh HMAC is created for every call, so separate calls share no state.
            System.Security.Cryptography.KeyedHashAlgorithm hashAlg = createSHAStandardHMAC(macAlg);

            CryptoUtilities.SetHashKey(hashAlg, key);
            byte[] result = hashAlg.ComputeHash(input);

            return result;
        }

        /// <summary>
        /// Expansion in the HKDF-Expand style: block T(i) = HMAC(key, T(i-1) || info || i) with
        /// T(0) empty, appended until length bytes exist. A length of 0 or less yields exactly one
        /// hash-length block.
        /// </summary>
        public static byte[] ComputePHash(int macAlg, byte[] key, byte[] info, int length)
        {
            try
            {
                System.Security.Cryptography.KeyedHashAlgorithm hashAlg = createSHAStandardHMAC(macAlg);

                // outputLen is the larger of the request and the hash size. It only bounds the
                // loop, because each pass adds a full hash-length block.
                int outputLen = length;
                if (CryptoUtilities.GetHashSize((HashAlgorithm)hashAlg) / 8 > outputLen)
                {
                    outputLen = CryptoUtilities.GetHashSize((HashAlgorithm)hashAlg) / 8;
                }

                // A non-positive length becomes the hash size, e.g. 32 for SHA256.
                if (length <= 0)
                {
                    length = outputLen;
                }

                BitWriter result = new BitWriter();

                byte[] generated = new byte[0];
                // Worked example with SHA256 and length 48: pass 1 gives 32 bytes. Pass 2 hashes
                // T1 || info || 0x02 and reaches 64 bytes, so the loop stops and the first 48
                // bytes are returned.
                for (int i = 1; i <= outputLen; i++)
                {
                    // A new, freshly keyed HMAC object is used for every block.
                    hashAlg = createSHAStandardHMAC(macAlg);

                    CryptoUtilities.SetHashKey(hashAlg, key);
                    // The block input starts with the previous digest, which is empty on the first
                    // pass.
                    BitWriter block = new BitWriter(generated);
                    block.Add(info);
                    // The counter is a single byte holding i mod 256, starting at 1.
                    block.AddByte((byte)(i & 255));
                    byte[] digest = hashAlg.ComputeHash(block.GetBytes());

                    result.Add(digest);

                    // Stops as soon as enough bytes are collected, so the number of passes is
                    // length divided by the hash size, rounded up.
                    if (result.GetLength() >= length) break;

                    generated = digest;
                }

                // Trims the concatenated blocks to exactly length bytes.
                return result.BytesAt(0, length);
            }
            catch (Exception e)
            {
                // Any exception inside the expansion is rethrown as CryptoException wrapping the
                // original.
                throw new CryptoException(e);
            }
        }

        /// <summary>
        /// Serializes the expansion input, the HkdfLabel layout of TLS 1.3: a 16-bit output length,
        /// one byte for the prefix-plus-label length, prefix and label, one byte for the context
        /// length, then the context. E.g. a 6-byte prefix, a 3-byte label and an empty context give
        /// 2 + 1 + 9 + 1 = 13 bytes. Each one-byte length field only holds values up to 255.
        /// </summary>
        public static byte[] BuildPrfSeed(byte[] label, int length, byte[] context, byte[] prefix)
        {
            ByteReader seed = new ByteReader();
            seed.WriteUInt16(length);
            seed.WriteUInt8(prefix.Length + label.Length);
            seed.WriteBytes(prefix);
            seed.WriteBytes(label);
            seed.WriteUInt8(context.Length);
            seed.WriteBytes(context);
            return seed.ToArray();
        }

        public static byte[] ComputePrf(int macAlg, byte[] secret, byte[] label, byte[] context, int length, byte[] prefix)
        {
            // The requested length is both written into the seed and used as the output size, so
            // the two always agree.
            byte[] seed = BuildPrfSeed(label, length, context, prefix);
            return ComputePHash(macAlg, secret, seed, length);
        }

        public static byte[] ComputeTlsPrf(int macAlg, byte[] secret, byte[] label, byte[] context, byte[] prefix)
        {
            // Derives exactly one hash length, e.g. 32 bytes for SHA256 or 48 for SHA384; an HMAC
            // is created only to read its size.
            return ComputePrf(macAlg, secret, label, context, CryptoUtilities.GetHashSize((HashAlgorithm)createSHAStandardHMAC(macAlg)) / 8, prefix);
        }

        public static bool IsEcdheSuiteId(int code)
        {
            // True for 49153–49177 (0xC001–0xC019) and 49187–49202 (0xC023–0xC032). By the name
            // table these ranges also hold static and anonymous ECDH codes, and they leave out the
            // SRP codes 0xC01A–0xC022 between them. E.g. 49199 gives true and 4865 gives false.
            return (code >= 49153 && code <= 49177) || (code >= 49187 && code <= 49202);
        }

        public static bool ContainsEcdheSuite(int[] codes)
        {
            // Returns true at the first code inside the ECDH ranges of IsEcdheSuiteId; an empty
            // array gives false.
            for (int i = 0; i < codes.Length; i++)
            {
                if (IsEcdheSuiteId(codes[i])) return true;
            }
            return false;
        }
    }
}
