/*
 * Reads and writes the ASN.1 structures for RSA private keys, EC private keys, private-key info
 * and PKCS#12 bags. Each sequence type encodes its fields in declaration order into a fresh
 * Asn1Builder, applies its own tag, and appends the finished block to the caller's builder.
 * Reading mirrors this: ReadContent passes the offset through each field's ReadFrom in turn, and
 * returns the current offset as soon as a field reports it is not complete. Optional trailing
 * fields are found by peeking at the next tag byte once and recording the outcome in a
 * per-instance checked flag. The collection types build their elements through CreateChild and
 * reject foreign children when encoding.
 */
using System;


namespace CloudStorage2
{
	#region SubClasses

	/// <summary>
	/// RSA private key SEQUENCE: version, modulus, public and private exponents, the two primes,
	/// the two CRT exponents, the coefficient, and an optional list of further primes, in that
	/// order both when encoding and when reading.
	/// </summary>
	internal sealed class RsaPrivateKey: Asn1Node
	{
		internal VersionInteger Version = new VersionInteger();
		internal Asn1BigInteger Modulus = new Asn1BigInteger();
		internal Asn1BigInteger PublicExponent = new Asn1BigInteger();
		internal Asn1BigInteger PrivateExponent = new Asn1BigInteger();
		internal Asn1BigInteger Prime1 = new Asn1BigInteger();
		internal Asn1BigInteger Prime2 = new Asn1BigInteger();
		internal Asn1BigInteger Exponent1 = new Asn1BigInteger();
		internal Asn1BigInteger Exponent2 = new Asn1BigInteger();
		internal Asn1BigInteger Coefficient = new Asn1BigInteger();
		internal OtherPrimeInfos OtherPrimes = new OtherPrimeInfos();

		/// <summary>
		/// Makes the peek for the other-prime list happen at most once per instance. After that,
		/// the list's decoded state alone decides whether it is read.
		/// </summary>
		private bool otherPrimesChecked = false;


		public RsaPrivateKey() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();

			Version.Encode(builder);
			Modulus.Encode(builder);
			PublicExponent.Encode(builder);
			PrivateExponent.Encode(builder);
			Prime1.Encode(builder);
			Prime2.Encode(builder);
			Exponent1.Encode(builder);
			Exponent2.Encode(builder);
			Coefficient.Encode(builder);
			// The other-prime list is written only when it was found on read or marked decoded,
			// with the SEQUENCE tag it was read under.
			if ((OtherPrimes.IsDecoded())) 
			{
				OtherPrimes.SetTag(0x30);
				OtherPrimes.Encode(builder);
			}
			builder.ApplyTag((byte)Tag);

			output.AddBlock(builder.ToBlock());
		}


		/// <summary>
		/// Reads the nine required integers in order. Each ReadFrom resumes at the offset returned
		/// by the one before it, so the order here must match the order in Encode.
		/// </summary>
		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = Version.ReadFrom(data, offset);
		
			if (!Version.IsComplete) return offset;
			offset = Modulus.ReadFrom(data, offset);
		
			if (!Modulus.IsComplete) return offset;
			offset = PublicExponent.ReadFrom(data, offset);
		
			if (!PublicExponent.IsComplete) return offset;
			offset = PrivateExponent.ReadFrom(data, offset);
		
			if (!PrivateExponent.IsComplete) return offset;
			offset = Prime1.ReadFrom(data, offset);
		
			if (!Prime1.IsComplete) return offset;
			offset = Prime2.ReadFrom(data, offset);
		
			if (!Prime2.IsComplete) return offset;
			offset = Exponent1.ReadFrom(data, offset);
		
			if (!Exponent1.IsComplete) return offset;
			offset = Exponent2.ReadFrom(data, offset);
		
			if (!Exponent2.IsComplete) return offset;
			offset = Coefficient.ReadFrom(data, offset);
		
			if (!Coefficient.IsComplete) return offset;
			// Once the coefficient is read, the next byte decides the optional list. For example,
			// if the coefficient ends at offset 300 of a 300-byte array, nothing remains, so
			// end-of-contents is read at once and the flag stays unset. If a byte remains and it
			// is 0x30, the list is read.
			if (!otherPrimesChecked)
			{
				
				// The bounds test keeps the peek in DetectOtherPrimes inside the array.
				if (offset < data.Length) 
				{
					
					DetectOtherPrimes(data, offset);
					
				}
				else 
				{
					return base.ReadEndOfContents(data, offset);
				}
			}
		
