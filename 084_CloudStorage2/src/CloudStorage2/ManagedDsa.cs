/*
 * Implements DSA key generation, signing and verification on the BigNumber3 big-integer type,
 * keeping p, q, g, the public value y and the private value x in fields. These fields are filled
 * by ImportParameters, or on demand by ExportParameters (random search) or
 * ExportParametersGenerating (seeded SHA-1 search). CreateSignature needs g and x to be set, while
 * VerifySignature needs g and uses y. The signature format flag chooses raw r‖s or DER output, and
 * verification tells the two apart by inspecting the bytes. Reset clears the key material so that
 * the next export generates new parameters.
 */
namespace CloudStorage2 {
	internal sealed class ManagedDsa : DsaBase { 
		#region Private Variables(s)
			private static BigNumber3 Two = BigNumber3.ValueOf(2L);
			/// <summary>
			/// Modulus for seed arithmetic in GenerateParametersWithSeed, keeping seed+offset
			/// values within 160 bits.
			/// </summary>
			private static BigNumber3 TwoPow160 = Two.Pow(160); // 2 ^ 160
			/// <summary>
			/// Counts candidate p values tried for the current q; it restarts at 0 for each new q
			/// and stops at 4096.
			/// </summary>
			private int generationCounter = 0; // domain parameter generation counter
			/// <summary>
			/// Used only to derive q and p from the seed; CreateSignature and VerifySignature take
			/// an already computed hash.
			/// </summary>
			private System.Security.Cryptography.HashAlgorithm hashAlgorithm = new Sha1Hash(); // SHA-1
			private BigNumber3 primeP = null; // p
			private BigNumber3 primeQ = null; // q
			private BigNumber3 generator = null; // g
			private BigNumber3 publicKey = null; // y = g ^ x mod p
			private BigNumber3 privateKey = null; // x
			private BigNumber3 seed = null; // self-generated seed
			/// <summary>
			/// 0 writes r and s concatenated, 1 writes DER; any other value makes CreateSignature
			/// throw.
			/// </summary>
			private int signatureFormat = 0; // signature format flag
		#endregion

		#region Constructor(s)
			public ManagedDsa() {
				LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1];
				LegalKeySizesValue[0] = new System.Security.Cryptography.KeySizes(512, 4096, 64);
				KeySizeValue = 1024;
			}
		#endregion

		#region Public Method(s)
			/// <summary>
			/// The value is not checked here; an unknown format only fails later, when
			/// CreateSignature runs.
			/// </summary>
			public void SetSignatureFormat(int a) { signatureFormat = a; }
			
			public override byte[] CreateSignature(byte[] a) {
				if (a == null) { throw new System.ArgumentNullException("rgbHash"); }
				if (generator == null) { throw new System.Security.Cryptography.CryptographicException("DSA parameters not set."); }
				if (privateKey == null) { throw new System.Security.Cryptography.CryptographicException("Cannot sign without a private key."); }

				// Byte length of q, e.g. 20 for a 160-bit q; r and s must each encode to exactly
				// this many bytes.
				int sigLen = primeQ.BitLength() / 8;
				// Retries with a fresh secret k until k lies in [1, q−1] and both r and s encode
				// to exactly sigLen bytes, so the output always has a fixed width.
				while (true) {
					byte[] randData = CryptoUtilities.GenerateRandomBytes(sigLen);
					// z plays the role of the per-signature secret k used in the formulas below.
					BigNumber3 z = new BigNumber3(1, randData);
					bool compare = (z.Equals(BigNumber3.Zero) || (z.CompareTo(primeQ) >= 0)); // reject out-of-range random
					if (!compare) {
						BigNumber3 m = new BigNumber3(1, a);

						// r = (g ^ k % p) % q
						BigNumber3 u1 = generator.ModPower(z, primeP).Mod(primeQ);

						// s = ((k ^ -1 mod q) * (m + (x * r))) % q
						BigNumber3 u2 = z.ModInverse(primeQ).Multiply(m.Add(privateKey.Multiply(u1))).Mod(primeQ);

						byte[] rv1 = CryptoUtilities.ToUnsignedBytes(u1);
						byte[] rv2 = CryptoUtilities.ToUnsignedBytes(u2);

						// A shorter encoding, for example an r below 2^152 with a 20-byte q, is
						// discarded and a new k is drawn instead of padding the value.
						if ((rv1.Length != sigLen) || (rv2.Length != sigLen)) { continue; }

						byte[] rv = null;
						switch (signatureFormat) {
							// Gives 2·sigLen bytes with r first, e.g. 40 bytes; VerifySignature
							// splits non-DER input at the midpoint.
							case 0: // rgb format
								rv = new byte[rv1.Length + rv2.Length];
								System.Array.Copy(rv1, 0, rv, 0, rv1.Length);
								System.Array.Copy(rv2, 0, rv, rv1.Length, rv2.Length);
								break;
							case 1: // asn format
								rv = CryptoUtilities.EncodeDerSignature(rv1, rv2);
								break;
							default:
								throw new System.Security.Cryptography.CryptographicException("Unknown signature format");
						}
						return rv;
					}
				}
			}

