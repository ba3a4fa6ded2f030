/*
 * Holds the catalogue of TLS cipher suites as shared CipherSuite2 instances keyed by suite id,
 * plus a separate id-to-display-name table that covers many more ids than have instances. The
 * static constructor registers the instances listed in allSuites and copies a default preference
 * order into enabledSuites; FilterSuiteIds reads both to build an ordered offer list, and
 * SelectSuite reads them to pick one suite from a peer's offered ids. GetSuiteById hands out a
 * fresh clone that Initialize has given a cipher and an HMAC; keys are then set on that clone and
 * records pass through Encrypt and Decrypt. For AEAD ciphers, SetAuthenticationData loads the
 * nonce, additional data and tag into the same cached transforms that Encrypt and Decrypt use.
 * Static HMAC helpers (ComputeHmac, ComputePHash, ComputeTlsPrf, ComputeKeyedPrf) derive keyed
 * output without touching any instance state.
 */
using System;
using System.Collections;
using System.Globalization;
namespace CloudStorage2 {
    /// <summary>
    /// Each instance pairs fixed suite metadata (id, key-exchange code, hash kind, cipher name, key
    /// length, version value) with mutable crypto state. The static instances act as templates, and
    /// CloneInitialized produces the copies that receive a cipher, a MAC, keys and cached
    /// transforms.
    /// </summary>
    internal sealed class CipherSuite2 {
        /// <summary>
        /// Maps suite id to the shared template instance. The static constructor fills it from
        /// allSuites, and GetSuiteById, SelectSuite and FindByName read it. An id with no entry
        /// here can still have a display name in suiteNamesById.
        /// </summary>
        private static Hashtable suitesById = new Hashtable();
        /// <summary>
        /// Preference-ordered list of the suites enabled by default. When the name list contains
        /// "*", FilterSuiteIds copies it and SelectSuite accepts only suites whose names appear in
        /// it.
        /// </summary>
        private static ObjectList2 enabledSuites = new ObjectList2();
        /// <summary>
        /// Id-to-display-name table built by CreateSuitesById; despite that method's name it stores
        /// strings, not suites, and only GetSuiteNameById reads it.
        /// </summary>
        private static Hashtable suiteNamesById = CreateSuitesById();
        /// <summary>
        /// GetApprovedSuiteNames chooses between this list and the next one; the default list is
        /// this strict list plus three 3DES suite names.
        /// </summary>
        private static ObjectList2 strictSuiteNames = CreateStrictSuiteNames();
        private static ObjectList2 defaultSuiteNames = CreateDefaultSuiteNames();
        private string name;
        private int suiteId;
        private int keyExchange;
        private int hashKind;
        private int strength;
        private int securityLevel;
        private string cipherName;
        /// <summary>
        /// Key length in bytes, derived from the constructor's bit count by shifting right three
        /// places.
        /// </summary>
        private int keyLength;
        /// <summary>
        /// HMAC built by Initialize from hashKind. It is null when hashKind has no HMAC name in
        /// GetHmacName, for example kind 5.
        /// </summary>
        private System.Security.Cryptography.KeyedHashAlgorithm mac;
        private byte[] macKey;
        /// <summary>
        /// Created by Initialize and null until then, so IsAead, GetBlockSize, key setting and the
        /// transforms all depend on Initialize having run.
        /// </summary>
        private System.Security.Cryptography.SymmetricAlgorithm cipher;
        /// <summary>
        /// Created lazily by GetEncryptor and GetDecryptor and then reused for every later call, so
        /// authentication data applied through SetAuthenticationData lands on the same object that
        /// Encrypt and Decrypt use.
        /// </summary>
        private System.Security.Cryptography.ICryptoTransform encryptor;
        private System.Security.Cryptography.ICryptoTransform decryptor;
        /// <summary>
        /// Stored by SetIv and returned by GetIv; nothing in this class passes it to the cipher.
        /// </summary>
        private byte[] iv;
        /// <summary>
        /// Version value that FilterSuiteIds and SelectSuite compare against maxVersion. They also
        /// compare it with 772, the value of 0x304, to single out the suites built with 0x304.
        /// </summary>
        private int protocolVersion;
        /// <summary>
        /// Shared pad arrays returned by GetSsl3InnerPad and GetSsl3OuterPad; the MD5 pair is
        /// chosen when hashKind is 1 and the SHA1 pair for every other kind.
        /// </summary>
        public static readonly byte[] Ssl3InnerPadMd5 = { 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36 };
        public static readonly byte[] Ssl3InnerPadSha1 = { 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36 };
        public static readonly byte[] Ssl3OuterPadMd5 = { 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C };
        public static readonly byte[] Ssl3OuterPadSha1 = { 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C, 0x5C };
        /// <summary>
        /// Constructor arguments are name, suite id, key-exchange code, hash kind, cipher name, key
        /// size in bits, strength, security level and, optionally, protocol version. These first
        /// three suites pass key-exchange code 0, which IsRsaKeyExchange, IsDhKeyExchange, IsEcdh
        /// and IsAnonymous all reject, so SelectSuite admits them only through its preferTls13
        /// branch.
        /// </summary>
        internal static readonly CipherSuite2 Tls13Aes128GcmSha256 = new CipherSuite2("TLS_AES_128_GCM_SHA256", 0x1301, 0, 3, "AES-GCM", 128, 1, 0, 0x304);
        internal static readonly CipherSuite2 Tls13Aes256GcmSha384 = new CipherSuite2("TLS_AES_256_GCM_SHA384", 0x1302, 0, 4, "AES-GCM", 256, 2, 0, 0x304);
        internal static readonly CipherSuite2 Tls13ChaCha20Poly1305Sha256 = new CipherSuite2("TLS_CHACHA20_POLY1305_SHA256", 0x1303, 0, 3, "CHACHA20-POLY1305", 256, 1, 0, 0x304);
        /// <summary>
        /// Hash kind 3 maps to HMACSHA256 in GetHmacName and kind 2 to HMACSHA1; a key size of 256
        /// bits becomes a keyLength of 32 bytes.
        /// </summary>
        internal static readonly CipherSuite2 DheRsaAes256CbcSha256 = new CipherSuite2("TLS_DHE_RSA_WITH_AES_256_CBC_SHA256", 0x6b, 7, 3, "AES", 256, 1, 12, 0x303);
        internal static readonly CipherSuite2 DheDssAes256CbcSha256 = new CipherSuite2("TLS_DHE_DSS_WITH_AES_256_CBC_SHA256", 0x6a, 5, 3, "AES", 256, 1, 12, 0x303);
        /// <summary>
        /// Rows without a ninth argument go through the eight-argument constructor and get
        /// protocolVersion 768. That is the smallest version value in this table, so the maxVersion
        /// test in FilterSuiteIds removes them only when maxVersion is below 768.
        /// </summary>
        internal static readonly CipherSuite2 DheRsaAes256CbcSha = new CipherSuite2("TLS_DHE_RSA_WITH_AES_256_CBC_SHA", 0x39, 7, 2, "AES", 256, 1, 12);
        internal static readonly CipherSuite2 DheDssAes256CbcSha = new CipherSuite2("TLS_DHE_DSS_WITH_AES_256_CBC_SHA", 0x38, 5, 2, "AES", 256, 1, 12);
        internal static readonly CipherSuite2 DheRsaAes128CbcSha256 = new CipherSuite2("TLS_DHE_RSA_WITH_AES_128_CBC_SHA256", 0x67, 7, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DheDssAes128CbcSha256 = new CipherSuite2("TLS_DHE_DSS_WITH_AES_128_CBC_SHA256", 0x40, 5, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DheRsaAes128CbcSha = new CipherSuite2("TLS_DHE_RSA_WITH_AES_128_CBC_SHA", 0x33, 7, 2, "AES", 128, 1, 12);
        internal static readonly CipherSuite2 DheDssAes128CbcSha = new CipherSuite2("TLS_DHE_DSS_WITH_AES_128_CBC_SHA", 0x32, 5, 2, "AES", 128, 1, 12);
        internal static readonly CipherSuite2 DheRsa3DesEdeCbcSha = new CipherSuite2("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", 0x16, 7, 2, "3DES", 192, 1, 12);
        internal static readonly CipherSuite2 DheDss3DesEdeCbcSha = new CipherSuite2("TLS_DHE_DSS_WITH_3DES_EDE_CBC_SHA", 0x13, 5, 2, "3DES", 192, 1, 12);
        internal static readonly CipherSuite2 DheRsaDesCbcSha = new CipherSuite2("TLS_DHE_RSA_WITH_DES_CBC_SHA", 0x15, 7, 2, "DES", 64, 1, 12);
        internal static readonly CipherSuite2 DheDssDesCbcSha = new CipherSuite2("TLS_DHE_DSS_WITH_DES_CBC_SHA", 0x12, 5, 2, "DES", 64, 1, 12);
        /// <summary>
        /// The four Des40 export rows use key-exchange codes 6, 8, 2 and 10, which are exactly the
        /// codes IsWeak tests, so allowWeak set to false drops all of them.
        /// </summary>
        internal static readonly CipherSuite2 DheDssExportDes40CbcSha = new CipherSuite2("TLS_DHE_DSS_EXPORT_WITH_DES40_CBC_SHA", 0x11, 6, 2, "DES", 40, 1, 12);
        internal static readonly CipherSuite2 DheRsaExportDes40CbcSha = new CipherSuite2("TLS_DHE_RSA_EXPORT_WITH_DES40_CBC_SHA", 0x14, 8, 2, "DES", 40, 1, 12);
        internal static readonly CipherSuite2 RsaAes256CbcSha256 = new CipherSuite2("TLS_RSA_WITH_AES_256_CBC_SHA256", 0x3d, 1, 3, "AES", 256, 1, 12, 0x303);
        internal static readonly CipherSuite2 DhAnonAes256CbcSha256 = new CipherSuite2("TLS_DH_ANON_WITH_AES_256_CBC_SHA256", 0x6d, 9, 3, "AES", 256, 1, 12, 0x303);
        internal static readonly CipherSuite2 RsaAes256CbcSha = new CipherSuite2("TLS_RSA_WITH_AES_256_CBC_SHA", 0x35, 1, 2, "AES", 256, 1, 12);
        internal static readonly CipherSuite2 DhAnonAes256CbcSha = new CipherSuite2("TLS_DH_ANON_WITH_AES_256_CBC_SHA", 0x3a, 9, 2, "AES", 256, 1, 12);
        internal static readonly CipherSuite2 RsaAes128CbcSha256 = new CipherSuite2("TLS_RSA_WITH_AES_128_CBC_SHA256", 0x3c, 1, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DhAnonAes128CbcSha256 = new CipherSuite2("TLS_DH_ANON_WITH_AES_128_CBC_SHA256", 0x6c, 9, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 RsaAes128CbcSha = new CipherSuite2("TLS_RSA_WITH_AES_128_CBC_SHA", 0x2f, 1, 2, "AES", 128, 1, 12);
        internal static readonly CipherSuite2 DhAnonAes128CbcSha = new CipherSuite2("TLS_DH_ANON_WITH_AES_128_CBC_SHA", 0x34, 9, 2, "AES", 128, 1, 12);
        internal static readonly CipherSuite2 Rsa3DesEdeCbcSha = new CipherSuite2("TLS_RSA_WITH_3DES_EDE_CBC_SHA", 0xa, 1, 2, "3DES", 192, 1, 12);
        internal static readonly CipherSuite2 DhAnon3DesEdeCbcSha = new CipherSuite2("TLS_DH_ANON_WITH_3DES_EDE_CBC_SHA", 0x1b, 9, 2, "3DES", 192, 1, 12);
        internal static readonly CipherSuite2 RsaDesCbcSha = new CipherSuite2("TLS_RSA_WITH_DES_CBC_SHA", 0x9, 1, 2, "DES", 64, 1, 12);
        internal static readonly CipherSuite2 DhAnonDesCbcSha = new CipherSuite2("TLS_DH_ANON_WITH_DES_CBC_SHA", 0x1a, 9, 2, "DES", 64, 1, 12);
        internal static readonly CipherSuite2 RsaExportDes40CbcSha = new CipherSuite2("TLS_RSA_EXPORT_WITH_DES40_CBC_SHA", 0x8, 2, 2, "DES", 40, 1, 12);
        internal static readonly CipherSuite2 DhAnonExportDes40CbcSha = new CipherSuite2("TLS_DH_anon_EXPORT_WITH_DES40_CBC_SHA", 0x19, 10, 2, "DES", 40, 1, 12);
        /// <summary>
        /// Hash kind 1 selects HMACMD5 and makes GetSsl3InnerPad and GetSsl3OuterPad return the MD5
        /// pad arrays.
        /// </summary>
        internal static readonly CipherSuite2 RsaRc4128Md5 = new CipherSuite2("TLS_RSA_WITH_RC4_128_MD5", 0x4, 1, 1, "RC4", 128, 1, 12);
        internal static readonly CipherSuite2 RsaRc4128Sha = new CipherSuite2("TLS_RSA_WITH_RC4_128_SHA", 0x5, 1, 2, "RC4", 128, 1, 12);
        internal static readonly CipherSuite2 DhAnonRc4128Md5 = new CipherSuite2("TLS_DH_anon_WITH_RC4_128_MD5", 0x18, 9, 1, "RC4", 128, 1, 12);
        internal static readonly CipherSuite2 RsaAes128GcmSha256 = new CipherSuite2("TLS_RSA_WITH_AES_128_GCM_SHA256", 0x9c, 1, 3, "AES-GCM", 128, 1, 12, 0x303);
        /// <summary>
        /// Hash kind 4 maps to HMACSHA384, so GetMacLength reports 48 bytes once Initialize has
        /// built the MAC.
        /// </summary>
        internal static readonly CipherSuite2 RsaAes256GcmSha384 = new CipherSuite2("TLS_RSA_WITH_AES_256_GCM_SHA384", 0x9d, 1, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 DheRsaAes128GcmSha256 = new CipherSuite2("TLS_DHE_RSA_WITH_AES_128_GCM_SHA256", 0x9e, 7, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DheRsaAes256GcmSha384 = new CipherSuite2("TLS_DHE_RSA_WITH_AES_256_GCM_SHA384", 0x9f, 7, 4, "AES-GCM", 256, 2, 12, 0x303);
        /// <summary>
        /// Key-exchange code 4 counts as RSA in IsRsaKeyExchange, but GetKeyExchangeName labels it
        /// "DH", so SelectSuite skips it before any certificate test is made.
        /// </summary>
        internal static readonly CipherSuite2 DhRsaAes128GcmSha256 = new CipherSuite2("TLS_DH_RSA_WITH_AES_128_GCM_SHA256", 0xa0, 4, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DhRsaAes256GcmSha384 = new CipherSuite2("TLS_DH_RSA_WITH_AES_256_GCM_SHA384", 0xa1, 4, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 DheDssAes128GcmSha256 = new CipherSuite2("TLS_DHE_DSS_WITH_AES_128_GCM_SHA256", 0xa2, 5, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DheDssAes256GcmSha384 = new CipherSuite2("TLS_DHE_DSS_WITH_AES_256_GCM_SHA384", 0xa3, 5, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 DhDssAes128GcmSha256 = new CipherSuite2("TLS_DH_DSS_WITH_AES_128_GCM_SHA256", 0xa4, 3, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DhDssAes256GcmSha384 = new CipherSuite2("TLS_DH_DSS_WITH_AES_256_GCM_SHA384", 0xa5, 3, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 DhAnonAes128GcmSha256 = new CipherSuite2("TLS_DH_anon_WITH_AES_128_GCM_SHA256", 0xa6, 9, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 DhAnonAes256GcmSha384 = new CipherSuite2("TLS_DH_anon_WITH_AES_256_GCM_SHA384", 0xa7, 9, 4, "AES-GCM", 256, 2, 12, 0x303);
        /// <summary>
        /// The ECDH and ECDHE CBC-SHA rows pass 0x301 (769), so a maxVersion of 768 excludes them
        /// in both FilterSuiteIds and SelectSuite.
        /// </summary>
        internal static readonly CipherSuite2 EcdhEcdsa3DesEdeCbcSha = new CipherSuite2("TLS_ECDH_ECDSA_WITH_3DES_EDE_CBC_SHA", 0xc003, 13, 2, "3DES", 192, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhEcdsaAes128CbcSha = new CipherSuite2("TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA", 0xc004, 13, 2, "AES", 128, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhEcdsaAes256CbcSha = new CipherSuite2("TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA", 0xc005, 13, 2, "AES", 256, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdheEcdsa3DesEdeCbcSha = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA", 0xc008, 11, 2, "3DES", 192, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdheEcdsaAes128CbcSha = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA", 0xc009, 11, 2, "AES", 128, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdheEcdsaAes256CbcSha = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA", 0xc00a, 11, 2, "AES", 256, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhRsa3DesEdeCbcSha = new CipherSuite2("TLS_ECDH_RSA_WITH_3DES_EDE_CBC_SHA", 0xc00d, 14, 2, "3DES", 192, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhRsaAes128CbcSha = new CipherSuite2("TLS_ECDH_RSA_WITH_AES_128_CBC_SHA", 0xc00e, 14, 2, "AES", 128, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhRsaAes256CbcSha = new CipherSuite2("TLS_ECDH_RSA_WITH_AES_256_CBC_SHA", 0xc00f, 14, 2, "AES", 256, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdheRsa3DesEdeCbcSha = new CipherSuite2("TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA", 0xc012, 12, 2, "3DES", 192, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdheRsaAes128CbcSha = new CipherSuite2("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA", 0xc013, 12, 2, "AES", 128, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdheRsaAes256CbcSha = new CipherSuite2("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA", 0xc014, 12, 2, "AES", 256, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhAnon3DesEdeCbcSha = new CipherSuite2("TLS_ECDH_ANON_WITH_3DES_EDE_CBC_SHA", 0xc017, 15, 2, "3DES", 192, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhAnonAes128CbcSha = new CipherSuite2("TLS_ECDH_ANON_WITH_AES_128_CBC_SHA", 0xc018, 15, 2, "AES", 128, 1, 12, 0x301);
        internal static readonly CipherSuite2 EcdhAnonAes256CbcSha = new CipherSuite2("TLS_ECDH_ANON_WITH_AES_256_CBC_SHA", 0xc019, 15, 2, "AES", 256, 1, 12, 0x301);
        /// <summary>
        /// Rows with 0x303 (771) are removed by FilterSuiteIds whenever maxVersion is below 771.
        /// </summary>
        internal static readonly CipherSuite2 EcdheEcdsaAes128CbcSha256 = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256", 0xc023, 11, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdheEcdsaAes256CbcSha384 = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384", 0xc024, 11, 4, "AES", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdhEcdsaAes128CbcSha256 = new CipherSuite2("TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA256", 0xc025, 13, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdhEcdsaAes256CbcSha384 = new CipherSuite2("TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA384", 0xc026, 13, 4, "AES", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdheRsaAes128CbcSha256 = new CipherSuite2("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256", 0xc027, 12, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdheRsaAes256CbcSha384 = new CipherSuite2("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384", 0xc028, 12, 4, "AES", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdhRsaAes128CbcSha256 = new CipherSuite2("TLS_ECDH_RSA_WITH_AES_128_CBC_SHA256", 0xc029, 14, 3, "AES", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdhRsaAes256CbcSha384 = new CipherSuite2("TLS_ECDH_RSA_WITH_AES_256_CBC_SHA384", 0xc02a, 14, 4, "AES", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdheEcdsaAes128GcmSha256 = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256", 0xc02b, 11, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdheEcdsaAes256GcmSha384 = new CipherSuite2("TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384", 0xc02c, 11, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdhEcdsaAes128GcmSha256 = new CipherSuite2("TLS_ECDH_ECDSA_WITH_AES_128_GCM_SHA256", 0xc02d, 13, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdhEcdsaAes256GcmSha384 = new CipherSuite2("TLS_ECDH_ECDSA_WITH_AES_256_GCM_SHA384", 0xc02e, 13, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdheRsaAes128GcmSha256 = new CipherSuite2("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256", 0xc02f, 12, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdheRsaAes256GcmSha384 = new CipherSuite2("TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384", 0xc030, 12, 4, "AES-GCM", 256, 2, 12, 0x303);
        internal static readonly CipherSuite2 EcdhRsaAes128GcmSha256 = new CipherSuite2("TLS_ECDH_RSA_WITH_AES_128_GCM_SHA256", 0xc031, 14, 3, "AES-GCM", 128, 1, 12, 0x303);
        internal static readonly CipherSuite2 EcdhRsaAes256GcmSha384 = new CipherSuite2("TLS_ECDH_RSA_WITH_AES_256_GCM_SHA384", 0xc032, 14, 4, "AES-GCM", 256, 2, 12, 0x303);
        /// <summary>
        /// Runs after every static field initializer above, in textual order. Because of that
        /// order, suitesById and enabledSuites already exist and each suite field is built before
        /// the arrays below reference it.
        /// </summary>
        static CipherSuite2() {
            // Registers these suites by id. The order here does not affect lookup by id, since
            // suitesById is a Hashtable.
            CipherSuite2[] allSuites = new CipherSuite2[] { Tls13Aes256GcmSha384, Tls13ChaCha20Poly1305Sha256, Tls13Aes128GcmSha256, EcdheEcdsaAes256GcmSha384, EcdheEcdsaAes128GcmSha256, EcdheRsaAes128GcmSha256, EcdheRsaAes256GcmSha384, EcdhEcdsaAes256GcmSha384, RsaAes256GcmSha384, RsaAes128GcmSha256, EcdhEcdsaAes128GcmSha256, DheDssAes256GcmSha384, DheRsaAes256GcmSha384, EcdhRsaAes256GcmSha384, EcdhRsaAes128GcmSha256, DheRsaAes128GcmSha256, DheDssAes128GcmSha256, DhRsaAes128GcmSha256, DhRsaAes256GcmSha384, DhDssAes128GcmSha256, DhDssAes256GcmSha384, EcdheEcdsaAes256CbcSha384, EcdheEcdsaAes128CbcSha256, EcdhEcdsaAes256CbcSha384, DheDssAes256CbcSha256, RsaAes256CbcSha256, EcdheRsaAes256CbcSha384, EcdhRsaAes256CbcSha384, DheRsaAes256CbcSha256, DheRsaAes128CbcSha256, EcdheRsaAes128CbcSha256, RsaAes128CbcSha256, EcdhEcdsaAes128CbcSha256, EcdhRsaAes128CbcSha256, DheDssAes128CbcSha256, RsaAes256CbcSha, EcdheEcdsaAes256CbcSha, EcdheRsaAes256CbcSha, EcdhEcdsaAes256CbcSha, DheRsaAes256CbcSha, EcdhRsaAes256CbcSha, DheDssAes256CbcSha, RsaAes128CbcSha, EcdheRsaAes128CbcSha, EcdheEcdsaAes128CbcSha, EcdhEcdsaAes128CbcSha, EcdhRsaAes128CbcSha, DheRsaAes128CbcSha, DheDssAes128CbcSha, EcdheEcdsa3DesEdeCbcSha, EcdheRsa3DesEdeCbcSha, EcdhEcdsa3DesEdeCbcSha, EcdhRsa3DesEdeCbcSha, DheRsa3DesEdeCbcSha, DheDss3DesEdeCbcSha, Rsa3DesEdeCbcSha, RsaDesCbcSha, DheRsaDesCbcSha, DheDssDesCbcSha, RsaRc4128Md5, RsaRc4128Sha, DheDssExportDes40CbcSha, DheRsaExportDes40CbcSha, RsaExportDes40CbcSha, DhAnonAes256GcmSha384, DhAnonAes128GcmSha256, DhAnonAes256CbcSha256, EcdhAnonAes256CbcSha, DhAnonAes256CbcSha, DhAnonAes128CbcSha256, EcdhAnonAes128CbcSha, DhAnonAes128CbcSha, EcdhAnon3DesEdeCbcSha, DhAnon3DesEdeCbcSha, DhAnonDesCbcSha, DhAnonExportDes40CbcSha, DhAnonRc4128Md5 };
            // Default preference order. Compared with allSuites it leaves out the DheDss, DhRsa,
            // DhDss, single-DES, RC4, Des40 export and anonymous suites, so neither "*" path (in
            // FilterSuiteIds or SelectSuite) ever yields them.
            CipherSuite2[] defaultEnabledOrder = new CipherSuite2[] { Tls13Aes256GcmSha384, Tls13ChaCha20Poly1305Sha256, Tls13Aes128GcmSha256, EcdheEcdsaAes256GcmSha384, EcdheEcdsaAes128GcmSha256, EcdheRsaAes128GcmSha256, EcdheRsaAes256GcmSha384, EcdhEcdsaAes256GcmSha384, RsaAes256GcmSha384, RsaAes128GcmSha256, EcdhEcdsaAes128GcmSha256, DheRsaAes256GcmSha384, EcdhRsaAes256GcmSha384, EcdhRsaAes128GcmSha256, DheRsaAes128GcmSha256, EcdheEcdsaAes256CbcSha384, EcdheEcdsaAes128CbcSha256, EcdhEcdsaAes256CbcSha384, RsaAes256CbcSha256, EcdheRsaAes256CbcSha384, EcdhRsaAes256CbcSha384, DheRsaAes256CbcSha256, DheRsaAes128CbcSha256, EcdheRsaAes128CbcSha256, RsaAes128CbcSha256, EcdhEcdsaAes128CbcSha256, EcdhRsaAes128CbcSha256, RsaAes256CbcSha, EcdheEcdsaAes256CbcSha, EcdheRsaAes256CbcSha, EcdhEcdsaAes256CbcSha, DheRsaAes256CbcSha, EcdhRsaAes256CbcSha, RsaAes128CbcSha, EcdheRsaAes128CbcSha, EcdheEcdsaAes128CbcSha, EcdhEcdsaAes128CbcSha, EcdhRsaAes128CbcSha, DheRsaAes128CbcSha, EcdheEcdsa3DesEdeCbcSha, EcdheRsa3DesEdeCbcSha, EcdhEcdsa3DesEdeCbcSha, EcdhRsa3DesEdeCbcSha, DheRsa3DesEdeCbcSha, Rsa3DesEdeCbcSha };
            // Clearing both collections makes their contents exactly what the two loops below add.
            enabledSuites.Clear();
            suitesById.Clear();
            for (int i = 0; i < allSuites.Length; i++) {
                NetHelpers.SyncSet(suitesById, allSuites[i].GetSuiteId(), allSuites[i]);
            }
            // enabledSuites keeps the order of defaultEnabledOrder, and that becomes the order of
            // ids FilterSuiteIds returns for "*".
            for (int j = 0; j < defaultEnabledOrder.Length; j++) {
                enabledSuites.Add(defaultEnabledOrder[j]);
            }
        }
        /// <summary>
        /// Eight-argument form for suites without an explicit version; it forwards protocolVersion
        /// 768.
        /// </summary>
        public CipherSuite2(string name, int suiteId, int keyExchange, int hashKind, string cipherName, int keyBits, int strength, int securityLevel) : this(name, suiteId, keyExchange, hashKind, cipherName, keyBits, strength, securityLevel, 768) {
        }
        /// <summary>
        /// Stores metadata only; the cipher, MAC, keys and transforms stay null until Initialize
        /// and the setters run.
        /// </summary>
        public CipherSuite2(string name, int suiteId, int keyExchange, int hashKind, string cipherName, int keyBits, int strength, int securityLevel, int protocolVersion) {
            this.name = name;
            this.suiteId = suiteId;
            this.keyExchange = keyExchange;
            this.hashKind = hashKind;
            this.strength = strength;
            this.securityLevel = securityLevel;
            this.cipherName = cipherName;
            // Converts bits to bytes: 256 gives 32, 192 gives 24 and 40 gives 5. CloneInitialized
            // shifts left by 3 to rebuild the bit count, which restores the original value because
            // every row passes a multiple of 8.
            keyLength = keyBits >> 3;
            this.protocolVersion = protocolVersion;
        }
        /// <summary>
        /// Returns the larger default list when CryptoEngine.IsAesAllowed() is true and the strict
        /// list otherwise. Neither list contains TLS_CHACHA20_POLY1305_SHA256, so approvedOnly
        /// filtering always drops that suite.
        /// </summary>
        private static ObjectList2 GetApprovedSuiteNames() {
            return CryptoEngine.IsAesAllowed() ? defaultSuiteNames : strictSuiteNames;
        }
        /// <summary>
        /// Looks up a display name in suiteNamesById and falls back to "Unknown (id)" when there is
        /// no entry or it is empty. For example, 47 returns "TLS_RSA_WITH_AES_128_CBC_SHA
        /// (0x002f)", while 71, which lies in the gap after 70, returns "Unknown (71)".
        /// </summary>
        internal static string GetSuiteNameById(int id) {
            string text = (string)NetHelpers.SyncGet(suiteNamesById, id);
            if (StringUtil.IsEmpty(text)) {
                text = "Unknown (" + id.ToString() + ")";
            }
            return text;
        }
        /// <summary>
        /// Approved names used when CryptoEngine does not allow AES. The entries are all upper
        /// case, which matches the upper-casing GetSuiteIdByName applies before its Contains check.
        /// </summary>
        internal static ObjectList2 CreateStrictSuiteNames() {
            ObjectList2 names = new ObjectList2();
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384");
            names.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA");
            names.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256");
            names.Add("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256");
            names.Add("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA");
            names.Add("TLS_RSA_WITH_AES_128_CBC_SHA256");
            names.Add("TLS_RSA_WITH_AES_128_GCM_SHA256");
            names.Add("TLS_RSA_WITH_AES_256_CBC_SHA");
            names.Add("TLS_RSA_WITH_AES_256_CBC_SHA256");
            names.Add("TLS_RSA_WITH_AES_256_GCM_SHA384");
            names.Add("TLS_AES_128_GCM_SHA256");
            names.Add("TLS_AES_256_GCM_SHA384");
            return names;
        }
        /// <summary>
        /// Holds the same names as CreateStrictSuiteNames plus the three 3DES suites.
        /// FilterSuiteIds tests stored suite names against this list with Contains, so their
        /// spelling must match exactly.
        /// </summary>
        internal static ObjectList2 CreateDefaultSuiteNames() {
            ObjectList2 names = new ObjectList2();
            names.Add("TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384");
            names.Add("TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384");
            names.Add("TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA");
            names.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA");
            names.Add("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256");
            names.Add("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256");
            names.Add("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA");
            names.Add("TLS_RSA_WITH_3DES_EDE_CBC_SHA");
            names.Add("TLS_RSA_WITH_AES_128_CBC_SHA256");
            names.Add("TLS_RSA_WITH_AES_128_GCM_SHA256");
            names.Add("TLS_RSA_WITH_AES_256_CBC_SHA");
            names.Add("TLS_RSA_WITH_AES_256_CBC_SHA256");
            names.Add("TLS_RSA_WITH_AES_256_GCM_SHA384");
            names.Add("TLS_AES_128_GCM_SHA256");
            names.Add("TLS_AES_256_GCM_SHA384");
            return names;
        }
        /// <summary>
        /// Builds the id-to-name strings used for display only. It covers many ids that have no
        /// CipherSuite2 instance, so a name can be shown for ids a peer sends that this class
        /// cannot negotiate. Each string carries its own hex code in parentheses, and
        /// GetSuiteNameById returns it unchanged.
        /// </summary>
        internal static Hashtable CreateSuitesById() {
            Hashtable table = new Hashtable();
            NetHelpers.SyncSet(table, 1, "TLS_RSA_WITH_NULL_MD5 (0x0001)");
            NetHelpers.SyncSet(table, 2, "TLS_RSA_WITH_NULL_SHA (0x0002)");
            NetHelpers.SyncSet(table, 3, "TLS_RSA_EXPORT_WITH_RC4_40_MD5 (0x0003)");
            NetHelpers.SyncSet(table, 4, "TLS_RSA_WITH_RC4_128_MD5 (0x0004)");
            NetHelpers.SyncSet(table, 5, "TLS_RSA_WITH_RC4_128_SHA (0x0005)");
            NetHelpers.SyncSet(table, 6, "TLS_RSA_EXPORT_WITH_RC2_CBC_40_MD5 (0x0006)");
            NetHelpers.SyncSet(table, 7, "TLS_RSA_WITH_IDEA_CBC_SHA (0x0007)");
            NetHelpers.SyncSet(table, 8, "TLS_RSA_EXPORT_WITH_DES40_CBC_SHA (0x0008)");
            NetHelpers.SyncSet(table, 9, "TLS_RSA_WITH_DES_CBC_SHA (0x0009)");
            NetHelpers.SyncSet(table, 10, "TLS_RSA_WITH_3DES_EDE_CBC_SHA (0x000a)");
            NetHelpers.SyncSet(table, 11, "TLS_DH_DSS_EXPORT_WITH_DES40_CBC_SHA (0x000b)");
            NetHelpers.SyncSet(table, 12, "TLS_DH_DSS_WITH_DES_CBC_SHA (0x000c)");
            NetHelpers.SyncSet(table, 13, "TLS_DH_DSS_WITH_3DES_EDE_CBC_SHA (0x000d)");
            NetHelpers.SyncSet(table, 14, "TLS_DH_RSA_EXPORT_WITH_DES40_CBC_SHA (0x000e)");
            NetHelpers.SyncSet(table, 15, "TLS_DH_RSA_WITH_DES_CBC_SHA (0x000f)");
            NetHelpers.SyncSet(table, 16, "TLS_DH_RSA_WITH_3DES_EDE_CBC_SHA (0x0010)");
            NetHelpers.SyncSet(table, 17, "TLS_DHE_DSS_EXPORT_WITH_DES40_CBC_SHA (0x0011)");
            NetHelpers.SyncSet(table, 18, "TLS_DHE_DSS_WITH_DES_CBC_SHA (0x0012)");
            NetHelpers.SyncSet(table, 19, "TLS_DHE_DSS_WITH_3DES_EDE_CBC_SHA (0x0013)");
            NetHelpers.SyncSet(table, 20, "TLS_DHE_RSA_EXPORT_WITH_DES40_CBC_SHA (0x0014)");
            NetHelpers.SyncSet(table, 21, "TLS_DHE_RSA_WITH_DES_CBC_SHA (0x0015)");
            NetHelpers.SyncSet(table, 22, "TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA (0x0016)");
            NetHelpers.SyncSet(table, 23, "TLS_DH_anon_EXPORT_WITH_RC4_40_MD5 (0x0017)");
            NetHelpers.SyncSet(table, 24, "TLS_DH_anon_WITH_RC4_128_MD5 (0x0018)");
            NetHelpers.SyncSet(table, 25, "TLS_DH_anon_EXPORT_WITH_DES40_CBC_SHA (0x0019)");
            NetHelpers.SyncSet(table, 26, "TLS_DH_anon_WITH_DES_CBC_SHA (0x001a)");
            NetHelpers.SyncSet(table, 27, "TLS_DH_anon_WITH_3DES_EDE_CBC_SHA (0x001b)");
            NetHelpers.SyncSet(table, 28, "SSL_FORTEZZA_KEA_WITH_NULL_SHA (0x001c)");
            NetHelpers.SyncSet(table, 29, "SSL_FORTEZZA_KEA_WITH_FORTEZZA_CBC_SHA (0x001d)");
            NetHelpers.SyncSet(table, 30, "TLS_KRB5_WITH_DES_CBC_SHA (0x001e)");
            NetHelpers.SyncSet(table, 31, "TLS_KRB5_WITH_3DES_EDE_CBC_SHA (0x001f)");
            NetHelpers.SyncSet(table, 32, "TLS_KRB5_WITH_RC4_128_SHA (0x0020)");
            NetHelpers.SyncSet(table, 33, "TLS_KRB5_WITH_IDEA_CBC_SHA (0x0021)");
            NetHelpers.SyncSet(table, 34, "TLS_KRB5_WITH_DES_CBC_MD5 (0x0022)");
            NetHelpers.SyncSet(table, 35, "TLS_KRB5_WITH_3DES_EDE_CBC_MD5 (0x0023)");
            NetHelpers.SyncSet(table, 36, "TLS_KRB5_WITH_RC4_128_MD5 (0x0024)");
            NetHelpers.SyncSet(table, 37, "TLS_KRB5_WITH_IDEA_CBC_MD5 (0x0025)");
            NetHelpers.SyncSet(table, 38, "TLS_KRB5_EXPORT_WITH_DES_CBC_40_SHA (0x0026)");
            NetHelpers.SyncSet(table, 39, "TLS_KRB5_EXPORT_WITH_RC2_CBC_40_SHA (0x0027)");
            NetHelpers.SyncSet(table, 40, "TLS_KRB5_EXPORT_WITH_RC4_40_SHA (0x0028)");
            NetHelpers.SyncSet(table, 41, "TLS_KRB5_EXPORT_WITH_DES_CBC_40_MD5 (0x0029)");
            NetHelpers.SyncSet(table, 42, "TLS_KRB5_EXPORT_WITH_RC2_CBC_40_MD5 (0x002a)");
            NetHelpers.SyncSet(table, 43, "TLS_KRB5_EXPORT_WITH_RC4_40_MD5 (0x002b)");
            NetHelpers.SyncSet(table, 44, "TLS_PSK_WITH_NULL_SHA (0x002c)");
            NetHelpers.SyncSet(table, 45, "TLS_DHE_PSK_WITH_NULL_SHA (0x002d)");
            NetHelpers.SyncSet(table, 46, "TLS_RSA_PSK_WITH_NULL_SHA (0x002e)");
            NetHelpers.SyncSet(table, 47, "TLS_RSA_WITH_AES_128_CBC_SHA (0x002f)");
            NetHelpers.SyncSet(table, 48, "TLS_DH_DSS_WITH_AES_128_CBC_SHA (0x0030)");
            NetHelpers.SyncSet(table, 49, "TLS_DH_RSA_WITH_AES_128_CBC_SHA (0x0031)");
            NetHelpers.SyncSet(table, 50, "TLS_DHE_DSS_WITH_AES_128_CBC_SHA (0x0032)");
            NetHelpers.SyncSet(table, 51, "TLS_DHE_RSA_WITH_AES_128_CBC_SHA (0x0033)");
            NetHelpers.SyncSet(table, 52, "TLS_DH_anon_WITH_AES_128_CBC_SHA (0x0034)");
            NetHelpers.SyncSet(table, 53, "TLS_RSA_WITH_AES_256_CBC_SHA (0x0035)");
            NetHelpers.SyncSet(table, 54, "TLS_DH_DSS_WITH_AES_256_CBC_SHA (0x0036)");
            NetHelpers.SyncSet(table, 55, "TLS_DH_RSA_WITH_AES_256_CBC_SHA (0x0037)");
            NetHelpers.SyncSet(table, 56, "TLS_DHE_DSS_WITH_AES_256_CBC_SHA (0x0038)");
            NetHelpers.SyncSet(table, 57, "TLS_DHE_RSA_WITH_AES_256_CBC_SHA (0x0039)");
            NetHelpers.SyncSet(table, 58, "TLS_DH_anon_WITH_AES_256_CBC_SHA (0x003a)");
            NetHelpers.SyncSet(table, 59, "TLS_RSA_WITH_NULL_SHA256 (0x003b)");
            NetHelpers.SyncSet(table, 60, "TLS_RSA_WITH_AES_128_CBC_SHA256 (0x003c)");
            NetHelpers.SyncSet(table, 61, "TLS_RSA_WITH_AES_256_CBC_SHA256 (0x003d)");
            NetHelpers.SyncSet(table, 62, "TLS_DH_DSS_WITH_AES_128_CBC_SHA256 (0x003e)");
            NetHelpers.SyncSet(table, 63, "TLS_DH_RSA_WITH_AES_128_CBC_SHA256 (0x003f)");
            NetHelpers.SyncSet(table, 64, "TLS_DHE_DSS_WITH_AES_128_CBC_SHA256 (0x0040)");
            NetHelpers.SyncSet(table, 65, "TLS_RSA_WITH_CAMELLIA_128_CBC_SHA (0x0041)");
            NetHelpers.SyncSet(table, 66, "TLS_DH_DSS_WITH_CAMELLIA_128_CBC_SHA (0x0042)");
            NetHelpers.SyncSet(table, 67, "TLS_DH_RSA_WITH_CAMELLIA_128_CBC_SHA (0x0043)");
            NetHelpers.SyncSet(table, 68, "TLS_DHE_DSS_WITH_CAMELLIA_128_CBC_SHA (0x0044)");
            NetHelpers.SyncSet(table, 69, "TLS_DHE_RSA_WITH_CAMELLIA_128_CBC_SHA (0x0045)");
            NetHelpers.SyncSet(table, 70, "TLS_DH_anon_WITH_CAMELLIA_128_CBC_SHA (0x0046)");
            NetHelpers.SyncSet(table, 96, "TLS_RSA_EXPORT1024_WITH_RC4_56_MD5 (0x0060)");
            NetHelpers.SyncSet(table, 97, "TLS_RSA_EXPORT1024_WITH_RC2_CBC_56_MD5 (0x0061)");
            NetHelpers.SyncSet(table, 98, "TLS_RSA_EXPORT1024_WITH_DES_CBC_SHA (0x0062)");
            NetHelpers.SyncSet(table, 99, "TLS_DHE_DSS_EXPORT1024_WITH_DES_CBC_SHA (0x0063)");
            NetHelpers.SyncSet(table, 100, "TLS_RSA_EXPORT1024_WITH_RC4_56_SHA (0x0064)");
            NetHelpers.SyncSet(table, 101, "TLS_DHE_DSS_EXPORT1024_WITH_RC4_56_SHA (0x0065)");
            NetHelpers.SyncSet(table, 102, "TLS_DHE_DSS_WITH_RC4_128_SHA (0x0066)");
            NetHelpers.SyncSet(table, 103, "TLS_DHE_RSA_WITH_AES_128_CBC_SHA256 (0x0067)");
            NetHelpers.SyncSet(table, 104, "TLS_DH_DSS_WITH_AES_256_CBC_SHA256 (0x0068)");
            NetHelpers.SyncSet(table, 105, "TLS_DH_RSA_WITH_AES_256_CBC_SHA256 (0x0069)");
            NetHelpers.SyncSet(table, 106, "TLS_DHE_DSS_WITH_AES_256_CBC_SHA256 (0x006a)");
            NetHelpers.SyncSet(table, 107, "TLS_DHE_RSA_WITH_AES_256_CBC_SHA256 (0x006b)");
            NetHelpers.SyncSet(table, 108, "TLS_DH_anon_WITH_AES_128_CBC_SHA256 (0x006c)");
            NetHelpers.SyncSet(table, 109, "TLS_DH_anon_WITH_AES_256_CBC_SHA256 (0x006d)");
            NetHelpers.SyncSet(table, 128, "TLS_GOSTR341094_WITH_28147_CNT_IMIT (0x0080)");
            NetHelpers.SyncSet(table, 129, "TLS_GOSTR341001_WITH_28147_CNT_IMIT (0x0081)");
            NetHelpers.SyncSet(table, 130, "TLS_GOSTR341094_WITH_NULL_GOSTR3411 (0x0082)");
            NetHelpers.SyncSet(table, 131, "TLS_GOSTR341001_WITH_NULL_GOSTR3411 (0x0083)");
            NetHelpers.SyncSet(table, 132, "TLS_RSA_WITH_CAMELLIA_256_CBC_SHA (0x0084)");
            NetHelpers.SyncSet(table, 133, "TLS_DH_DSS_WITH_CAMELLIA_256_CBC_SHA (0x0085)");
            NetHelpers.SyncSet(table, 134, "TLS_DH_RSA_WITH_CAMELLIA_256_CBC_SHA (0x0086)");
            NetHelpers.SyncSet(table, 135, "TLS_DHE_DSS_WITH_CAMELLIA_256_CBC_SHA (0x0087)");
            NetHelpers.SyncSet(table, 136, "TLS_DHE_RSA_WITH_CAMELLIA_256_CBC_SHA (0x0088)");
            NetHelpers.SyncSet(table, 137, "TLS_DH_anon_WITH_CAMELLIA_256_CBC_SHA (0x0089)");
            NetHelpers.SyncSet(table, 138, "TLS_PSK_WITH_RC4_128_SHA (0x008a)");
            NetHelpers.SyncSet(table, 139, "TLS_PSK_WITH_3DES_EDE_CBC_SHA (0x008b)");
            NetHelpers.SyncSet(table, 140, "TLS_PSK_WITH_AES_128_CBC_SHA (0x008c)");
            NetHelpers.SyncSet(table, 141, "TLS_PSK_WITH_AES_256_CBC_SHA (0x008d)");
            NetHelpers.SyncSet(table, 142, "TLS_DHE_PSK_WITH_RC4_128_SHA (0x008e)");
            NetHelpers.SyncSet(table, 143, "TLS_DHE_PSK_WITH_3DES_EDE_CBC_SHA (0x008f)");
            NetHelpers.SyncSet(table, 144, "TLS_DHE_PSK_WITH_AES_128_CBC_SHA (0x0090)");
            NetHelpers.SyncSet(table, 145, "TLS_DHE_PSK_WITH_AES_256_CBC_SHA (0x0091)");
            NetHelpers.SyncSet(table, 146, "TLS_RSA_PSK_WITH_RC4_128_SHA (0x0092)");
            NetHelpers.SyncSet(table, 147, "TLS_RSA_PSK_WITH_3DES_EDE_CBC_SHA (0x0093)");
            NetHelpers.SyncSet(table, 148, "TLS_RSA_PSK_WITH_AES_128_CBC_SHA (0x0094)");
            NetHelpers.SyncSet(table, 149, "TLS_RSA_PSK_WITH_AES_256_CBC_SHA (0x0095)");
            NetHelpers.SyncSet(table, 150, "TLS_RSA_WITH_SEED_CBC_SHA (0x0096)");
            NetHelpers.SyncSet(table, 151, "TLS_DH_DSS_WITH_SEED_CBC_SHA (0x0097)");
            NetHelpers.SyncSet(table, 152, "TLS_DH_RSA_WITH_SEED_CBC_SHA (0x0098)");
            NetHelpers.SyncSet(table, 153, "TLS_DHE_DSS_WITH_SEED_CBC_SHA (0x0099)");
            NetHelpers.SyncSet(table, 154, "TLS_DHE_RSA_WITH_SEED_CBC_SHA (0x009a)");
            NetHelpers.SyncSet(table, 155, "TLS_DH_anon_WITH_SEED_CBC_SHA (0x009b)");
            NetHelpers.SyncSet(table, 156, "TLS_RSA_WITH_AES_128_GCM_SHA256 (0x009c)");
            NetHelpers.SyncSet(table, 157, "TLS_RSA_WITH_AES_256_GCM_SHA384 (0x009d)");
            NetHelpers.SyncSet(table, 158, "TLS_DHE_RSA_WITH_AES_128_GCM_SHA256 (0x009e)");
            NetHelpers.SyncSet(table, 159, "TLS_DHE_RSA_WITH_AES_256_GCM_SHA384 (0x009f)");
            NetHelpers.SyncSet(table, 160, "TLS_DH_RSA_WITH_AES_128_GCM_SHA256 (0x00a0)");
            NetHelpers.SyncSet(table, 161, "TLS_DH_RSA_WITH_AES_256_GCM_SHA384 (0x00a1)");
            NetHelpers.SyncSet(table, 162, "TLS_DHE_DSS_WITH_AES_128_GCM_SHA256 (0x00a2)");
            NetHelpers.SyncSet(table, 163, "TLS_DHE_DSS_WITH_AES_256_GCM_SHA384 (0x00a3)");
            NetHelpers.SyncSet(table, 164, "TLS_DH_DSS_WITH_AES_128_GCM_SHA256 (0x00a4)");
            NetHelpers.SyncSet(table, 165, "TLS_DH_DSS_WITH_AES_256_GCM_SHA384 (0x00a5)");
            NetHelpers.SyncSet(table, 166, "TLS_DH_anon_WITH_AES_128_GCM_SHA256 (0x00a6)");
            NetHelpers.SyncSet(table, 167, "TLS_DH_anon_WITH_AES_256_GCM_SHA384 (0x00a7)");
            NetHelpers.SyncSet(table, 168, "TLS_PSK_WITH_AES_128_GCM_SHA256 (0x00a8)");
            NetHelpers.SyncSet(table, 169, "TLS_PSK_WITH_AES_256_GCM_SHA384 (0x00a9)");
            NetHelpers.SyncSet(table, 170, "TLS_DHE_PSK_WITH_AES_128_GCM_SHA256 (0x00aa)");
            NetHelpers.SyncSet(table, 171, "TLS_DHE_PSK_WITH_AES_256_GCM_SHA384 (0x00ab)");
            NetHelpers.SyncSet(table, 172, "TLS_RSA_PSK_WITH_AES_128_GCM_SHA256 (0x00ac)");
            NetHelpers.SyncSet(table, 173, "TLS_RSA_PSK_WITH_AES_256_GCM_SHA384 (0x00ad)");
            NetHelpers.SyncSet(table, 174, "TLS_PSK_WITH_AES_128_CBC_SHA256 (0x00ae)");
            NetHelpers.SyncSet(table, 175, "TLS_PSK_WITH_AES_256_CBC_SHA384 (0x00af)");
            NetHelpers.SyncSet(table, 176, "TLS_PSK_WITH_NULL_SHA256 (0x00b0)");
            NetHelpers.SyncSet(table, 177, "TLS_PSK_WITH_NULL_SHA384 (0x00b1)");
            NetHelpers.SyncSet(table, 178, "TLS_DHE_PSK_WITH_AES_128_CBC_SHA256 (0x00b2)");
            NetHelpers.SyncSet(table, 179, "TLS_DHE_PSK_WITH_AES_256_CBC_SHA384 (0x00b3)");
            NetHelpers.SyncSet(table, 180, "TLS_DHE_PSK_WITH_NULL_SHA256 (0x00b4)");
            NetHelpers.SyncSet(table, 181, "TLS_DHE_PSK_WITH_NULL_SHA384 (0x00b5)");
            NetHelpers.SyncSet(table, 182, "TLS_RSA_PSK_WITH_AES_128_CBC_SHA256 (0x00b6)");
            NetHelpers.SyncSet(table, 183, "TLS_RSA_PSK_WITH_AES_256_CBC_SHA384 (0x00b7)");
            NetHelpers.SyncSet(table, 184, "TLS_RSA_PSK_WITH_NULL_SHA256 (0x00b8)");
            NetHelpers.SyncSet(table, 185, "TLS_RSA_PSK_WITH_NULL_SHA384 (0x00b9)");
            NetHelpers.SyncSet(table, 186, "TLS_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0x00ba)");
            NetHelpers.SyncSet(table, 187, "TLS_DH_DSS_WITH_CAMELLIA_128_CBC_SHA256 (0x00bb)");
            NetHelpers.SyncSet(table, 188, "TLS_DH_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0x00bc)");
            NetHelpers.SyncSet(table, 189, "TLS_DHE_DSS_WITH_CAMELLIA_128_CBC_SHA256 (0x00bd)");
            NetHelpers.SyncSet(table, 190, "TLS_DHE_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0x00be)");
            NetHelpers.SyncSet(table, 191, "TLS_DH_anon_WITH_CAMELLIA_128_CBC_SHA256 (0x00bf)");
            NetHelpers.SyncSet(table, 192, "TLS_RSA_WITH_CAMELLIA_256_CBC_SHA256 (0x00c0)");
            NetHelpers.SyncSet(table, 193, "TLS_DH_DSS_WITH_CAMELLIA_256_CBC_SHA256 (0x00c1)");
            NetHelpers.SyncSet(table, 194, "TLS_DH_RSA_WITH_CAMELLIA_256_CBC_SHA256 (0x00c2)");
            NetHelpers.SyncSet(table, 195, "TLS_DHE_DSS_WITH_CAMELLIA_256_CBC_SHA256 (0x00c3)");
            NetHelpers.SyncSet(table, 196, "TLS_DHE_RSA_WITH_CAMELLIA_256_CBC_SHA256 (0x00c4)");
            NetHelpers.SyncSet(table, 197, "TLS_DH_anon_WITH_CAMELLIA_256_CBC_SHA256 (0x00c5)");
            // In this block, ids 49153–49177 and 49187–49202 are the ranges IsEcdhSuiteId accepts.
            // Ids 49178–49186, the SRP entries, fall in the gap between them.
            NetHelpers.SyncSet(table, 49153, "TLS_ECDH_ECDSA_WITH_NULL_SHA (0xc001)");
            NetHelpers.SyncSet(table, 49154, "TLS_ECDH_ECDSA_WITH_RC4_128_SHA (0xc002)");
            NetHelpers.SyncSet(table, 49155, "TLS_ECDH_ECDSA_WITH_3DES_EDE_CBC_SHA (0xc003)");
            NetHelpers.SyncSet(table, 49156, "TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA (0xc004)");
            NetHelpers.SyncSet(table, 49157, "TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA (0xc005)");
            NetHelpers.SyncSet(table, 49158, "TLS_ECDHE_ECDSA_WITH_NULL_SHA (0xc006)");
            NetHelpers.SyncSet(table, 49159, "TLS_ECDHE_ECDSA_WITH_RC4_128_SHA (0xc007)");
            NetHelpers.SyncSet(table, 49160, "TLS_ECDHE_ECDSA_WITH_3DES_EDE_CBC_SHA (0xc008)");
            NetHelpers.SyncSet(table, 49161, "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA (0xc009)");
            NetHelpers.SyncSet(table, 49162, "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA (0xc00a)");
            NetHelpers.SyncSet(table, 49163, "TLS_ECDH_RSA_WITH_NULL_SHA (0xc00b)");
            NetHelpers.SyncSet(table, 49164, "TLS_ECDH_RSA_WITH_RC4_128_SHA (0xc00c)");
            NetHelpers.SyncSet(table, 49165, "TLS_ECDH_RSA_WITH_3DES_EDE_CBC_SHA (0xc00d)");
            NetHelpers.SyncSet(table, 49166, "TLS_ECDH_RSA_WITH_AES_128_CBC_SHA (0xc00e)");
            NetHelpers.SyncSet(table, 49167, "TLS_ECDH_RSA_WITH_AES_256_CBC_SHA (0xc00f)");
            NetHelpers.SyncSet(table, 49168, "TLS_ECDHE_RSA_WITH_NULL_SHA (0xc010)");
            NetHelpers.SyncSet(table, 49169, "TLS_ECDHE_RSA_WITH_RC4_128_SHA (0xc011)");
            NetHelpers.SyncSet(table, 49170, "TLS_ECDHE_RSA_WITH_3DES_EDE_CBC_SHA (0xc012)");
            NetHelpers.SyncSet(table, 49171, "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA (0xc013)");
            NetHelpers.SyncSet(table, 49172, "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA (0xc014)");
            NetHelpers.SyncSet(table, 49173, "TLS_ECDH_anon_WITH_NULL_SHA (0xc015)");
            NetHelpers.SyncSet(table, 49174, "TLS_ECDH_anon_WITH_RC4_128_SHA (0xc016)");
            NetHelpers.SyncSet(table, 49175, "TLS_ECDH_anon_WITH_3DES_EDE_CBC_SHA (0xc017)");
            NetHelpers.SyncSet(table, 49176, "TLS_ECDH_anon_WITH_AES_128_CBC_SHA (0xc018)");
            NetHelpers.SyncSet(table, 49177, "TLS_ECDH_anon_WITH_AES_256_CBC_SHA (0xc019)");
            NetHelpers.SyncSet(table, 49178, "TLS_SRP_SHA_WITH_3DES_EDE_CBC_SHA (0xc01a)");
            NetHelpers.SyncSet(table, 49179, "TLS_SRP_SHA_RSA_WITH_3DES_EDE_CBC_SHA (0xc01b)");
            NetHelpers.SyncSet(table, 49180, "TLS_SRP_SHA_DSS_WITH_3DES_EDE_CBC_SHA (0xc01c)");
            NetHelpers.SyncSet(table, 49181, "TLS_SRP_SHA_WITH_AES_128_CBC_SHA (0xc01d)");
            NetHelpers.SyncSet(table, 49182, "TLS_SRP_SHA_RSA_WITH_AES_128_CBC_SHA (0xc01e)");
            NetHelpers.SyncSet(table, 49183, "TLS_SRP_SHA_DSS_WITH_AES_128_CBC_SHA (0xc01f)");
            NetHelpers.SyncSet(table, 49184, "TLS_SRP_SHA_WITH_AES_256_CBC_SHA (0xc020)");
            NetHelpers.SyncSet(table, 49185, "TLS_SRP_SHA_RSA_WITH_AES_256_CBC_SHA (0xc021)");
            NetHelpers.SyncSet(table, 49186, "TLS_SRP_SHA_DSS_WITH_AES_256_CBC_SHA (0xc022)");
            NetHelpers.SyncSet(table, 49187, "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256 (0xc023)");
            NetHelpers.SyncSet(table, 49188, "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384 (0xc024)");
            NetHelpers.SyncSet(table, 49189, "TLS_ECDH_ECDSA_WITH_AES_128_CBC_SHA256 (0xc025)");
            NetHelpers.SyncSet(table, 49190, "TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA384 (0xc026)");
            NetHelpers.SyncSet(table, 49191, "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256 (0xc027)");
            NetHelpers.SyncSet(table, 49192, "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384 (0xc028)");
            NetHelpers.SyncSet(table, 49193, "TLS_ECDH_RSA_WITH_AES_128_CBC_SHA256 (0xc029)");
            NetHelpers.SyncSet(table, 49194, "TLS_ECDH_RSA_WITH_AES_256_CBC_SHA384 (0xc02a)");
            NetHelpers.SyncSet(table, 49195, "TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256 (0xc02b)");
            NetHelpers.SyncSet(table, 49196, "TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384 (0xc02c)");
            NetHelpers.SyncSet(table, 49197, "TLS_ECDH_ECDSA_WITH_AES_128_GCM_SHA256 (0xc02d)");
            NetHelpers.SyncSet(table, 49198, "TLS_ECDH_ECDSA_WITH_AES_256_GCM_SHA384 (0xc02e)");
            NetHelpers.SyncSet(table, 49199, "TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256 (0xc02f)");
            NetHelpers.SyncSet(table, 49200, "TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384 (0xc030)");
            NetHelpers.SyncSet(table, 49201, "TLS_ECDH_RSA_WITH_AES_128_GCM_SHA256 (0xc031)");
            NetHelpers.SyncSet(table, 49202, "TLS_ECDH_RSA_WITH_AES_256_GCM_SHA384 (0xc032)");
            NetHelpers.SyncSet(table, 49203, "TLS_ECDHE_PSK_WITH_RC4_128_SHA (0xc033)");
            NetHelpers.SyncSet(table, 49204, "TLS_ECDHE_PSK_WITH_3DES_EDE_CBC_SHA (0xc034)");
            NetHelpers.SyncSet(table, 49205, "TLS_ECDHE_PSK_WITH_AES_128_CBC_SHA (0xc035)");
            NetHelpers.SyncSet(table, 49206, "TLS_ECDHE_PSK_WITH_AES_256_CBC_SHA (0xc036)");
            NetHelpers.SyncSet(table, 49207, "TLS_ECDHE_PSK_WITH_AES_128_CBC_SHA256 (0xc037)");
            NetHelpers.SyncSet(table, 49208, "TLS_ECDHE_PSK_WITH_AES_256_CBC_SHA384 (0xc038)");
            NetHelpers.SyncSet(table, 49209, "TLS_ECDHE_PSK_WITH_NULL_SHA (0xc039)");
            NetHelpers.SyncSet(table, 49210, "TLS_ECDHE_PSK_WITH_NULL_SHA256 (0xc03a)");
            NetHelpers.SyncSet(table, 49211, "TLS_ECDHE_PSK_WITH_NULL_SHA384 (0xc03b)");
            NetHelpers.SyncSet(table, 49212, "TLS_RSA_WITH_ARIA_128_CBC_SHA256 (0xc03c)");
            NetHelpers.SyncSet(table, 49213, "TLS_RSA_WITH_ARIA_256_CBC_SHA384 (0xc03d)");
            NetHelpers.SyncSet(table, 49214, "TLS_DH_DSS_WITH_ARIA_128_CBC_SHA256 (0xc03e)");
            NetHelpers.SyncSet(table, 49215, "TLS_DH_DSS_WITH_ARIA_256_CBC_SHA384 (0xc03f)");
            NetHelpers.SyncSet(table, 49216, "TLS_DH_RSA_WITH_ARIA_128_CBC_SHA256 (0xc040)");
            NetHelpers.SyncSet(table, 49217, "TLS_DH_RSA_WITH_ARIA_256_CBC_SHA384 (0xc041)");
            NetHelpers.SyncSet(table, 49218, "TLS_DHE_DSS_WITH_ARIA_128_CBC_SHA256 (0xc042)");
            NetHelpers.SyncSet(table, 49219, "TLS_DHE_DSS_WITH_ARIA_256_CBC_SHA384 (0xc043)");
            NetHelpers.SyncSet(table, 49220, "TLS_DHE_RSA_WITH_ARIA_128_CBC_SHA256 (0xc044)");
            NetHelpers.SyncSet(table, 49221, "TLS_DHE_RSA_WITH_ARIA_256_CBC_SHA384 (0xc045)");
            NetHelpers.SyncSet(table, 49222, "TLS_DH_anon_WITH_ARIA_128_CBC_SHA256 (0xc046)");
            NetHelpers.SyncSet(table, 49223, "TLS_DH_anon_WITH_ARIA_256_CBC_SHA384 (0xc047)");
            NetHelpers.SyncSet(table, 49224, "TLS_ECDHE_ECDSA_WITH_ARIA_128_CBC_SHA256 (0xc048)");
            NetHelpers.SyncSet(table, 49225, "TLS_ECDHE_ECDSA_WITH_ARIA_256_CBC_SHA384 (0xc049)");
            NetHelpers.SyncSet(table, 49226, "TLS_ECDH_ECDSA_WITH_ARIA_128_CBC_SHA256 (0xc04a)");
            NetHelpers.SyncSet(table, 49227, "TLS_ECDH_ECDSA_WITH_ARIA_256_CBC_SHA384 (0xc04b)");
            NetHelpers.SyncSet(table, 49228, "TLS_ECDHE_RSA_WITH_ARIA_128_CBC_SHA256 (0xc04c)");
            NetHelpers.SyncSet(table, 49229, "TLS_ECDHE_RSA_WITH_ARIA_256_CBC_SHA384 (0xc04d)");
            NetHelpers.SyncSet(table, 49230, "TLS_ECDH_RSA_WITH_ARIA_128_CBC_SHA256 (0xc04e)");
            NetHelpers.SyncSet(table, 49231, "TLS_ECDH_RSA_WITH_ARIA_256_CBC_SHA384 (0xc04f)");
            NetHelpers.SyncSet(table, 49232, "TLS_RSA_WITH_ARIA_128_GCM_SHA256 (0xc050)");
            NetHelpers.SyncSet(table, 49233, "TLS_RSA_WITH_ARIA_256_GCM_SHA384 (0xc051)");
            NetHelpers.SyncSet(table, 49234, "TLS_DHE_RSA_WITH_ARIA_128_GCM_SHA256 (0xc052)");
            NetHelpers.SyncSet(table, 49235, "TLS_DHE_RSA_WITH_ARIA_256_GCM_SHA384 (0xc053)");
            NetHelpers.SyncSet(table, 49236, "TLS_DH_RSA_WITH_ARIA_128_GCM_SHA256 (0xc054)");
            NetHelpers.SyncSet(table, 49237, "TLS_DH_RSA_WITH_ARIA_256_GCM_SHA384 (0xc055)");
            NetHelpers.SyncSet(table, 49238, "TLS_DHE_DSS_WITH_ARIA_128_GCM_SHA256 (0xc056)");
            NetHelpers.SyncSet(table, 49239, "TLS_DHE_DSS_WITH_ARIA_256_GCM_SHA384 (0xc057)");
            NetHelpers.SyncSet(table, 49240, "TLS_DH_DSS_WITH_ARIA_128_GCM_SHA256 (0xc058)");
            NetHelpers.SyncSet(table, 49241, "TLS_DH_DSS_WITH_ARIA_256_GCM_SHA384 (0xc059)");
            NetHelpers.SyncSet(table, 49242, "TLS_DH_anon_WITH_ARIA_128_GCM_SHA256 (0xc05a)");
            NetHelpers.SyncSet(table, 49243, "TLS_DH_anon_WITH_ARIA_256_GCM_SHA384 (0xc05b)");
            NetHelpers.SyncSet(table, 49244, "TLS_ECDHE_ECDSA_WITH_ARIA_128_GCM_SHA256 (0xc05c)");
            NetHelpers.SyncSet(table, 49245, "TLS_ECDHE_ECDSA_WITH_ARIA_256_GCM_SHA384 (0xc05d)");
            NetHelpers.SyncSet(table, 49246, "TLS_ECDH_ECDSA_WITH_ARIA_128_GCM_SHA256 (0xc05e)");
            NetHelpers.SyncSet(table, 49247, "TLS_ECDH_ECDSA_WITH_ARIA_256_GCM_SHA384 (0xc05f)");
            NetHelpers.SyncSet(table, 49248, "TLS_ECDHE_RSA_WITH_ARIA_128_GCM_SHA256 (0xc060)");
            NetHelpers.SyncSet(table, 49249, "TLS_ECDHE_RSA_WITH_ARIA_256_GCM_SHA384 (0xc061)");
            NetHelpers.SyncSet(table, 49250, "TLS_ECDH_RSA_WITH_ARIA_128_GCM_SHA256 (0xc062)");
            NetHelpers.SyncSet(table, 49251, "TLS_ECDH_RSA_WITH_ARIA_256_GCM_SHA384 (0xc063)");
            NetHelpers.SyncSet(table, 49252, "TLS_PSK_WITH_ARIA_128_CBC_SHA256 (0xc064)");
            NetHelpers.SyncSet(table, 49253, "TLS_PSK_WITH_ARIA_256_CBC_SHA384 (0xc065)");
            NetHelpers.SyncSet(table, 49254, "TLS_DHE_PSK_WITH_ARIA_128_CBC_SHA256 (0xc066)");
            NetHelpers.SyncSet(table, 49255, "TLS_DHE_PSK_WITH_ARIA_256_CBC_SHA384 (0xc067)");
            NetHelpers.SyncSet(table, 49256, "TLS_RSA_PSK_WITH_ARIA_128_CBC_SHA256 (0xc068)");
            NetHelpers.SyncSet(table, 49257, "TLS_RSA_PSK_WITH_ARIA_256_CBC_SHA384 (0xc069)");
            NetHelpers.SyncSet(table, 49258, "TLS_PSK_WITH_ARIA_128_GCM_SHA256 (0xc06a)");
            NetHelpers.SyncSet(table, 49259, "TLS_PSK_WITH_ARIA_256_GCM_SHA384 (0xc06b)");
            NetHelpers.SyncSet(table, 49260, "TLS_DHE_PSK_WITH_ARIA_128_GCM_SHA256 (0xc06c)");
            NetHelpers.SyncSet(table, 49261, "TLS_DHE_PSK_WITH_ARIA_256_GCM_SHA384 (0xc06d)");
            NetHelpers.SyncSet(table, 49262, "TLS_RSA_PSK_WITH_ARIA_128_GCM_SHA256 (0xc06e)");
            NetHelpers.SyncSet(table, 49263, "TLS_RSA_PSK_WITH_ARIA_256_GCM_SHA384 (0xc06f)");
            NetHelpers.SyncSet(table, 49264, "TLS_ECDHE_PSK_WITH_ARIA_128_CBC_SHA256 (0xc070)");
            NetHelpers.SyncSet(table, 49265, "TLS_ECDHE_PSK_WITH_ARIA_256_CBC_SHA384 (0xc071)");
            NetHelpers.SyncSet(table, 49266, "TLS_ECDHE_ECDSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc072)");
            NetHelpers.SyncSet(table, 49267, "TLS_ECDHE_ECDSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc073)");
            NetHelpers.SyncSet(table, 49268, "TLS_ECDH_ECDSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc074)");
            NetHelpers.SyncSet(table, 49269, "TLS_ECDH_ECDSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc075)");
            NetHelpers.SyncSet(table, 49270, "TLS_ECDHE_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc076)");
            NetHelpers.SyncSet(table, 49271, "TLS_ECDHE_RSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc077)");
            NetHelpers.SyncSet(table, 49272, "TLS_ECDH_RSA_WITH_CAMELLIA_128_CBC_SHA256 (0xc078)");
            NetHelpers.SyncSet(table, 49273, "TLS_ECDH_RSA_WITH_CAMELLIA_256_CBC_SHA384 (0xc079)");
            NetHelpers.SyncSet(table, 49274, "TLS_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc07a)");
            NetHelpers.SyncSet(table, 49275, "TLS_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc07b)");
            NetHelpers.SyncSet(table, 49276, "TLS_DHE_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc07c)");
            NetHelpers.SyncSet(table, 49277, "TLS_DHE_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc07d)");
            NetHelpers.SyncSet(table, 49278, "TLS_DH_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc07e)");
            NetHelpers.SyncSet(table, 49279, "TLS_DH_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc07f)");
            NetHelpers.SyncSet(table, 49280, "TLS_DHE_DSS_WITH_CAMELLIA_128_GCM_SHA256 (0xc080)");
            NetHelpers.SyncSet(table, 49281, "TLS_DHE_DSS_WITH_CAMELLIA_256_GCM_SHA384 (0xc081)");
            NetHelpers.SyncSet(table, 49282, "TLS_DH_DSS_WITH_CAMELLIA_128_GCM_SHA256 (0xc082)");
            NetHelpers.SyncSet(table, 49283, "TLS_DH_DSS_WITH_CAMELLIA_256_GCM_SHA384 (0xc083)");
            NetHelpers.SyncSet(table, 49284, "TLS_DH_anon_WITH_CAMELLIA_128_GCM_SHA256 (0xc084)");
            NetHelpers.SyncSet(table, 49285, "TLS_DH_anon_WITH_CAMELLIA_256_GCM_SHA384 (0xc085)");
            NetHelpers.SyncSet(table, 49286, "TLS_ECDHE_ECDSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc086)");
            NetHelpers.SyncSet(table, 49287, "TLS_ECDHE_ECDSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc087)");
            NetHelpers.SyncSet(table, 49288, "TLS_ECDH_ECDSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc088)");
            NetHelpers.SyncSet(table, 49289, "TLS_ECDH_ECDSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc089)");
            NetHelpers.SyncSet(table, 49290, "TLS_ECDHE_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc08a)");
            NetHelpers.SyncSet(table, 49291, "TLS_ECDHE_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc08b)");
            NetHelpers.SyncSet(table, 49292, "TLS_ECDH_RSA_WITH_CAMELLIA_128_GCM_SHA256 (0xc08c)");
            NetHelpers.SyncSet(table, 49293, "TLS_ECDH_RSA_WITH_CAMELLIA_256_GCM_SHA384 (0xc08d)");
            NetHelpers.SyncSet(table, 49294, "TLS_PSK_WITH_CAMELLIA_128_GCM_SHA256 (0xc08e)");
            NetHelpers.SyncSet(table, 49295, "TLS_PSK_WITH_CAMELLIA_256_GCM_SHA384 (0xc08f)");
            NetHelpers.SyncSet(table, 49296, "TLS_DHE_PSK_WITH_CAMELLIA_128_GCM_SHA256 (0xc090)");
            NetHelpers.SyncSet(table, 49297, "TLS_DHE_PSK_WITH_CAMELLIA_256_GCM_SHA384 (0xc091)");
            NetHelpers.SyncSet(table, 49298, "TLS_RSA_PSK_WITH_CAMELLIA_128_GCM_SHA256 (0xc092)");
            NetHelpers.SyncSet(table, 49299, "TLS_RSA_PSK_WITH_CAMELLIA_256_GCM_SHA384 (0xc093)");
            NetHelpers.SyncSet(table, 49300, "TLS_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc094)");
            NetHelpers.SyncSet(table, 49301, "TLS_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc095)");
            NetHelpers.SyncSet(table, 49302, "TLS_DHE_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc096)");
            NetHelpers.SyncSet(table, 49303, "TLS_DHE_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc097)");
            NetHelpers.SyncSet(table, 49304, "TLS_RSA_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc098)");
            NetHelpers.SyncSet(table, 49305, "TLS_RSA_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc099)");
            NetHelpers.SyncSet(table, 49306, "TLS_ECDHE_PSK_WITH_CAMELLIA_128_CBC_SHA256 (0xc09a)");
            NetHelpers.SyncSet(table, 49307, "TLS_ECDHE_PSK_WITH_CAMELLIA_256_CBC_SHA384 (0xc09b)");
            NetHelpers.SyncSet(table, 49308, "TLS_RSA_WITH_AES_128_CCM (0xc09c)");
            NetHelpers.SyncSet(table, 49309, "TLS_RSA_WITH_AES_256_CCM (0xc09d)");
            NetHelpers.SyncSet(table, 49310, "TLS_DHE_RSA_WITH_AES_128_CCM (0xc09e)");
            NetHelpers.SyncSet(table, 49311, "TLS_DHE_RSA_WITH_AES_256_CCM (0xc09f)");
            NetHelpers.SyncSet(table, 49312, "TLS_RSA_WITH_AES_128_CCM_8 (0xc0a0)");
            NetHelpers.SyncSet(table, 49313, "TLS_RSA_WITH_AES_256_CCM_8 (0xc0a1)");
            NetHelpers.SyncSet(table, 49314, "TLS_DHE_RSA_WITH_AES_128_CCM_8 (0xc0a2)");
            NetHelpers.SyncSet(table, 49315, "TLS_DHE_RSA_WITH_AES_256_CCM_8 (0xc0a3)");
            NetHelpers.SyncSet(table, 49316, "TLS_PSK_WITH_AES_128_CCM (0xc0a4)");
            NetHelpers.SyncSet(table, 49317, "TLS_PSK_WITH_AES_256_CCM (0xc0a5)");
            NetHelpers.SyncSet(table, 49318, "TLS_DHE_PSK_WITH_AES_128_CCM (0xc0a6)");
            NetHelpers.SyncSet(table, 49319, "TLS_DHE_PSK_WITH_AES_256_CCM (0xc0a7)");
            NetHelpers.SyncSet(table, 49320, "TLS_PSK_WITH_AES_128_CCM_8 (0xc0a8)");
            NetHelpers.SyncSet(table, 49321, "TLS_PSK_WITH_AES_256_CCM_8 (0xc0a9)");
            NetHelpers.SyncSet(table, 49322, "TLS_PSK_DHE_WITH_AES_128_CCM_8 (0xc0aa)");
            NetHelpers.SyncSet(table, 49323, "TLS_PSK_DHE_WITH_AES_256_CCM_8 (0xc0ab)");
            NetHelpers.SyncSet(table, 49324, "TLS_ECDHE_ECDSA_WITH_AES_128_CCM (0xc0ac)");
            NetHelpers.SyncSet(table, 49325, "TLS_ECDHE_ECDSA_WITH_AES_256_CCM (0xc0ad)");
            NetHelpers.SyncSet(table, 49326, "TLS_ECDHE_ECDSA_WITH_AES_128_CCM_8 (0xc0ae)");
            NetHelpers.SyncSet(table, 49327, "TLS_ECDHE_ECDSA_WITH_AES_256_CCM_8 (0xc0af)");
            NetHelpers.SyncSet(table, 52243, "TLS_ECDHE_RSA_WITH_CHACHA20_POLY1305_SHA256 (0xcc13)");
            NetHelpers.SyncSet(table, 52244, "TLS_ECDHE_ECDSA_WITH_CHACHA20_POLY1305_SHA256 (0xcc14)");
            NetHelpers.SyncSet(table, 52245, "TLS_DHE_RSA_WITH_CHACHA20_POLY1305_SHA256 (0xcc15)");
            NetHelpers.SyncSet(table, 65278, "SSL_RSA_FIPS_WITH_DES_CBC_SHA (0xfefe)");
            NetHelpers.SyncSet(table, 65279, "SSL_RSA_FIPS_WITH_3DES_EDE_CBC_SHA (0xfeff)");
            NetHelpers.SyncSet(table, 65504, "SSL_RSA_FIPS_WITH_3DES_EDE_CBC_SHA (0xffe0)");
            NetHelpers.SyncSet(table, 65505, "SSL_RSA_FIPS_WITH_DES_CBC_SHA (0xffe1)");
            // These keys are larger than 65535, so the table needs int keys rather than a 16-bit
            // type.
            NetHelpers.SyncSet(table, 65664, "SSL2_RC4_128_WITH_MD5 (0x010080)");
            NetHelpers.SyncSet(table, 131200, "SSL2_RC4_128_EXPORT40_WITH_MD5 (0x020080)");
            NetHelpers.SyncSet(table, 196736, "SSL2_RC2_128_CBC_WITH_MD5 (0x030080)");
            NetHelpers.SyncSet(table, 262272, "SSL2_RC2_128_CBC_EXPORT40_WITH_MD5 (0x040080)");
            NetHelpers.SyncSet(table, 327808, "SSL2_IDEA_128_CBC_WITH_MD5 (0x050080)");
            NetHelpers.SyncSet(table, 393280, "SSL2_DES_64_CBC_WITH_MD5 (0x060040)");
            NetHelpers.SyncSet(table, 458944, "SSL2_DES_192_EDE3_CBC_WITH_MD5 (0x0700c0)");
            NetHelpers.SyncSet(table, 4865, "TLS_AES_128_GCM_SHA256 (0x1301)");
            NetHelpers.SyncSet(table, 4866, "TLS_AES_256_GCM_SHA384 (0x1302)");
            NetHelpers.SyncSet(table, 4867, "TLS_CHACHA20_POLY1305_SHA256 (0x1303)");
            NetHelpers.SyncSet(table, 4868, "TLS_AES_256_GCM_SHA384 (0x1304)");
            NetHelpers.SyncSet(table, 4869, "TLS_AES_128_GCM_SHA256 (0x1305)");
            return table;
        }
        /// <summary>
        /// Builds the cipher, trying the platform provider first when requested, and then the HMAC.
        /// This must run before any key setting, IsAead, block-size query or record encryption,
        /// since all of them read the cipher field. It throws CryptographicException when no
        /// implementation of cipherName can be created.
        /// </summary>
        public void Initialize(bool usePlatformProvider) {
            cipher = CreateCipher(cipherName, usePlatformProvider);
            if (cipher == null) {
                throw new System.Security.Cryptography.CryptographicException("Cipher Algorithm '" + cipherName + "' not supported");
            }
            // Non-AEAD ciphers are switched to CBC with no padding, so for block ciphers the input
            // to Encrypt and Decrypt must already be a whole number of blocks, with any record
            // padding included.
            if (!IsAead()) {
                CryptoHelpers.SetCipherMode(cipher, System.Security.Cryptography.CipherMode.CBC);
                CryptoHelpers.SetCipherPadding(cipher, System.Security.Cryptography.PaddingMode.None);
            } else {
                if (cipher is CngAesGcm) {
                    (cipher as CngAesGcm).SetPersistent(true);
                }
            }
            // The MAC is created for AEAD suites too, because it comes from hashKind and not from
            // the cipher.
            mac = CreateMac();
        }
        public string GetCipherName() {
            return cipherName;
        }
        /// <summary>
        /// Returns a new, unkeyed HMAC on each call; the one that SetMacKey and ComputeMac use is
        /// the one Initialize stored.
        /// </summary>
        public System.Security.Cryptography.KeyedHashAlgorithm CreateMac() {
            return CreateHmacByKind(hashKind);
        }
        /// <summary>
        /// Maps a hash kind to an HMAC name and returns null when the name is empty, which is the
        /// case for every kind other than 1 to 4.
        /// </summary>
        private static System.Security.Cryptography.KeyedHashAlgorithm CreateHmacByKind(int kind) {
            string text = GetHmacName(kind);
            if (StringUtil.IsEmpty(text)) {
                return null;
            }
            return CreateKeyedHashAlgorithm(text);
        }
        /// <summary>
        /// On Windows, tries the provider-specific factory first. Any exception from it is
        /// swallowed and the generic CryptoHelpers.CreateKeyedHash is used instead, as it is on
        /// every other platform.
        /// </summary>
        private static System.Security.Cryptography.KeyedHashAlgorithm CreateKeyedHashAlgorithm(string algorithmName) {
            try {
                if (CryptoProviderBase.IsWindows()) {
                    return CryptoHelpers.CreateKeyedHashForProvider(algorithmName, true);
                }
            }
            catch {
            }
            return CryptoHelpers.CreateKeyedHash(algorithmName);
        }
        public System.Security.Cryptography.SymmetricAlgorithm GetCipher() {
            return cipher;
        }
        /// <summary>
        /// Hash size in bits shifted down to bytes, for example 256 bits for HMACSHA256 giving 32;
        /// this reads the mac that Initialize set.
        /// </summary>
        public int GetMacLength() {
            return CryptoHelpers.GetHashSizeBits(mac) >> 3;
        }
        /// <summary>
        /// SymmetricAlgorithm.BlockSize is given in bits (128 for AES), not in bytes.
        /// </summary>
        public int GetBlockSize() {
            return cipher.BlockSize;
        }
        public int GetKeyLength() {
            return keyLength;
        }
        /// <summary>
        /// For IsWeak suites the length is 8 when the cipher is named "DES" and 16 otherwise. All
        /// other suites return their key length in bytes, for example 16 for an AES-128 suite and
        /// 32 for an AES-256 suite.
        /// </summary>
        public int GetFixedIvLength() {
            if (IsWeak()) {
                return cipherName.Equals("DES") ? 8 : 16;
            }
            return GetKeyLength();
        }
        public int GetNonceLength() {
            // The condition is true exactly when suiteId is 4865, 4866 or 4867, and all three
            // return 12. Every other suite returns its block size in bytes, for example 128 bits
            // giving 16 for AES.
            if (!(suiteId != 4865 && suiteId != 4866) || suiteId == 4867) {
                return 12;
            }
            return GetBlockSize() >> 3;
        }
        public int GetKeyExchangeKind() {
            return keyExchange;
        }
        /// <summary>
        /// Turns key-exchange codes into labels; code 0, used by the 0x304 suites, and any unlisted
        /// code give null. SelectSuite compares this label with "DH" to skip codes 3 and 4.
        /// </summary>
        public string GetKeyExchangeName() {
            switch (GetKeyExchangeKind()) {
                case 1:
                case 2:
                    return "RSA";
                case 3:
                case 4:
                    return "DH";
                case 13:
                case 14:
                    return "ECDH";
                case 5:
                case 6:
                case 7:
                case 8:
                    return "DH Ephemeral";
                case 11:
                    return "ECDH Ephemeral ECDSA";
                case 12:
                    return "ECDH Ephemeral RSA";
                case 9:
                case 10:
                    return "DH Anonymous";
                case 15:
                    return "ECDH Anonymous";
                default:
                    return null;
            }
        }
        /// <summary>
        /// The IV is applied only when it is neither null nor empty; otherwise the cipher keeps
        /// whatever IV it already had. The key is always set.
        /// </summary>
        public void SetCipherKey(byte[] key, byte[] initVector) {
            if (initVector != null && initVector.Length != 0) {
                CryptoHelpers.SetCipherIv(cipher, initVector);
            }
            CryptoHelpers.SetCipherKey(cipher, key);
        }
        public byte[] GetCipherIv() {
            return CryptoHelpers.GetCipherKey(cipher);
        }
        /// <summary>
        /// Keys the HMAC and keeps a reference to the same array, so later changes to the caller's
        /// array show through GetMacKey.
        /// </summary>
        public void SetMacKey(byte[] key) {
            CryptoHelpers.SetHmacKey(mac, key);
            macKey = key;
        }
        /// <summary>
        /// Only stores the array; it is not pushed into the cipher.
        /// </summary>
        public void SetIv(byte[] value) {
            iv = value;
        }
        public byte[] GetIv() {
            return iv;
        }
        /// <summary>
        /// AEAD suites report 16 and all others 0. Since the answer depends on the cipher's type,
        /// Initialize must have run first.
        /// </summary>
        public int GetExplicitIvLength() {
            return IsAead() ? 16 : 0;
        }
        public byte[] GetMacKey() {
            return macKey;
        }
        /// <summary>
        /// Exact, case-sensitive comparison of the cipher name with "RC4".
        /// </summary>
        public bool IsRc4Cipher() {
            return GetCipherName().Equals("RC4");
        }
        /// <summary>
        /// Whether a suite is AEAD is decided by the runtime type of the cipher object, not by the
        /// suite or cipher name.
        /// </summary>
        public bool IsAead() {
            return cipher is AeadCipher;
        }
        /// <summary>
        /// Created once and then reused. With the standard SymmetricAlgorithm, CreateEncryptor
        /// captures the Key and IV as they are at that moment, so keys set after the first call do
        /// not reach an already created transform.
        /// </summary>
        public System.Security.Cryptography.ICryptoTransform GetEncryptor() {
            if (encryptor == null) {
                encryptor = cipher.CreateEncryptor();
            }
            return encryptor;
        }
        /// <summary>
        /// Cached the same way as GetEncryptor; SetAuthenticationData and Decrypt both work on this
        /// one instance.
        /// </summary>
        public System.Security.Cryptography.ICryptoTransform GetDecryptor() {
            if (decryptor == null) {
                decryptor = cipher.CreateDecryptor();
            }
            return decryptor;
        }
        /// <summary>
        /// hashKind 1 gets the MD5 array; every other kind, SHA-256 and SHA-384 included, gets the
        /// SHA1 array.
        /// </summary>
        public byte[] GetSsl3InnerPad() {
            if (hashKind == 1) {
                return Ssl3InnerPadMd5;
            }
            return Ssl3InnerPadSha1;
        }
        public byte[] GetSsl3OuterPad() {
            if (hashKind == 1) {
                return Ssl3OuterPadMd5;
            }
            return Ssl3OuterPadSha1;
        }
        /// <summary>
        /// Kind 5 has a hash name here but no HMAC name in GetHmacName, so a suite of that kind
        /// would get a null mac from Initialize.
        /// </summary>
        public string GetHashName() {
            switch (hashKind) {
                case 1:
                    return "MD5";
                case 2:
                    return "SHA1";
                case 3:
                    return "SHA256";
                case 4:
                    return "SHA384";
                case 5:
                    return "SHA512";
            }
            return null;
        }
        public int GetProtocolVersion() {
            return protocolVersion;
        }
        public int GetHashKind() {
            return hashKind;
        }
        /// <summary>
        /// Unknown kinds return an empty string rather than null, and CreateHmacByKind treats the
        /// empty string as meaning no HMAC and returns null.
        /// </summary>
        public static string GetHmacName(int kind) {
            switch (kind) {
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
        /// <summary>
        /// Runs the MAC keyed by SetMacKey; each call computes a complete HMAC over data on its
        /// own.
        /// </summary>
        public byte[] ComputeMac(byte[] data) {
            return mac.ComputeHash(data);
        }
        /// <summary>
        /// Does nothing for non-AEAD ciphers. A non-empty tag selects the decrypt side and hands
        /// the tag to the cached decryptor; a null or empty tag selects the encrypt side. Both
        /// paths pass the nonce, the additional data and 128. The casts require the cached
        /// transforms to be the AEAD encryptor and decryptor types.
        /// </summary>
        public void SetAuthenticationData(byte[] nonce, byte[] additionalData, byte[] tag) {
            if (!IsAead()) {
                return;
            }
            if (tag != null && tag.Length != 0) {
                AeadDecryptor aeadDecryptor = (AeadDecryptor)GetDecryptor();
                aeadDecryptor.ApplyAuthData(nonce, additionalData, tag, 128);
            } else {
                AeadEncryptor aeadEncryptor = (AeadEncryptor)GetEncryptor();
                aeadEncryptor.ApplyAuthData(nonce, additionalData, 128);
            }
        }
        /// <summary>
        /// AEAD ciphers process the whole input in one TransformFinalBlock call, and the tag the
        /// transform produced is appended after the ciphertext. Other ciphers go through
        /// TransformBlock, which writes into the input array itself; that array is then returned,
        /// so the caller's buffer is overwritten.
        /// </summary>
        public byte[] Encrypt(byte[] data) {
            System.Security.Cryptography.ICryptoTransform transform = GetEncryptor();
            byte[] result = data;
            if (IsAead()) {
                byte[] buffer = transform.TransformFinalBlock(data, 0, data.Length);
                result = TlsConstants.ConcatBytes(buffer, ((ICryptoStreamTransform)transform).GetTag());
            } else {
                transform.TransformBlock(data, 0, data.Length, result, 0);
            }
            return result;
        }
        /// <summary>
        /// For AEAD ciphers the result is whatever TransformFinalBlock returns, and the tag comes
        /// from the earlier SetAuthenticationData call rather than from data. Other ciphers decrypt
        /// in place into data and return that same array.
        /// </summary>
        public byte[] Decrypt(byte[] data) {
            System.Security.Cryptography.ICryptoTransform transform = GetDecryptor();
            byte[] result = data;
            if (IsAead()) {
                result = transform.TransformFinalBlock(data, 0, data.Length);
            } else {
                transform.TransformBlock(data, 0, data.Length, result, 0);
            }
            return result;
        }
        /// <summary>
        /// These members only forward to the methods beside them, so any change in behavior belongs
        /// in the target methods.
        /// </summary>
        public int BlockSize() { return GetBlockSize(); }
        public bool IsAeadSuite() { return IsAead(); }
        public int ExplicitIvLength() { return GetExplicitIvLength(); }
        public void UseAuthenticationData(byte[] nonce, byte[] additionalData, byte[] tag) { SetAuthenticationData(nonce, additionalData, tag); }
        public byte[] EncryptBytes(byte[] data) { return Encrypt(data); }
        public byte[] DecryptBytes(byte[] data) { return Decrypt(data); }
        public bool IsRc4Suite() { return IsRc4Cipher(); }
        public int MacLength() { return GetMacLength(); }
        public byte[] CurrentIv() { return GetIv(); }
        public int KeyExchangeKind() { return GetKeyExchangeKind(); }
        public bool UsesRsaKeyExchange() { return IsRsaKeyExchange(); }
        public bool IsWeakSuite() { return IsWeak(); }
        public bool IsAnonymousSuite() { return IsAnonymous(); }
        public int SuiteId() { return GetSuiteId(); }
        public string GetName() {
            return name;
        }
        public int GetSuiteId() {
            return suiteId;
        }
        /// <summary>
        /// Codes 9, 10 and 15 are the ones used by the DH_anon, DH_anon export and ECDH_anon rows.
        /// </summary>
        public bool IsAnonymous() {
            return keyExchange == 9 || keyExchange == 10 || keyExchange == 15;
        }
        /// <summary>
        /// Besides codes 1 and 2, this includes 4, 7, 8 and 12 (the DH_RSA, DHE_RSA, DHE_RSA export
        /// and ECDHE_RSA rows). It does not include 14 (ECDH_RSA), which SelectSuite reaches
        /// through IsEcdh instead.
        /// </summary>
        public bool IsRsaKeyExchange() {
            return keyExchange == 1 || keyExchange == 2 || keyExchange == 4 || keyExchange == 7 || keyExchange == 8 || keyExchange == 12;
        }
        /// <summary>
        /// Codes 3, 5 and 6 are those of the DH_DSS, DHE_DSS and DHE_DSS export rows; SelectSuite
        /// pairs this test with certificate key code 2.
        /// </summary>
        public bool IsDhKeyExchange() {
            return keyExchange == 3 || keyExchange == 5 || keyExchange == 6;
        }
        /// <summary>
        /// True for exactly the key-exchange codes carried by the Des40 export rows.
        /// </summary>
        public bool IsWeak() {
            return keyExchange == 2 || keyExchange == 8 || keyExchange == 6 || keyExchange == 10;
        }
        public bool IsEcdh() {
            return IsEphemeralEcdh() || IsStaticEcdh();
        }
        /// <summary>
        /// Code 15 (ECDH_anon) counts as static here, so when it reaches the certificate branch of
        /// SelectSuite it also needs the certificate's curve.
        /// </summary>
        public bool IsStaticEcdh() {
            return keyExchange == 13 || keyExchange == 14 || keyExchange == 15;
        }
        public bool IsEphemeralEcdh() {
            return keyExchange == 11 || keyExchange == 12;
        }
        /// <summary>
        /// With usePlatformProvider set, the provider factory is tried first and any exception from
        /// it is ignored. A null result falls through to the generic factory, and null from both is
        /// returned to Initialize, which then throws.
        /// </summary>
        private static System.Security.Cryptography.SymmetricAlgorithm CreateCipher(string algorithmName, bool usePlatformProvider) {
            System.Security.Cryptography.SymmetricAlgorithm result = null;
            if (usePlatformProvider) {
                try {
                    result = CryptoHelpers.CreateSymmetricAlgorithmForProvider(algorithmName, 2);
                }
                catch (System.Exception) {
                }
            }
            if (result == null) {
                result = CryptoHelpers.CreateSymmetricAlgorithm(algorithmName);
            }
            return result;
        }
        /// <summary>
        /// There is no wildcard handling despite the name: a pattern matches only when it equals
        /// the suite name, ignoring case. An empty array never matches.
        /// </summary>
        public bool MatchesAnyPattern(string[] patterns) {
            for (int i = 0; i < patterns.Length; i++) {
                if (StringUtil.EqualsNoCase(patterns[i], name)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The stored strength counts only for version 771, for values whose low 16 bits pass
        /// TlsConnectionState.IsTls13Version, or for values whose low 16 bits equal 65277; every
        /// other version scores 0.
        /// </summary>
        public int GetStrengthForVersion(int version) {
            if (version == 771 || TlsConnectionState.IsTls13Version((short)(version & 65535)) || (version & 65535) == 65277) {
                return strength;
            }
            return 0;
        }
        public int GetSecurityLevel() {
            return securityLevel;
        }
        /// <summary>
        /// Returns -1 when approvedOnly rejects the name or when no registered suite has it. The
        /// approval test upper-cases the name with the invariant culture, but FindByName compares
        /// exactly, so "tls_rsa_with_aes_128_cbc_sha256" passes approval and still yields -1.
        /// </summary>
        public static int GetSuiteIdByName(string suiteName, bool approvedOnly) {
            if (approvedOnly && !GetApprovedSuiteNames().Contains(suiteName.ToUpper(CultureInfo.InvariantCulture))) {
                return -1;
            }
            CipherSuite2 suite = FindByName(suiteName);
            if (suite == null) {
                return -1;
            }
            return suite.suiteId;
        }
        /// <summary>
        /// Builds the ordered list of ids to offer. It starts from enabledSuites, or, when
        /// suiteNames has no "*", from the semicolon-separated names in their given order, with
        /// unknown names dropped. It then removes weak suites unless allowWeak is set, removes
        /// suites above maxVersion, and removes names missing from the approved list when
        /// approvedOnly is set. Example: "TLS_RSA_WITH_AES_128_CBC_SHA;TLS_AES_128_GCM_SHA256" with
        /// maxVersion 771 keeps the first suite (768), drops the second (772) and returns { 0x2f }.
        /// </summary>
        public static int[] FilterSuiteIds(string suiteNames, int maxVersion, bool allowWeak, int mode, bool approvedOnly) {
            ObjectList2 list = new ObjectList2();
            // The copy keeps the removals below from changing the shared enabledSuites list.
            for (int i = 0; i < enabledSuites.Count; i++) {
                list.Add(enabledSuites[i]);
            }
            // A "*" anywhere in the string selects the enabled list, and every other name in the
            // string is ignored.
            if (suiteNames.IndexOf("*", System.StringComparison.Ordinal) == -1) {
                string[] names = StringUtil.SplitText(suiteNames, ";", true);
                list = new ObjectList2();
                for (int j = 0; j < names.Length; j++) {
                    // FindByName is case-sensitive, so names must match the stored spelling,
                    // including mixed-case ones such as TLS_DH_anon_WITH_RC4_128_MD5.
                    CipherSuite2 suite = FindByName(names[j]);
                    if (suite != null) {
                        list.Add(suite);
                    }
                }
            }
            // The list is rebuilt rather than edited in place, which keeps the surviving suites in
            // their order.
            if (!allowWeak) {
                ObjectList2 unfiltered = list;
                list = new ObjectList2();
                for (int k = 0; k < unfiltered.Count; k++) {
                    CipherSuite2 suite2 = (CipherSuite2)unfiltered[k];
                    if (!suite2.IsWeak()) {
                        list.Add(suite2);
                    }
                }
            }
            // Walks backwards so that RemoveAt does not shift entries that have not been visited
            // yet.
            for (int index = list.Count - 1; index >= 0; index--) {
                CipherSuite2 suite3 = (CipherSuite2)list[index];
                // A suite survives when its version value is at most maxVersion; when mode is
                // 12288, only suites at 772 or above are kept as well.
                if (suite3.protocolVersion > maxVersion) {
                    list.RemoveAt(index);
                }
                else if (mode == 12288 && suite3.protocolVersion < 772) {
                    list.RemoveAt(index);
                }
            }
            // Contains is called with the stored name as is, without the upper-casing that
            // GetSuiteIdByName applies.
            if (approvedOnly) {
                for (int index2 = list.Count - 1; index2 >= 0; index2--) {
                    CipherSuite2 suite4 = (CipherSuite2)list[index2];
                    if (!GetApprovedSuiteNames().Contains(suite4.name)) {
                        list.RemoveAt(index2);
                    }
                }
            }
            // When every suite is filtered out, the result is a zero-length array, not null.
            int[] ids = new int[list.Count];
            for (int l = 0; l < ids.Length; l++) {
                ids[l] = ((CipherSuite2)list[l]).suiteId;
            }
            return ids;
        }
        /// <summary>
        /// Rebuilds the suite from its fields and initializes the copy, giving the caller its own
        /// cipher, MAC and transforms; this method leaves the template's fields unchanged.
        /// </summary>
        public CipherSuite2 CloneInitialized(bool usePlatformProvider) {
            CipherSuite2 suite = new CipherSuite2(name, suiteId, keyExchange, hashKind, cipherName, keyLength << 3, strength, securityLevel, protocolVersion);
            suite.Initialize(usePlatformProvider);
            return suite;
        }
        /// <summary>
        /// Linear, case-insensitive test of a name against the default enabled list.
        /// </summary>
        private static bool IsEnabledSuiteName(string suiteName) {
            for (int i = 0; i < enabledSuites.Count; i++) {
                CipherSuite2 suite = (CipherSuite2)enabledSuites[i];
                if (StringUtil.EqualsNoCase(suiteName, suite.GetName())) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns null for ids with no registered instance, such as the display-only ids in
        /// suiteNamesById. Otherwise every call returns a new, initialized clone.
        /// </summary>
        public static CipherSuite2 GetSuiteById(int id, bool usePlatformProvider) {
            CipherSuite2 suite = (CipherSuite2)NetHelpers.SyncGet(suitesById, id);
            if (suite != null) {
                return suite.CloneInitialized(usePlatformProvider);
            }
            return null;
        }
        /// <summary>
        /// Picks one suite from the peer's offered ids. Each offered id that has an instance is
        /// filtered: static DH is skipped, weak suites are dropped unless allowWeak is set, and the
        /// suite is checked against allowedNames or the enabled list. A suite that fits the
        /// certificate becomes a candidate, and candidates keep the peer's order. With preferTls13
        /// the first 772 candidate wins; otherwise, or if there is none, the first candidate whose
        /// version is at most maxVersion wins. Returns null when nothing qualifies.
        /// </summary>
        public static CipherSuite2 SelectSuite(int[] offeredIds, Certificate2 certificate, ObjectList2 supportedGroups, string allowedNames, bool certificateRequired, bool allowWeak, bool preferTls13, int maxVersion) {
            // A "*" anywhere switches from exact name patterns to the default enabled list.
            bool useEnabledList = allowedNames.IndexOf("*", System.StringComparison.Ordinal) >= 0;
            string[] patterns = StringUtil.SplitText(allowedNames, ";", true);
            ObjectList2 candidates = new ObjectList2();
            // A value of -1 means there is no curve to match. It changes only when the
            // certificate's key algorithm code is 3 (EC key) or 4 (Ed key), whose curve id is
            // converted to a TLS group id.
            int certificateCurve = -1;
            if (certificate != null && certificate.GetKeyAlgorithmCode() == 3) {
                certificateCurve = EcdhKeyAgreement.ToTlsCurveId(((EcParams)CertificateIssuer.ExtractEcKey(certificate)).curveId);
            }
            else if (certificate != null && certificate.GetKeyAlgorithmCode() == 4) {
                certificateCurve = EcdhKeyAgreement.ToTlsCurveId(((EcParams)CertificateIssuer.ExtractEdKey(certificate)).curveId);
            }
            // hasEllipticGroup records that the peer listed any elliptic-curve group, and
            // hasCertificateCurve that it listed the certificate's own curve. A null
            // supportedGroups leaves both false, which rules out every ECDH suite in the
            // certificate branch.
            bool hasEllipticGroup = false;
            bool hasCertificateCurve = false;
            for (int i = 0; supportedGroups != null && i < supportedGroups.Count; i++) {
                // Entries are unboxed to int, so supportedGroups must hold boxed ints.
                int group = (int)supportedGroups[i];
                if (TlsClientHandshake.IsEllipticCurveGroup(group)) {
                    hasEllipticGroup = true;
                }
                if (group == certificateCurve) {
                    hasCertificateCurve = true;
                }
            }
            for (int j = 0; j < offeredIds.Length; j++) {
                // Offered ids with no registered instance are skipped without any error.
                CipherSuite2 suite = (CipherSuite2)NetHelpers.SyncGet(suitesById, offeredIds[j]);
                if (suite != null) {
                    // The "DH" label belongs to codes 3 and 4, so SelectSuite never chooses a
                    // static DH suite.
                    if (StringUtil.EqualsNoCase(suite.GetKeyExchangeName(), "DH")) {
                        continue;
                    }
                    if (!allowWeak && suite.IsWeak()) {
                        continue;
                    }
                    // Only one of these two checks applies, depending on useEnabledList.
                    if (!useEnabledList && !suite.MatchesAnyPattern(patterns)) {
                        continue;
                    }
                    if (useEnabledList && !IsEnabledSuiteName(suite.GetName())) {
                        continue;
                    }
                    // Anonymous suites qualify without a certificate unless one is required. When
                    // one is required they fall to the certificate branch, where only IsEcdh can
                    // admit ECDH_anon and no test admits DH_anon.
                    if (suite.IsAnonymous() && !certificateRequired) {
                        candidates.Add(suite);
                    }
                    else if (certificate != null) {
                        // With preferTls13, a 772 suite is accepted for any certificate type;
                        // these suites have key-exchange code 0, and no other branch would accept
                        // them.
                        if (preferTls13 && suite.protocolVersion == 772) {
                            candidates.Add(suite);
                        }
                        else if (certificate.GetKeyAlgorithmCode() == 1 && suite.IsRsaKeyExchange()) {
                            candidates.Add(suite);
                        }
                        else if (certificate.GetKeyAlgorithmCode() == 2 && suite.IsDhKeyExchange()) {
                            candidates.Add(suite);
                        }
                        else if ((certificate.GetKeyAlgorithmCode() == 3 || certificate.GetKeyAlgorithmCode() == 4) && suite.IsEcdh() && hasEllipticGroup) {
                            // Ephemeral ECDH needs only some elliptic group from the peer; static
                            // ECDH also needs the certificate's curve to be in that list.
                            if (!suite.IsStaticEcdh() || hasCertificateCurve) {
                                candidates.Add(suite);
                            }
                        }
                    }
                }
            }
            if (candidates.Count > 0) {
                // Returns the first 772 candidate without checking it against maxVersion.
                if (preferTls13) {
                    for (int k = 0; k < candidates.Count; k++) {
                        CipherSuite2 suite2 = (CipherSuite2)candidates[k];
                        if (suite2.protocolVersion == 772) {
                            return suite2;
                        }
                    }
                }
                // Candidates are in the peer's order, so the earliest acceptable suite the peer
                // offered wins.
                for (int l = 0; l < candidates.Count; l++) {
                    CipherSuite2 suite3 = (CipherSuite2)candidates[l];
                    if (suite3.protocolVersion <= maxVersion) {
                        return suite3;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Scans every registered suite and compares names with case-sensitive Equals, returning
        /// null when none matches. The cost grows with the number of registered suites.
        /// </summary>
        private static CipherSuite2 FindByName(string suiteName) {
            IEnumerator enumerator = NetHelpers.SnapshotEnumerator(suitesById);
            while (enumerator.MoveNext()) {
                int id = (int)enumerator.Current;
                CipherSuite2 suite = (CipherSuite2)NetHelpers.SyncGet(suitesById, id);
                if (suiteName.Equals(suite.GetName())) {
                    return suite;
                }
            }
            return null;
        }
        /// <summary>
        /// One-shot HMAC on a fresh algorithm object, so nothing is shared with any instance's MAC.
        /// </summary>
        public static byte[] ComputeHmac(int kind, byte[] key, byte[] data) {
            System.Security.Cryptography.KeyedHashAlgorithm keyedHashAlgorithm = CreateHmacByKind(kind);
            CryptoHelpers.SetHmacKey(keyedHashAlgorithm, key);
            return keyedHashAlgorithm.ComputeHash(data);
        }
        /// <summary>
        /// Expands secret and seed into length bytes through chained HMAC blocks. Block i is
        /// HMAC(secret, previous block || seed || i as one byte), and the previous block is empty
        /// for i = 1. rounds is the larger of length and the hash size, and a length of 0 or less
        /// is replaced by that value, so 0 yields one full block. Any exception is rethrown wrapped
        /// in CodecException.
        /// </summary>
        public static byte[] ComputePHash(int kind, byte[] secret, byte[] seed, int length) {
            try {
                System.Security.Cryptography.KeyedHashAlgorithm keyedHashAlgorithm = CreateHmacByKind(kind);
                int rounds = length;
                if (CryptoHelpers.GetHashSizeBits(keyedHashAlgorithm) / 8 > rounds) {
                    rounds = CryptoHelpers.GetHashSizeBits(keyedHashAlgorithm) / 8;
                }
                if (length <= 0) {
                    length = rounds;
                }
                ByteBuffer3 output = new ByteBuffer3();
                byte[] previous = new byte[0];
                // Example with kind 3 (32-byte blocks) and length 48: block 1 gives 32 bytes,
                // block 2 brings the total to 64, which is at least 48, so the loop breaks and the
                // first 48 bytes are returned.
                for (int i = 1; i <= rounds; i++) {
                    // A new keyed HMAC for each block keeps every block independent of earlier
                    // ComputeHash calls.
                    keyedHashAlgorithm = CreateHmacByKind(kind);
                    CryptoHelpers.SetHmacKey(keyedHashAlgorithm, secret);
                    ByteBuffer3 input = new ByteBuffer3(previous);
                    input.Write(seed);
                    input.AppendByte((byte)(i & 255));
                    byte[] block = keyedHashAlgorithm.ComputeHash(input.ToBytes());
                    output.Write(block);
                    if (output.Size() >= length) {
                        break;
                    }
                    // Each block feeds the next as its prefix, which is what chains the output.
                    previous = block;
                }
                return output.BytesAt(0, length);
            }
            catch (System.Exception inner) {
                throw new CodecException(inner);
            }
        }
        /// <summary>
        /// Lays out [2-byte length][1-byte length of prefix plus label][prefix][label][1-byte
        /// context length][context]. Example: length 32, a 6-byte prefix, a 3-byte label and an
        /// empty context give 2 + 1 + 9 + 1 = 13 bytes.
        /// </summary>
        public static byte[] BuildMacInput(byte[] label, int length, byte[] context, byte[] labelPrefix) {
            PacketBuffer buffer = new PacketBuffer();
            buffer.WriteInt16(length);
            buffer.WriteByteValue(labelPrefix.Length + label.Length);
            buffer.WriteBytes(labelPrefix);
            buffer.WriteBytes(label);
            buffer.WriteByteValue(context.Length);
            buffer.WriteBytes(context);
            return buffer.ToArray();
        }
        /// <summary>
        /// Builds the labeled input with BuildMacInput and expands secret over it to length bytes;
        /// the same length is both written into that input and used as the output size.
        /// </summary>
        public static byte[] ComputeTlsPrf(int kind, byte[] secret, byte[] label, byte[] context, int length, byte[] labelPrefix) {
            byte[] info = BuildMacInput(label, length, context, labelPrefix);
            return ComputePHash(kind, secret, info, length);
        }
        /// <summary>
        /// The output length equals the HMAC size for kind, for example 32 bytes for kind 3 and 48
        /// for kind 4; an HMAC is created here only to read that size.
        /// </summary>
        public static byte[] ComputeKeyedPrf(int kind, byte[] secret, byte[] label, byte[] context, byte[] labelPrefix) {
            return ComputeTlsPrf(kind, secret, label, context, CryptoHelpers.GetHashSizeBits(CreateHmacByKind(kind)) / 8, labelPrefix);
        }
        /// <summary>
        /// True for ids 49153–49177 (0xc001–0xc019) and 49187–49202 (0xc023–0xc032). The SRP ids
        /// between those ranges and the later 0xc0xx ids, including the ARIA and CAMELLIA ECDH
        /// ones, return false.
        /// </summary>
        public static bool IsEcdhSuiteId(int id) {
            if ((id < 49153 || id > 49177) && (id < 49187 || id > 49202)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true at the first ECDH id; an empty array gives false.
        /// </summary>
        public static bool ContainsEcdhSuite(int[] ids) {
            for (int i = 0; i < ids.Length; i++) {
                if (IsEcdhSuiteId(ids[i])) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike GetSuiteNameById, this uses the instance's own name and therefore exists only for
        /// registered suites.
        /// </summary>
        public override string ToString() {
            return name + " (0x" + StringUtil.X((long)suiteId, 2, false) + ")";
        }
    }
}