			if ((OtherPrimes.IsDecoded())) 
			{
				offset = OtherPrimes.ReadFrom(data, offset);
				// A partly read other-prime list stops the read here, as the required fields do.
				if (!OtherPrimes.IsComplete) return offset;
			}

			offset = base.ReadEndOfContents(data, offset);		


			return offset;
		}

		/// <summary>
		/// Only a SEQUENCE tag (0x30) marks the list as present. Any other byte leaves its decoded
		/// state as it was, so reading goes straight on to end-of-contents.
		/// </summary>
		private void DetectOtherPrimes(byte[] data, int offset)
		{
			int tag = ReadByte(data, offset);
			if (tag == 0x30)
				OtherPrimes.SetDecoded(true);

			otherPrimesChecked = true;		
		}
	}



	/// <summary>
	/// SEQUENCE OF OtherPrimeInfo. Encode throws CryptoException 222 on the first child of any
	/// other type, before anything is added to the output.
	/// </summary>
	internal sealed class OtherPrimeInfos: Asn1ConstructedNode
	{


		public OtherPrimeInfos() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();

			for(int index = 0; index < children.Count; index++) 
			{
				if (!(children[index] is OtherPrimeInfo))
					throw new CryptoException(222, "Type validation error in OtherPrimeInfos.");
				((OtherPrimeInfo) children[index]).Encode(builder);
			}
			builder.ApplyTag((byte)Tag);

			output.AddBlock(builder.ToBlock());
		}


		/// <summary>
		/// Supplies the element type for this collection: every new child is an OtherPrimeInfo.
		/// </summary>
		protected internal override Asn1Node CreateChild()
		{
			return new OtherPrimeInfo();
		}
	}




	/// <summary>
	/// One extra RSA prime entry: prime, exponent and coefficient as Asn1Integer2 values, all three
	/// required, in a SEQUENCE.
	/// </summary>
	internal sealed class OtherPrimeInfo: Asn1Node
	{
		internal Asn1Integer2 Prime = new Asn1Integer2();
		internal Asn1Integer2 Exponent = new Asn1Integer2();
		internal Asn1Integer2 Coefficient = new Asn1Integer2();


		public OtherPrimeInfo() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			Prime.Encode(builder);


			Exponent.Encode(builder);


			Coefficient.Encode(builder);
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = Prime.ReadFrom(data, offset);
			
			if (!Prime.IsComplete) return offset;
			offset = Exponent.ReadFrom(data, offset);
			
			if (!Exponent.IsComplete) return offset;
			offset = Coefficient.ReadFrom(data, offset);
			
			if (!Coefficient.IsComplete) return offset;
			offset = ReadEndOfContents(data, offset);

			return offset;
		}
	}




	

	internal sealed class IntegerValue: Asn1BigInteger
	{


		public IntegerValue()
		{
		}
	}




	/// <summary>
	/// SEQUENCE of three big integers, all required, encoded and read in the order First, Second,
	/// Third.
	/// </summary>
	internal sealed class PrimeTriple: Asn1Node
	{
		internal Asn1BigInteger FirstValue = new Asn1BigInteger();
		internal Asn1BigInteger SecondValue = new Asn1BigInteger();
		internal Asn1BigInteger ThirdValue = new Asn1BigInteger();


		public PrimeTriple() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			FirstValue.Encode(builder);


			SecondValue.Encode(builder);


			ThirdValue.Encode(builder);
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = FirstValue.ReadFrom(data, offset);
			
			if (!FirstValue.IsComplete) return offset;
			offset = SecondValue.ReadFrom(data, offset);
			
			if (!SecondValue.IsComplete) return offset;
			offset = ThirdValue.ReadFrom(data, offset);
			
			if (!ThirdValue.IsComplete) return offset;
			offset = ReadEndOfContents(data, offset);

			return offset;
		}
	}




	/// <summary>
	/// Builds a SEQUENCE of version 0, an algorithm SEQUENCE of the EC public-key OID and the curve
	/// OID, and an OCTET STRING that holds the encoded inner key SEQUENCE.
	/// </summary>
	internal sealed class EcPublicKeyInfo: Asn1Node
	{
		/// <summary>
		/// Must be set before Encode. A null Curve fails with a NullReferenceException at the first
		/// CurveOid call.
		/// </summary>
		internal EcCurveInfo Curve;

		public EcPublicKeyInfo() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder algorithm = new Asn1Builder();


			algorithm.MarkSequence();
			algorithm.AddOid("1.2.840.10045.2.1");
			// The curve's own OID follows the algorithm OID as its parameter.
			algorithm.AddOid(Curve.CurveOid());
		
			Asn1Builder keyData = new Asn1Builder();


			// Inner key SEQUENCE: version 1, then the curve's privateValue as an OCTET STRING (tag 4).
			keyData.MarkSequence();
			keyData.AddInteger(1);


			keyData.PutPrimitive(Curve.privateValue, 4);


			// The public point is written only when both coordinates are non-null and non-empty.
			// Otherwise the inner sequence ends after the private value.
			if ((Curve.publicX != null && Curve.publicY != null && Curve.publicX.Length > 0 && Curve.publicY.Length > 0))
			{
				byte[] point = Curve.EncodePublicPoint(false);
				Asn1Builder publicKey = new Asn1Builder();
				// The point's BIT STRING is wrapped in an explicit context element [1] (0xa1).
				publicKey.StartElement(0xa1);
				publicKey.AddBitString(point, 3);
				publicKey.FinishElement();
				keyData.AddBuilder(publicKey);
			}
			Asn1Builder result = new Asn1Builder();
			result.MarkSequence();
			result.AddInteger(0);
			result.AddBlock(algorithm.ToBlock());
			// The inner sequence is not added as a nested element. Its encoded bytes become the
			// content of an OCTET STRING.
			result.PutPrimitive(keyData.EncodedBytes(), 4);


			output.AddBlock(result.ToBlock());
		}
	}




	/// <summary>
	/// Encodes through StartSequence and FinishSequence rather than ApplyTag, so the Tag set in the
	/// constructor has no effect on its output.
	/// </summary>
	internal sealed class KeyBagAttribute: Asn1Node
	{
		internal string FriendlyName;
		internal byte[] KeyIdentifier;
		internal byte[] OptionalData;


		public KeyBagAttribute() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			bool hasOptional = (OptionalData != null && OptionalData.Length > 0);
			// The version follows OptionalData. Three bytes of optional data give version 1; null
			// or zero-length data gives version 0 and leaves the 0x81 element out.
			int version = hasOptional ? 1 : 0;
			Asn1Builder builder = new Asn1Builder();
			builder.StartSequence();
			builder.AddInteger(version);
			builder.StartSequence();
			// FriendlyName is passed to AddOid, so it is written as an OBJECT IDENTIFIER inside
			// its own SEQUENCE.
			builder.AddOid(FriendlyName);


			builder.FinishSequence();
			// KeyIdentifier ends up as an OCTET STRING nested inside an outer element tagged 0x04.
			builder.StartElement(0x04);
			builder.PutPrimitive(KeyIdentifier, 0x04);
			builder.FinishElement();


			if (hasOptional) 
			{
				// The optional data uses the context-specific primitive tag 0x81.
				builder.PutPrimitive(OptionalData, 0x81);
			}
			builder.FinishSequence();


			output.AddBlock(builder.ToBlock());
		}
	}
		



	/// <summary>
	/// SEQUENCE of header, algorithm and payload, all three required and read in that order.
	/// </summary>
	internal sealed class PrivateKeyInfo: Asn1Node
	{
		internal PrivateKeyInfoBody Header = new PrivateKeyInfoBody();
		internal AlgorithmIdentifier Algorithm = new AlgorithmIdentifier();
		internal Asn1BitString2 Payload = new Asn1BitString2();


		public PrivateKeyInfo() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			Header.Encode(builder);


			Algorithm.Encode(builder);


			Payload.Encode(builder);
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = Header.ReadFrom(data, offset);
			
			if (!Header.IsComplete) return offset;
			offset = Algorithm.ReadFrom(data, offset);
			
			if (!Algorithm.IsComplete) return offset;
			offset = Payload.ReadFrom(data, offset);
			
			if (!Payload.IsComplete) return offset;
			offset = ReadEndOfContents(data, offset);

			return offset;
		}
	}




	/// <summary>
	/// SEQUENCE of version, algorithm, key data and attributes. Each of the four is read
	/// unconditionally, so none is optional here.
	/// </summary>
	internal sealed class PrivateKeyInfoBody: Asn1Node
	{
		internal VersionInteger Version = new VersionInteger();
		internal OctetStringBuilder Algorithm = new OctetStringBuilder();
		internal PublicKeyInfo2 PrivateKeyData = new PublicKeyInfo2();
		internal RawAttributeSet Attributes = new RawAttributeSet();


		public PrivateKeyInfoBody() : base()
		{
			Tag = 0x30;
			// The attributes are written and read under the context tag [0] (0xa0) rather than the
			// SET tag that RawAttributeSet would otherwise use.
			Attributes.Tag = 0xa0;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			Version.Encode(builder);


			Algorithm.Encode(builder);


			PrivateKeyData.Encode(builder);


			Attributes.Encode(builder);
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = Version.ReadFrom(data, offset);
			
			if (!Version.IsComplete) return offset;
			offset = Algorithm.ReadFrom(data, offset);
			
			if (!Algorithm.IsComplete) return offset;
			offset = PrivateKeyData.ReadFrom(data, offset);
			
			if (!PrivateKeyData.IsComplete) return offset;
			offset = Attributes.ReadFrom(data, offset);
			
			if (!Attributes.IsComplete) return offset;
			offset = ReadEndOfContents(data, offset);

			return offset;
		}
	}




	/// <summary>
	/// SEQUENCE of version, content and an optional encryption-info SEQUENCE. Encode writes the
	/// encryption info only when it is marked decoded.
	/// </summary>
	internal sealed class EncryptedData: Asn1Node
	{
		internal VersionInteger Version = new VersionInteger();
		internal ContentInfoSequence2 ContentData = new ContentInfoSequence2();
		internal EncryptionAlgorithmInfo EncryptionInfo = new EncryptionAlgorithmInfo();


		public EncryptedData() : base()
		{
			Tag = 0x30;
		}


		/// <summary>
		/// Ensures the peek for EncryptionInfo happens at most once per instance.
		/// </summary>
		private bool encryptionInfoChecked = false;


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			Version.Encode(builder);


			ContentData.Encode(builder);


			if ((EncryptionInfo.IsDecoded())) 
			{
				EncryptionInfo.Encode(builder);
			}
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = Version.ReadFrom(data, offset);
			
			if (!Version.IsComplete) return offset;
			offset = ContentData.ReadFrom(data, offset);
			

			if (!ContentData.IsComplete) return offset;
			if (!encryptionInfoChecked)
			{
				
				// If the data ends right after ContentData, EncryptionInfo is marked absent, so a
				// later Encode leaves it out. The checked flag stays unset in that case.
				if (offset < data.Length) 
				{
					
					DetectEncryptionInfo(data, offset);
					

				}
				else 
				{
					EncryptionInfo.SetDecoded(false);
								
				}
			}
		

			if ((EncryptionInfo.IsDecoded())) 
			{
				offset = EncryptionInfo.ReadFrom(data, offset);
				
			}

			offset = ReadEndOfContents(data, offset);


			

			return offset;
		}

		/// <summary>
		/// A following 0x30 marks EncryptionInfo present. Any other byte leaves its decoded state
		/// unchanged.
		/// </summary>
		private void DetectEncryptionInfo(byte[] data, int offset)
		{
			int tag = ReadByte(data, offset);
			if (tag == 0x30)
				EncryptionInfo.SetDecoded(true);

			encryptionInfoChecked = true;		
		}
	}
	 

	



	/// <summary>
	/// SEQUENCE of an algorithm identifier, an octet-string value and an optional trailing integer.
	/// The integer is encoded only when it is marked decoded.
	/// </summary>
	internal sealed class EncryptionAlgorithmInfo: Asn1Node
	{
		internal AlgorithmIdentifier2 Identifier = new AlgorithmIdentifier2();
		internal Asn1OctetString3 ObjectId = new Asn1OctetString3();
		internal Asn1Integer2 OptionalFlag = new Asn1Integer2();

		private bool optionalFlagChecked=false;

		public EncryptionAlgorithmInfo() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			Identifier.Encode(builder);


			ObjectId.Encode(builder);


			if ((OptionalFlag.IsDecoded())) 
			{
				OptionalFlag.Encode(builder);
			}
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = Identifier.ReadFrom(data, offset);
			
			if (!Identifier.IsComplete) return offset;
			offset = ObjectId.ReadFrom(data, offset);
			
			if (!ObjectId.IsComplete) return offset;
			if (!optionalFlagChecked)
			{
				
				// When the data ends right after ObjectId, the offset is returned as it is,
				// without reading end-of-contents, and the checked flag stays unset.
				if (offset < data.Length) 
				{
					DetectOptionalFlag(data, offset);
				}
				else 
				{
					return offset;
				}
			}
		

			if ((OptionalFlag.IsDecoded())) 
			{
				offset = OptionalFlag.ReadFrom(data, offset);
				
			}
			offset = ReadEndOfContents(data, offset);



			return offset;
		}

		/// <summary>
		/// The flag is present only if the next byte is the INTEGER tag 0x02. Unlike the other
		/// detectors, this one also clears the decoded state, so a following 0x30 marks the flag
		/// absent.
		/// </summary>
		private void DetectOptionalFlag(byte[] data, int offset)
		{
			OptionalFlag.SetDecoded((ReadByte(data, offset) == 0x02));
				
			optionalFlagChecked = true;
		}
	}




	/// <summary>
	/// SEQUENCE OF ContentInfoSequence2. Encode throws CryptoException 222 on any child of another
	/// type.
	/// </summary>
	internal sealed class ContentInfoSequence: Asn1ConstructedNode
	{


		public ContentInfoSequence() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();

			for(int index = 0; index < children.Count; index++) 
			{
				if (!(children[index] is ContentInfoSequence2))
					throw new CryptoException(222, "Type validation error in ContentInfos.");
				((ContentInfoSequence2) children[index]).Encode(builder);
			}
			builder.ApplyTag((byte)Tag);

			output.AddBlock(builder.ToBlock());
		}


		protected internal override Asn1Node CreateChild()
		{
			return new ContentInfoSequence2();
		}
	}
	 



	/// <summary>
	/// SEQUENCE OF SafeBagEntry. Encode throws CryptoException 222 on any child of another type.
	/// </summary>
	internal sealed class SafeContentsSequence: Asn1ConstructedNode
	{


		public SafeContentsSequence() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();

			for(int index = 0; index < children.Count; index++) 
			{
				if (!(children[index] is SafeBagEntry))
					throw new CryptoException(222, "Type validation error in SafeContents.");
				((SafeBagEntry) children[index]).Encode(builder);
			}
			builder.ApplyTag((byte)Tag);

			output.AddBlock(builder.ToBlock());
		}


		protected internal override Asn1Node CreateChild()
		{
			return new SafeBagEntry();
		}
	}
		



	/// <summary>
	/// One bag: a type OID, content inside an explicit [0] wrapper whose inner type the OID
	/// selects, and an optional attribute SET.
	/// </summary>
	internal sealed class SafeBagEntry: Asn1Node
	{
		internal BagTypeOid BagType = new BagTypeOid();
		internal ExplicitWrapper Content2 = new ExplicitWrapper(0xa0);
		internal AttributeSet Attributes = new AttributeSet();

		/// <summary>
		/// Ensures the attribute peek happens at most once per instance.
		/// </summary>
		private bool attributesChecked=false;

		public SafeBagEntry() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			BagType.Encode(builder);


			Content2.Encode(builder);



			if ((Attributes.IsDecoded())) 
			{
				// The attribute set is forced to the SET tag 0x31 before encoding.
				Attributes.SetTag(0x31);
				Attributes.Encode(builder);

			}
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = BagType.ReadFrom(data, offset);
			

			if (!BagType.IsComplete) return offset;
			CryptoException error = null;
			// The bag type OID picks the object that ReadWrapped fills: 10.1.2 gives
			// ShroudedKeyBagContent, 10.1.3 gives CertBagContent and 10.1.1 gives KeyBagContent.
			// An incomplete wrapped read stops the read here.
			if (BagType.Oid.Equals("1.2.840.113549.1.12.10.1.2"))
			{
				offset = Content2.ReadWrapped(data, offset, new ShroudedKeyBagContent());
				if (!Content2.IsComplete) return offset;
			}
			else if (BagType.Oid.Equals("1.2.840.113549.1.12.10.1.3"))
			{
				offset = Content2.ReadWrapped(data, offset, new CertBagContent());
				if (!Content2.IsComplete) return offset;
			}
			else if (BagType.Oid.Equals("1.2.840.113549.1.12.10.1.1"))
			{
				offset = Content2.ReadWrapped(data, offset, new KeyBagContent());
				if (!Content2.IsComplete) return offset;
			}
			else 
			{
				error = new CryptoException(224, "Unrecognized Content-Type object identifier " + BagType.Oid);
			}



			// Attributes are looked for only while bytes remain. At the end of the array the
			// method goes straight to end-of-contents.
			if (offset < data.Length)
			{
				if (!attributesChecked)
				{
					DetectAttributes(data, offset);
				}
				if ((Attributes.IsDecoded())) 
				{
					offset = Attributes.ReadFrom(data, offset);
				}
			}
			offset = ReadEndOfContents(data, offset);

			return offset;
		}

		/// <summary>
		/// The detector sets the attributes' state both ways: a following 0x31 marks them present
		/// and any other byte marks them absent.
		/// </summary>
		private void DetectAttributes(byte[] data, int offset)
		{
			int tag = ReadByte(data, offset);
			if (tag == 0x31)
				Attributes.SetDecoded(true);
			else 
				Attributes.SetDecoded(false);
				
			attributesChecked = true;
		}
	}




	internal sealed class BagTypeOid: Asn1ObjectIdentifier2
	{


		public BagTypeOid()
		{
		}
	}




	internal sealed class AttributeItem: AttributeSequence2
	{


		public AttributeItem()
		{
		}
	}
	



	internal sealed class AttributeSet: Asn1ConstructedNode
	{


		public AttributeSet() : base()
		{
			Tag = 0x31;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();

			for(int index = 0; index < children.Count; index++) 
			{
				if (!(children[index] is AttributeItem))
					throw new CryptoException(222, "Type validation error in PKCS12AttrSet.");
				((AttributeItem) children[index]).Encode(builder);
			}
			builder.ApplyTag((byte)Tag);

			output.AddBlock(builder.ToBlock());
		}


		protected internal override Asn1Node CreateChild()
		{
			return new AttributeItem();
		}
	}
	 



	internal sealed class KeyBagContent: CertificateRequest
	{


		public KeyBagContent()
		{
		}
	}
	




	internal sealed class ShroudedKeyBagContent: RecipientInfo
	{


		public ShroudedKeyBagContent()
		{
		}
	}




	/// <summary>
	/// SEQUENCE of an octet-string value followed by a required integer. Both must be complete
	/// before end-of-contents is read.
	/// </summary>
	internal sealed class OidWithFlag: Asn1Node
	{
		internal Asn1OctetString3 ObjectId = new Asn1OctetString3();
		internal Asn1Integer2 Flag = new Asn1Integer2();


		public OidWithFlag() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			ObjectId.Encode(builder);


			Flag.Encode(builder);
		

			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = ObjectId.ReadFrom(data, offset);
			
			if (!ObjectId.IsComplete) return offset;
			offset = Flag.ReadFrom(data, offset);
			
			if (!Flag.IsComplete) return offset;
			offset = ReadEndOfContents(data, offset);

			return offset;
		}
	}




	/// <summary>
	/// Certificate bag: a type OID followed by the certificate value in an explicit [0] wrapper.
	/// </summary>
	internal sealed class CertBagContent: Asn1Node
	{
		internal CertBagOid CertTypeId = new CertBagOid();
		internal ExplicitWrapper CertValue = new ExplicitWrapper(0xa0);


		public CertBagContent() : base()
		{
			Tag = 0x30;
		}


		public override void Encode(Asn1Builder output)
		{
			Asn1Builder builder = new Asn1Builder();


			CertTypeId.Encode(builder);



			CertValue.Encode(builder);


			builder.ApplyTag((byte)Tag);
			output.AddBlock(builder.ToBlock());
		}


		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = CertTypeId.ReadFrom(data, offset);
			

			if (!CertTypeId.IsComplete) return offset;
			CryptoException error = null;
			// Only the X.509 certificate type OID leads to reading the value, into an
			// X509CertificateOid. For any other OID the [0] wrapper is not read, and
			// end-of-contents is read at the current offset.
			if (CertTypeId.Oid.Equals("1.2.840.113549.1.9.22.1"))
			{
				offset = CertValue.ReadWrapped(data, offset, new X509CertificateOid());
				if (!CertValue.IsComplete) return offset;
			}
			else 
			{
				error = new CryptoException(224, "Unrecognized Content-Type object identifier " + CertTypeId.Oid);
			}
			offset = ReadEndOfContents(data, offset);

			return offset;
		}
	}




	internal sealed class CertBagOid: Asn1ObjectIdentifier2
	{


		public CertBagOid()
		{
		}
	}




	internal sealed class X509CertificateOid: Asn1OctetString3
	{


		public X509CertificateOid()
		{
		}
	}
	


	#endregion
}
