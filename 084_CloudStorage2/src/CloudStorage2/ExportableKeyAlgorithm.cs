namespace CloudStorage2 {
	/// <summary>The parts of an ElGamal key: prime p, generator g, public y = g ^ x mod p and private x.</summary>
	internal struct ElGamalParameters {
		public byte[] P;
		public byte[] G;
		public byte[] Y;
		public byte[] X;
	}

	/// <summary>An asymmetric key whose parameters are exported as an object (CryptoHelpers.ExportParameters).</summary>
	internal abstract class ExportableKeyAlgorithm : System.Security.Cryptography.AsymmetricAlgorithm {
		public abstract object ExportKeyParameters(bool includePrivate);
	}

	/// <summary>The managed ElGamal key made by DefaultCryptoProvider for "elgamal".</summary>
	internal sealed class ElGamalAlgorithm : ExportableKeyAlgorithm {
		private static BigNumber3 Two = BigNumber3.ValueOf(2L);
		private BigNumber3 primeP = null; // p
		private BigNumber3 generator = null; // g
		private BigNumber3 publicKey = null; // y = g ^ x mod p
		private BigNumber3 privateKey = null; // x

		public ElGamalAlgorithm() {
			LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1];
			LegalKeySizesValue[0] = new System.Security.Cryptography.KeySizes(512, 4096, 64);
			KeySizeValue = 1024;
		}

		public override string KeyExchangeAlgorithm { get { return "ElGamal"; } }
		public override string SignatureAlgorithm { get { return "ElGamal"; } }

		private void GenerateParameters() {
			// p = k * q + 1 with a prime q; g generates the subgroup of order q, in which x is taken.
			int N = KeySizeValue < 2048 ? 160 : 256;
			RandomSource rng = new RandomSource();
			BigNumber3 primeQ;
			do {
				primeQ = CryptoUtilities.ModularSqrtRandom(Two.Pow(N - 1), Two.Pow(N).Subtract(BigNumber3.One), BigNumber3.Zero, BigNumber3.One, rng);
				primeP = CryptoUtilities.ModularSqrtRandom(Two.Pow(KeySizeValue - 1), Two.Pow(KeySizeValue).Subtract(BigNumber3.One), BigNumber3.One, primeQ, rng);
			} while (primeP == null);
			BigNumber3 Pm1DivQ = primeP.Subtract(BigNumber3.One).Divide(primeQ);
			for (BigNumber3 C = Two; C.CompareTo(primeP.Subtract(BigNumber3.One)) < 0; C = C.Add(BigNumber3.One)) {
				generator = C.ModPower(Pm1DivQ, primeP);
				if (generator.CompareTo(BigNumber3.One) > 0) { break; }
			}
			privateKey = new BigNumber3(N, rng);
			while (privateKey.CompareTo(BigNumber3.Zero) <= 0 || (privateKey.CompareTo(primeQ) >= 0)) { privateKey = new BigNumber3(N, rng); }
			publicKey = generator.ModPower(privateKey, primeP);
		}

		public ElGamalParameters ExportParameters(bool includePrivate) {
			if (generator == null) { GenerateParameters(); }
			ElGamalParameters p = new ElGamalParameters();
			p.P = CryptoUtilities.ToUnsignedBytes(primeP);
			p.G = CryptoUtilities.ToUnsignedBytes(generator);
			p.Y = CryptoUtilities.ToUnsignedBytes(publicKey);
			if (includePrivate) { p.X = CryptoUtilities.ToUnsignedBytes(privateKey); }
			return p;
		}

		public override object ExportKeyParameters(bool includePrivate) { return ExportParameters(includePrivate); }
		public object Tg(bool includePrivate) { return ExportParameters(includePrivate); }
	}
}
