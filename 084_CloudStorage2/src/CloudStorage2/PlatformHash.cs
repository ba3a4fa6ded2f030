using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Hashing through the framework's own hash algorithms (the platform implementation); IsSupported tells
    /// which names it has. Both generations' hash interfaces are implemented.
    /// </summary>
    internal sealed class PlatformHash : IChunkWriter, IChainedReader
    {
        private HashAlgorithm hashAlgorithm;
        private string algorithmName;
        private byte[] hashValue = new byte[0];

        internal static HashAlgorithm Create(string name)
        {
            switch (name.ToLower(CultureInfo.InvariantCulture).Replace("-", ""))
            {
                case "md5": return MD5.Create();
                case "sha1": return SHA1.Create();
                case "sha256": return SHA256.Create();
                case "sha384": return SHA384.Create();
                case "sha512": return SHA512.Create();
                default: return null;
            }
        }

        public static bool IsSupported(string name)
        {
            return Create(name) != null;
        }

        public void SelectAlgorithm(string name)
        {
            hashAlgorithm = Create(name);
            if (hashAlgorithm == null)
            {
                throw new CryptographicException("Could not create hash algorithm: \"" + name + "\" is not supported in platform implementations.");
            }
            algorithmName = name;
            hashValue = new byte[0];
        }

        public void Transform(byte[] data, int offset, int count, bool final)
        {
            if (final)
            {
                hashAlgorithm.TransformFinalBlock(data, offset, count);
                hashValue = hashAlgorithm.Hash;
                hashAlgorithm.Initialize();
            }
            else
            {
                hashAlgorithm.TransformBlock(data, offset, count, null, 0);
            }
        }

        public void Reset()
        {
            hashAlgorithm.Initialize();
            hashValue = new byte[0];
        }

        public byte[] GetHash()
        {
            return hashValue;
        }

        /// <summary>The framework's hash objects cannot copy a running state.</summary>
        public IChunkWriter Clone()
        {
            throw new CryptographicException("Cannot create hash algorithm.");
        }

        public void SetAlgorithm(string name) { SelectAlgorithm(name); }
        public void TransformData(byte[] data, int offset, int count, bool final) { Transform(data, offset, count, final); }
        public void ResetHash() { Reset(); }
        public byte[] GetHashValue() { return GetHash(); }
        IChainedReader IChainedReader.Clone() { throw new CryptographicException("Cannot create hash algorithm."); }
    }

    /// <summary>HMAC through the framework's own HMAC classes; IsKeyedSupported tells which names it has.</summary>
    internal sealed class PlatformHmac : IDataBlockProcessor, IDataSink
    {
        private KeyedHashAlgorithm keyedHash;
        private byte[] hashValue = new byte[0];

        private static KeyedHashAlgorithm Create(string name, byte[] key)
        {
            switch (name.ToLower(CultureInfo.InvariantCulture).Replace("-", ""))
            {
                case "hmacmd5": return new HMACMD5(key);
                case "hmacsha1": return new HMACSHA1(key);
                case "hmacsha256": return new HMACSHA256(key);
                case "hmacsha384": return new HMACSHA384(key);
                case "hmacsha512": return new HMACSHA512(key);
                case "hmacripemd160": return new HMACRIPEMD160(key);
                default: return null;
            }
        }

        public static bool IsKeyedSupported(string name)
        {
            return Create(name, new byte[0]) != null;
        }

        public void SelectKeyedAlgorithm(string name, byte[] key)
        {
            keyedHash = Create(name, key);
            if (keyedHash == null)
            {
                throw new CryptographicException("Could not create HMAC algorithm: \"" + name + "\" is not supported in platform implementations.");
            }
            hashValue = new byte[0];
        }

        public void Transform(byte[] data, int offset, int count, bool final)
        {
            if (final)
            {
                keyedHash.TransformFinalBlock(data, offset, count);
                hashValue = keyedHash.Hash;
                keyedHash.Initialize();
            }
            else
            {
                keyedHash.TransformBlock(data, offset, count, null, 0);
            }
        }

        public void Reset()
        {
            keyedHash.Initialize();
            hashValue = new byte[0];
        }

        public byte[] GetHash()
        {
            return hashValue;
        }

        public void SetAlgorithm(string name, byte[] key) { SelectKeyedAlgorithm(name, key); }
        public void TransformData(byte[] data, int offset, int count, bool final) { Transform(data, offset, count, final); }
        public void ResetHash() { Reset(); }
        public byte[] GetHashValue() { return GetHash(); }
    }
}
