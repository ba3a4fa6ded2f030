/*
 * Holds an EC private value, the public point coordinates, the domain parameters and the curve
 * name, and encodes them on request. GetEncoded converts all three values to bytes, so it needs
 * each of them non-null.
 */
namespace CloudStorage2
{
    internal sealed class EcPrivateKey : EcPrivateKeyBase, PrivateKeyObject, IPayload, IIdentified
    {
        private EcDomainParameters curveParameters;
        private string curveName;
        protected internal BigNumber4 PrivateValue = null;
        protected internal BigNumber4 PublicPointX = null;
        protected internal BigNumber4 PublicPointY = null;

        public EcPrivateKey(BigNumber4 privateValue, BigNumber4 publicPointX, BigNumber4 publicPointY, EcDomainParameters parameters, string name)
        {
            PrivateValue = privateValue;
            PublicPointX = publicPointX;
            PublicPointY = publicPointY;
            curveParameters = parameters;
            curveName = name;
        }

        public BigNumber4 GetPrivateValue()
        {
            return PrivateValue;
        }

        public byte[] GetEncoded()
        {
            SubjectPublicKeyInfo5 info = new SubjectPublicKeyInfo5();
            info.KeyParameters = new EcParams();
            // The curve must be set first, because each value below is sized with GetFieldSize of
            // this curve through EcParams.PadToLength.
            info.KeyParameters.SetCurve(curveName);
            info.KeyParameters.PrivateKeyBytes = EcParams.PadToLength(PrivateValue.ToUnsignedByteArray(), info.KeyParameters.GetFieldSize());
            info.KeyParameters.PublicXBytes = EcParams.PadToLength(PublicPointX.ToUnsignedByteArray(), info.KeyParameters.GetFieldSize());
            info.KeyParameters.PublicYBytes = EcParams.PadToLength(PublicPointY.ToUnsignedByteArray(), info.KeyParameters.GetFieldSize());
            byte[] encoded = info.GetEncodedBytes();
            return encoded;
        }

        public EcDomainParameters GetCurveParameters()
        {
            return curveParameters;
        }
    }
}
