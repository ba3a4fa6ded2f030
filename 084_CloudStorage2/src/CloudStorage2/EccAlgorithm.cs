using System;

namespace CloudStorage2
{
    /// <summary>
    /// The managed EC engine under the newer generation's names, over an EcCurveInfo key: the
    /// same object that the provider hands to both generations, so it is an EdDsaCore.
    /// </summary>
    internal sealed class EccAlgorithm : EdDsaCore
    {
        private EcCurveInfo info = new EcCurveInfo();

        private static EcParams ToParams(EcCurveInfo k)
        {
            EcParams p = new EcParams();
            p.curveId = k.curveId; p.curveParameters = k.curveParameters; p.publicX = k.publicX; p.publicY = k.publicY; p.privateValue = k.privateValue; p.edPublicValue = k.edPublicValue; p.edPrivateValue = k.edPrivateValue;
            return p;
        }

        private static EcCurveInfo ToInfo(EcParams p)
        {
            EcCurveInfo k = new EcCurveInfo();
            k.curveId = p.curveId; k.curveParameters = p.curveParameters; k.publicX = p.publicX; k.publicY = p.publicY; k.privateValue = p.privateValue; k.edPublicValue = p.edPublicValue; k.edPrivateValue = p.edPrivateValue;
            return k;
        }

        /// <summary>Takes the key (the object itself, not a copy).</summary>
        public void TakeKey(EcCurveInfo key)
        {
            info = key;
            SetKey(ToParams(key));
        }

        public void LoadParameters(EcCurveInfo key) { TakeKey(key); }

        public EcCurveInfo GetParameters() { return info; }

        /// <summary>A copy of the key, its private values only when asked.</summary>
        public EcCurveInfo CopyKey(bool includePrivate)
        {
            return ToInfo(ExportKey(includePrivate));
        }

        public EcCurveInfo ExportParameters(bool includePrivate) { return CopyKey(includePrivate); }

        /// <summary>Makes a new key pair on the curve.</summary>
        public void GenerateKeyOnCurve(int curve)
        {
            GenerateKeyPair(curve);
            info = ToInfo(CurrentKey());
        }

        public void GenerateKey(int curve) { GenerateKeyOnCurve(curve); }

        public void SetSignatureFormat(int value) { SetSignatureForm(value); }
        public void SetContextLength(int value) { SetSignatureForm(value); }

        /// <summary>ECDSA signature of a hash, and its check.</summary>
        public byte[] SignHash(byte[] hash) { return SignHashOrMessage(hash); }
        public bool VerifyHash(byte[] hash, byte[] signature) { return VerifyHashOrMessage(hash, signature); }

        /// <summary>EdDSA signature of a message, and its check.</summary>
        public byte[] SignMessage(byte[] message) { return SignPure(message); }
        public bool VerifyMessage(byte[] message, byte[] signature) { return VerifyPure(message, signature); }

        public byte[] Sign(byte[] data) { return SignHashOrMessage(data); }
        public bool Verify(byte[] data, byte[] signature) { return VerifyHashOrMessage(data, signature); }
        public byte[] ComputeSignature(byte[] message, bool prehash, byte[] context) { return SignWithContext(message, prehash, context); }
        public bool VerifyWithOptions(byte[] message, byte[] signature, bool prehash, byte[] context) { return VerifyWithContext(message, signature, prehash, context); }

        /// <summary>Key agreement with the peer's key and the KDF of the kind (see EdDsaCore.AgreeAndDerive).</summary>
        public byte[] Seal(EcCurveInfo peer, int kind, byte[] prepend, byte[] append, byte[] hmacKey)
        {
            return AgreeAndDerive(ToParams(peer), kind, prepend, append, hmacKey);
        }

        public byte[] Open(EcCurveInfo peer, string hashName, byte[] algorithmId, byte[] partyUInfo, byte[] partyVInfo, byte[] suppPubInfo, byte[] suppPrivInfo)
        {
            return AgreeWithConcatKdf(ToParams(peer), hashName, algorithmId, partyUInfo, partyVInfo, suppPubInfo, suppPrivInfo);
        }

        /// <summary>The raw shared secret of a private and a public key on the same curve.</summary>
        public static byte[] SharedSecretOf(EcCurveInfo privateKey, EcCurveInfo publicKey, bool flag)
        {
            return SharedSecret(ToParams(privateKey), ToParams(publicKey), flag);
        }
    }
}