			/// <summary>
			/// N is the bit size of q: key sizes below 2048 give 160, larger ones give 256. q is
			/// searched in [2^(N−1), 2^N−1] and p in [2^(L−1), 2^L−1]. When the p search returns
			/// null, both q and p are drawn again.
			/// </summary>
			private void GenerateParameters() {
				// setup the domain parameters P and Q according to the DSS standard (NIST FIPS PUB 186-4)
				int N = 0;
				RandomSource rng = new RandomSource();
				if (KeySizeValue >= 512 && KeySizeValue <= 4096 && KeySizeValue % 64 == 0) {
					N = KeySizeValue < 2048 ? 160 : 256;
				}
				BigNumber3 lb = Two.Pow(N - 1); // N - 1 bit
				BigNumber3 ub = Two.Pow(N).Subtract(BigNumber3.One); // N bit   
				BigNumber3 lb2 = Two.Pow(KeySizeValue - 1); // keySize - 1 bit
				BigNumber3 ub2 = Two.Pow(KeySizeValue).Subtract(BigNumber3.One); // keySize bit
				do {
					primeQ = CryptoUtilities.ModularSqrtRandom(lb, ub, BigNumber3.Zero, BigNumber3.One, rng);
					primeP = CryptoUtilities.ModularSqrtRandom(lb2, ub2, BigNumber3.One, primeQ, rng);
				} while ( primeP == null );

				// Generate generator G per B.1.1
				BigNumber3 C = Two;
				// g = c^((p−1)/q) mod p for c = 2, 3, …, and the first result above 1 is kept;
				// that value has order q when q divides p−1.
				BigNumber3 Pm1DivQ = primeP.Subtract(BigNumber3.One).Divide(primeQ);
				for (; C.CompareTo(primeP.Subtract(BigNumber3.One)) < 0; C = C.Add(BigNumber3.One)) {
					generator = C.ModPower(Pm1DivQ, primeP);
					if (generator.CompareTo(BigNumber3.One) > 0) { break; }
				}
				
				// generate a private key
				privateKey = new BigNumber3(N, rng);
				// Rejection sampling from N random bits until 0 < x < q.
				while (privateKey.CompareTo(BigNumber3.Zero) <= 0 || (privateKey.CompareTo(primeQ) >= 0)) { privateKey = new BigNumber3(N, rng); }

				publicKey = generator.ModPower(privateKey, primeP);
			}

