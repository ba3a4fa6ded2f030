/*
 * Holds an EC key by curve id, turns it into key objects, and maps between curve ids, names and
 * domain parameters. Initialize checks the curve id and the key values, builds the domain
 * parameters through GetCurve and BuildCurve, and wraps failures in code 280.
 * GetCurveIdFromParameters works in the other direction, rebuilding a curve definition from
 * parameters and looking up its id.
 */
namespace CloudStorage2
{
    internal sealed class EcKeyData : KeyDataBase
    {
        public BigNumber4 PublicPointX = null;
        public BigNumber4 PublicPointY = null;
        public BigNumber4 PrivateValue = null;
        /// <summary>
        /// -1 means no curve is chosen; Initialize rejects it and GetKeySize returns 0.
        /// </summary>
        public int CurveId = -1;

        public EcKeyData()
        {
            KeyType = 3;
        }

        public void Initialize(string provider)
        {
            if (CurveId == -1)
            {
                string message = "EC key data contained no EC parameter.";
                throw new CodecException(280, message);
            }
            // A public point counts only when both coordinates are present, and either that point
            // or a private value is required.
            if ((PublicPointX == null || PublicPointY == null) && PrivateValue == null)
            {
                string message = "EC key data contained no public or private values.";
                throw new CodecException(280, message);
            }
            try
            {
                string curveOid = EcParams.GetCurveOid(CurveId);
                EcDomainParameters parameters = GetCurve(CurveId);
                // The public key object needs both coordinates, but the private key object is
                // built even when they are null.
                if (PublicPointX != null && PublicPointY != null)
                {
                    this.PrivateKey = new SealedMessage(PublicPointX, PublicPointY, parameters, curveOid);
                }
                if (PrivateValue != null)
                {
                    base.PublicKey = new EcPrivateKey(PrivateValue, PublicPointX, PublicPointY, parameters, curveOid);
                }
            }
            catch (System.Exception)
            {
                string message = "Could not validate EC key data.";
                throw new CodecException(280, message);
            }
        }

        public override int GetKeySize()
        {
            if (!(CurveId == -1)) return EcParams.GetCurveKeySize(CurveId); else return 0;
        }

        public static EcDomainParameters GetCurve(int curveId)
        {
            try
            {
                // Only CryptographicException is converted to CodecException 280; other exceptions
                // pass through unchanged.
                return BuildCurve(curveId);
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                throw new CodecException(280, ex.Message);
            }
        }

        public static EcDomainParameters BuildCurve(int curveId)
        {
            int definitionId = EcParams.GetCurveDefinitionId(curveId);
            CurveDefinition definition = CurveDefinition.FromId(definitionId);
            // An unknown definition id throws CryptographicException, which GetCurve converts.
            if (definition == null) throw new System.Security.Cryptography.CryptographicException("Error decoding key: Unsupported EC curve.");
            // The field prime, a and b are built from the definition's bytes with sign 1, and no
            // seed is passed.
            EcCurve curve = new EcCurve(new PrimeField(new BigNumber4(1, definition.Prime)), new BigNumber4(1, definition.A), new BigNumber4(1, definition.B), null);
            return new EcDomainParameters(curve, new EcPoint(new BigNumber4(1, definition.GeneratorX), new BigNumber4(1, definition.GeneratorY)), new BigNumber4(1, definition.Order), definition.Cofactor);
        }

        public static int GetCurveId(string curveName)
        {
            return EcParams.LookupCurveId(curveName);
        }

        public static string GetCurveName(int curveId)
        {
            // Ids 0, 1 and 2 map to fixed names without the lookup, and -1 gives null.
            if (curveId == -1) return null; else if (curveId == 0)
            {
                return "nistp256";
            }
            else if (curveId == 1)
            {
                return "nistp384";
            }
            else if (curveId == 2)
            {
                return "nistp521";
            }
            else return EcParams.LookupCurveName(curveId);
        }

        public static int GetCurveIdFromParameters(EcDomainParameters parameters)
        {
            if (parameters == null) return -1; else
            {
                // The cast requires a curve over a prime field.
                PrimeField field = (PrimeField)parameters.Curve().Field();
                // The definition is rebuilt from the unsigned bytes of every parameter, including
                // the seed, and its id is then mapped back to a curve id.
                CurveDefinition definition = new CurveDefinition(ToUnsignedBytes(field.Prime()), ToUnsignedBytes(parameters.Curve().CoefficientA()), ToUnsignedBytes(parameters.Curve().CoefficientB()), ToUnsignedBytes(parameters.Generator().X()), ToUnsignedBytes(parameters.Generator().Y()), ToUnsignedBytes(parameters.Order()), parameters.Curve().Seed());
                int definitionId = definition.GetId();
                return EcParams.FromCurveDefinitionId(definitionId);
            }
        }

        protected internal static byte[] ToUnsignedBytes(BigNumber4 value)
        {
            // Null passes through as null, so missing values stay null in the rebuilt definition.
            if (value == null)
            {
                return null;
            }
            else return value.ToUnsignedByteArray();
        }
    }
}
