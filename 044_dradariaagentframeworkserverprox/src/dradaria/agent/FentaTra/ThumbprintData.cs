using System.Security.Cryptography;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// A catalog's entry for one file: its name, digest algorithm (OID) and digest (hex).
    /// </summary>
    public class ThumbprintData
    {
        public string Filename { get; set; }

        public string HashAlgoID { get; set; }

        public string HashValue { get; set; }
    }

    public static class HashCryptoFactory
    {
        public static HashAlgorithm CreateHashAlgo(string oid)
        {
            switch (oid)
            {
                case "1.3.14.3.2.26":
                    return SHA1.Create();
                case "2.16.840.1.101.3.4.2.1":
                    return SHA256.Create();
                case "1.2.840.113549.2.5":
                    return MD5.Create();
            }
            return null;
        }
    }
}