			/// <summary>
			/// q = SHA1(seed) XOR SHA1((seed+1) mod 2^160), with the top and bottom bits set, so it
			/// is an odd 160-bit number. Seeds are drawn until q passes 20 primality rounds. Up to
			/// 4096 p candidates are then tried for that q before a new seed is drawn.
			/// </summary>
			private void GenerateParametersWithSeed() {
				// setup the domain parameters P, Q and seed according to the DSS standard (NIST FIPS PUB 186-4)
				RandomSource rng = new RandomSource();
				byte[] P = new byte[20];
				bool compare = false;
				do {
					while (true) {
						rng.NextBytes(P);
						seed = new BigNumber3(1, P);
						byte[] mod = CryptoUtilities.ToUnsignedBytes(seed.Add(BigNumber3.One).Mod(TwoPow160));
						byte[] digest1 = hashAlgorithm.ComputeHash(P);
						byte[] digest2 = hashAlgorithm.ComputeHash(mod);
						byte[] mask = new byte[20];
						for (int i = 0; i < mask.Length; i++) { mask[i] = (byte)(digest1[i] ^ digest2[i]); }
						mask[0] |= 0x80;
						mask[19] |= 0x01;
						primeQ = new BigNumber3(1, mask);
						if (primeQ.IsProbablePrime(20)) { break; }
					}
					int offset = 2;
					// For L = 1024: counter = 6 and offset2 = 63. V then joins 7 hashes, and the
					// last one is reduced mod 2^63 and shifted by 960, so V has at most 1023 bits.
					int counter = (KeySizeValue - 1) / 160;
					int offset2 = (KeySizeValue - 1) % 160;
					BigNumber3 V = null;
					generationCounter = 0;
					while (generationCounter < 4096) {
						for (int a = 0; a <= counter; a++) {
							// offset starts at 2 and grows by counter+1 after each failed
							// candidate, so the hash inputs never repeat for one seed.
							byte[] U = CryptoUtilities.ToUnsignedBytes(seed.Add(BigNumber3.ValueOf(offset)).Add(BigNumber3.ValueOf(a)).Mod(TwoPow160));
							BigNumber3 W = new BigNumber3(1, hashAlgorithm.ComputeHash(U));
							if (a == 0) { V = W; }
							else if (a == counter) { V = V.Add(W.Mod(Two.Pow(offset2)).Multiply(Two.Pow(a * 160))); }
							else { V = V.Add(W.Multiply(Two.Pow(a * 160))); }
						}
						// Adding 2^(L−1) sets the top bit. Subtracting (W0 mod 2q) − 1 then makes
						// p ≡ 1 mod 2q, which makes q divide p−1.
						BigNumber3 W0 = V.Add(Two.Pow(KeySizeValue - 1));
						BigNumber3 Xp = W0.Mod(Two.Multiply(primeQ));
						primeP = W0.Subtract(Xp.Subtract(BigNumber3.One));
						// Subtracting can drop p below 2^(L−1), so that candidate is rejected just
						// like a composite one.
						if ((primeP.CompareTo(Two.Pow(KeySizeValue - 1)) >= 0) && (primeP.IsProbablePrime(10))) {
							compare = true;
							break;
						}
						offset += (counter + 1);
						generationCounter += 1;
					}
				} while (!compare); // is p not (Two.X(keySize - 1) && isPrime)

				// Generate generator G per B.1.1
				BigNumber3 C = Two;
				BigNumber3 A0 = primeP.Subtract(BigNumber3.One).Divide(primeQ);
				for (; C.CompareTo(primeP.Subtract(BigNumber3.One)) < 0; C = C.Add(BigNumber3.One)) {
					generator = C.ModPower(A0, primeP);
					if (generator.CompareTo(BigNumber3.One) > 0) { break; }
				}

				// generate a private key
				privateKey = new BigNumber3(160, rng);
				while (privateKey.CompareTo(BigNumber3.Zero) <= 0 || (privateKey.CompareTo(primeQ) >= 0)) { privateKey = new BigNumber3(160, rng); }

				publicKey = generator.ModPower(privateKey, primeP);
			}

			/// <summary>
			/// When nothing is set, random parameters are generated using the current KeySizeValue.
			/// a chooses whether x is exported.
			/// </summary>
			public override System.Security.Cryptography.DSAParameters ExportParameters(bool a) {
				if (generator == null) { GenerateParameters(); }
				System.Security.Cryptography.DSAParameters dsap = new System.Security.Cryptography.DSAParameters();
				dsap.P = CryptoUtilities.ToUnsignedBytes(primeP);
				dsap.Q = CryptoUtilities.ToUnsignedBytes(primeQ);
				dsap.G = CryptoUtilities.ToUnsignedBytes(generator);
				if (publicKey != null) { dsap.Y = CryptoUtilities.ToUnsignedBytes(publicKey); }
				if (a) { dsap.X = CryptoUtilities.ToUnsignedBytes(privateKey); }
				return dsap;
			}

			public System.Security.Cryptography.DSAParameters ExportParametersGenerating(bool a, bool c) {
				// The non-short-circuit & evaluates both operands. Seeded generation runs only
				// when c is true and no parameters exist; otherwise ExportParameters may still
				// fall back to random generation.
				if ((generator == null) & c) { GenerateParametersWithSeed(); }
				return ExportParameters(a);
			}
			
			public override void ImportParameters(System.Security.Cryptography.DSAParameters a) {
				BigNumber3 k = null;
				BigNumber3 q = null;
				// P and Q are parsed once inside the condition. Both must be nonzero, G must be
				// present, and at least Y or X must be given.
				if ((a.P == null) || ((k = new BigNumber3(1, a.P)).Signum() == 0) || (a.Q == null) || ((q = new BigNumber3(1, a.Q)).Signum() == 0) || (a.G == null) || ((a.Y == null) && (a.X == null))) {
					throw new System.Security.Cryptography.CryptographicException("Specified DSA parameters are invalid."); 
				}
				// The key size becomes the bit length of p. Y or X, when absent, leave the earlier
				// field value unchanged.
				KeySizeValue = k.BitLength();
				primeP = k;
				primeQ = q;
				generator = new BigNumber3(1, a.G);
				if (a.Y != null) { publicKey = new BigNumber3(1, a.Y); }
				if (a.X != null) { privateKey = new BigNumber3(1, a.X); }
			}

			/// <summary>
			/// Only the name in c is checked, by exact case-sensitive match against the listed
			/// names and OIDs. a is signed as the hash itself.
			/// </summary>
			public byte[] SignData(byte[] a, string c) {
				if (a == null) { throw new System.ArgumentNullException("rgbHash"); }
				if ((c != null) && (c.Equals("SHA1") || c.Equals("1.3.14.3.2.26") || c.Equals("SHA256") || c.Equals("2.16.840.1.101.3.4.2.1") || c.Equals("SHA384") || c.Equals("2.16.840.1.101.3.4.2.2") ||  c.Equals("SHA512") || c.Equals("2.16.840.1.101.3.4.2.3") ||  c.Equals("SHA224") || c.Equals("2.16.840.1.101.3.4.2.4") || c.Equals("RIPEMD160"))) {
					return CreateSignature(a);
				} else {
					throw new System.Security.Cryptography.CryptographicException("DSA signatures require SHA1, SHA256, SHA384, SHA512, SHA224, or RIPEMD160.");
				}
			}
			
			public bool VerifyData(byte[] a, string c, byte[] e) {
				if (a == null) { throw new System.ArgumentNullException("rgbHash"); }
				if ((c != null) && (c.Equals("SHA1") || c.Equals("1.3.14.3.2.26") || c.Equals("SHA256") || c.Equals("2.16.840.1.101.3.4.2.1") || c.Equals("SHA384") || c.Equals("2.16.840.1.101.3.4.2.2") ||  c.Equals("SHA512") || c.Equals("2.16.840.1.101.3.4.2.3") ||  c.Equals("SHA224") || c.Equals("2.16.840.1.101.3.4.2.4") || c.Equals("RIPEMD160"))) {
					return VerifySignature(a, e);
				} else {
					throw new System.Security.Cryptography.CryptographicException("DSA signatures require SHA1, SHA256, SHA384, SHA512, SHA224, or RIPEMD160.");
				}
			}
			
			public override bool VerifySignature(byte[] a, byte[] c) {
				if (a == null) { throw new System.ArgumentNullException("rgbHash"); }
				if (c == null) { throw new System.ArgumentNullException("rgbSignature"); }
				if (generator == null) { throw new System.Security.Cryptography.CryptographicException("DSA parameters not set."); }

				byte[] R = null; // r
				byte[] S = null; // s
				// DER layout: c[1] is the sequence length and c[3] the length of r; the s tag is
				// then skipped. For 30 2C 02 14 <20 bytes> 02 14 <20 bytes>, len 44 = 20 + 20 + 4
				// tag and length bytes.
				if (IsDerEncoded(c)) {
					int len = c[1];
					int offset = 3;
					R = new byte[c[offset++]];
					System.Array.Copy(c, offset, R, 0, R.Length);
					offset += (R.Length + 1);
					int sLen = c[offset++];
					if (sLen <= 0) { return false; }
					S = new byte[sLen];
					System.Array.Copy(c, offset, S, 0, S.Length);
					if (len != (S.Length + R.Length + 4)) { return false; }
				} else {
					// r is the first half. With an odd length, s gets the extra byte.
					R = new byte[c.Length / 2];
					System.Array.Copy(c, 0, R, 0, R.Length);
					int sLen = c.Length - R.Length;
					if (sLen <= 0)  { return false; }
					S = new byte[sLen];
					System.Array.Copy(c, R.Length, S, 0, sLen);
				}

				BigNumber3 r = new BigNumber3(1, R);
				BigNumber3 s = new BigNumber3(1, S);

				// Both r and s must lie in [1, q−1], or verification fails without further work.
				if ((BigNumber3.Zero.CompareTo(r) >= 0) || (primeQ.CompareTo(r) <= 0)) { return false; }
				if ((BigNumber3.Zero.CompareTo(s) >= 0) || (primeQ.CompareTo(s) <= 0)) { return false; }
				
				BigNumber3 m = new BigNumber3(1, a);
				// w = s⁻¹ mod q, u1 = m·w, u2 = r·w. The signature is accepted when (g^u1 · y^u2
				// mod p) mod q equals r.
				BigNumber3 w = s.ModInverse(primeQ);
				BigNumber3 u1 = m.Multiply(w).Mod(primeQ);
				BigNumber3 u2 = r.Multiply(w).Mod(primeQ);
				
				BigNumber3 v = generator.ModPower(u1, primeP);
				BigNumber3 v2 = publicKey.ModPower(u2, primeP);
				BigNumber3 x = v.Multiply(v2).Mod(primeP).Mod(primeQ);
				return x.Equals(r);
			}
			
			/// <summary>
			/// signatureFormat is kept. A fresh SHA-1 instance replaces the previous one.
			/// </summary>
			public void Reset() {
				generationCounter = 0;
				hashAlgorithm = new Sha1Hash();
				primeP = null;
				primeQ = null;
				generator = null;
				publicKey = null;
				privateKey = null;
				seed = null;
			}
			
			public override string KeyExchangeAlgorithm { get { return null; } }

			/// <summary>
			/// A fixed DSA-SHA1 identifier, whatever hash name SignData or VerifyData accepted.
			/// </summary>
			public override string SignatureAlgorithm { get { return "http://www.w3.org/2000/09/xmldsig#dsa-sha1"; } }
		#endregion

		#region Destructor(s)
			~ManagedDsa() { Dispose(false); }
		#endregion

		#region Overridden Protected Method(s)
			/// <summary>
			/// Nothing is released here, so the finalizer has no effect beyond calling it.
			/// </summary>
			protected override void Dispose(bool a) { }
		#endregion

		#region Private Method(s)
			/// <summary>
			/// Checks only the tag bytes 0x30 and 0x02 and that the declared single-byte lengths
			/// fit in the array. Inputs shorter than 6 bytes are never treated as DER.
			/// </summary>
			private static bool IsDerEncoded(byte[] a) {
				if ((a == null) || (a.Length < 6)) { return false; }
				int offset = 0; // first we check for SEQUENCE tag
				if (a[offset++] != 0x30) { return false; }
				if ((offset + (a[offset++] & 0xFF)) > a.Length) { return false; }
				// check for R element of SEQUENCE tag
				if (a[offset++] != 0x02) { return false; }
				// Next skip the R length
				offset += (a[offset] & 0xFF) + 1;
				if (offset >= a.Length) { return false; }
				// check for S element of SEQUENCE tag
				if (a[offset++] != 0x02) { return false; }
				// Skip the S length
				return (offset + (a[offset] & 0xFF)) < a.Length;
			}
		#endregion
	}
}
