/*
 * Implements ASN.1 node types for content-info style messages: algorithm identifiers whose
 * parameter type is chosen from the algorithm OID, signer-info sequences and sets, envelopes with
 * optional context-tagged attribute fields, explicit tag wrappers, streamed octet-string and
 * compressed content, and public key info. ContentInfoSequence2 is the entry point for reading: it
 * reads a content-type OID, creates a handler node for it and reads that handler through an
 * ExplicitWrapper. An IBlockWriterSink given to a constructor is passed down to the
 * content-bearing nodes. IndefiniteOctetString writes its chunks to that sink instead of gathering
 * them in Content, and CompressedContent writes every block to it. Each ReadContent reads its
 * fields in order, returns the offset reached when one is incomplete so a later call can continue,
 * and finishes with ReadEndOfContents.
 */
using CloudStorage2.ShortNames;
using System;
using CloudStorage2;

namespace CloudStorage2
{
	/// <summary>
	/// Reads and writes a SEQUENCE (tag 48) of three optional explicitly tagged fields, [0] 0xa0,
	/// [1] 0xa1 and [2] 0xa2, although it derives from Asn1ObjectIdentifier2. A field absent from
	/// the data keeps the object the constructor created, and Encode leaves out a field that still
	/// holds its default.
	/// </summary>
	internal sealed class DigestAlgorithmSet : Asn1ObjectIdentifier2
	{
		internal AlgorithmIdentifier digestAlgorithm = new AlgorithmIdentifier();
		internal MaskGenAlgorithm signatureAlgorithm = new MaskGenAlgorithm();
		internal AlgorithmIdentifier contentAlgorithm = new AlgorithmIdentifier();

		public DigestAlgorithmSet() : base()
		{
			this.Tag = 48;
			// The digest field defaults to "1.3.14.3.2.26", the OID that HashOidMap maps to
			// "sha1"; Encode omits [0] while the field holds this value.
			this.digestAlgorithm.algorithmOid.Oid = "1.3.14.3.2.26";
		}

		/// <summary>
		/// Empty override, so nothing from the base identifier type runs after the content is read.
		/// </summary>
		protected internal override void OnContentRead()
		{
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{

			// Each tag is checked in turn at the current offset, so the fields are read only in
			// [0], [1], [2] order; a field placed before an earlier-numbered one is not read. The
			// wrapper node consumes the explicit tag and length, then ReadAll parses its content
			// into a new field object.
			if (this.ReadByte(data, offset) == 0xa0)
			{
				Asn1Node wrapper = new Asn1Node();
				wrapper.SetTag(0xa0);
				offset = wrapper.ReadFrom(data, offset);
				this.digestAlgorithm = new AlgorithmIdentifier();
				this.digestAlgorithm.ReadAll(wrapper.Content);
			}
			if (this.ReadByte(data, offset) == 0xa1)
			{
				Asn1Node wrapper = new Asn1Node();
				wrapper.SetTag(0xa1);
				offset = wrapper.ReadFrom(data, offset);
				this.signatureAlgorithm = new MaskGenAlgorithm();
				this.signatureAlgorithm.ReadAll(wrapper.Content);
			}
			if (this.ReadByte(data, offset) == 0xa2)
			{
				Asn1Node wrapper = new Asn1Node();
				wrapper.SetTag(0xa2);
				offset = wrapper.ReadFrom(data, offset);
				this.contentAlgorithm = new AlgorithmIdentifier();
				this.contentAlgorithm.ReadAll(wrapper.Content);
			}
			// The node is marked complete after one pass over the optional fields, without
			// checking the wrappers' IsComplete.
			this.IsComplete = true;
			return offset;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			if (!this.digestAlgorithm.algorithmOid.Oid.Equals("1.3.14.3.2.26"))
			{
				Asn1Builder wrapper = new Asn1Builder();
				this.digestAlgorithm.Encode(wrapper);
				wrapper.ApplyTag(0xa0);
				inner.AddBlock(wrapper.ToBlock());
			}
			// The [1] field is omitted when the digest algorithm inside MaskGenAlgorithm holds the
			// same default OID.
			if (!this.signatureAlgorithm.DigestAlgorithm.algorithmOid.Oid.Equals("1.3.14.3.2.26"))
			{
				Asn1Builder wrapper = new Asn1Builder();
				this.signatureAlgorithm.Encode(wrapper);
				wrapper.ApplyTag(0xa1);
				inner.AddBlock(wrapper.ToBlock());
			}
			// The [2] field has no default value; it is written whenever its OID is non-empty.
			if (!string.IsNullOrEmpty(this.contentAlgorithm.algorithmOid.Oid))
			{
				Asn1Builder wrapper = new Asn1Builder();
				this.contentAlgorithm.Encode(wrapper);
				wrapper.ApplyTag(0xa2);
				inner.AddBlock(wrapper.ToBlock());
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}
	}

	/// <summary>
	/// SEQUENCE of an algorithm OID and optional parameters, whose node type ReadContent picks from
	/// that OID. parameters.IsDecoded() serves as the presence flag: Encode writes the parameters
	/// only when it is set, and CheckParameters clears it when the data carry none.
	/// </summary>
	internal class AlgorithmIdentifier : Asn1Node
	{
		internal Asn1ObjectIdentifier2 algorithmOid = new Asn1ObjectIdentifier2();
		public Asn1Node parameters = new Asn1Node();
		private bool parametersChecked = false;

		public AlgorithmIdentifier() : base()
		{
			this.Tag = 48;
			this.parameters.SetConstructed(false);
			// Starts as present, so a newly built identifier encodes its default parameters node
			// unless the flag is cleared.
			this.parameters.SetDecoded(true);
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.algorithmOid.Encode(inner);
			if (this.parameters.IsDecoded())
				this.parameters.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.algorithmOid.ReadFrom(data, offset);
			if (!this.algorithmOid.IsComplete)
				return offset;

			// For indefinite length, CheckParameters looks at two bytes for the end marker, so the
			// read waits until at least two bytes follow the OID.
			if (this.IsIndefinite && !(offset + 1 < data.Length))
			{
				return offset;
			}

			// parametersChecked makes the presence test and the type choice happen once; a resumed
			// read skips both and continues with the parameters object already in place.
			bool firstPass = !this.parametersChecked;
			if (firstPass)
			{
				// The first argument is the OID's full encoded size. With Length 11, a 2-byte OID
				// header and 9 content bytes give 11, leaving nothing for parameters; with Length
				// 13, two bytes remain and parameters are read.
				this.CheckParameters(this.algorithmOid.HeaderLength + this.algorithmOid.Length, data, offset);
			}

			if (this.parameters.IsDecoded())
			{
				if (!firstPass)
				{
					// A resumed read keeps the partly read parameters object.
				}
				else
				if (this.algorithmOid.Oid.Equals("1.2.840.113549.1.1.10"))
				{
					// Only the OIDs listed here get a specific parameter type; any other OID keeps
					// the primitive Asn1Node created in the constructor.
					this.parameters = new RsaPssParameters();
				}
				else
					if (this.algorithmOid.Oid.Equals("1.2.840.10045.2.1"))
					{
						// For this OID the parameters are read as an object identifier when the
						// next tag byte is 6, and otherwise as a generic node tagged 0x30.
						if (this.ReadByte(data, offset) == 6)
						{
							this.parameters = new Asn1ObjectIdentifier2();
						}
						else
						{
							this.parameters = new Asn1Node();
							this.parameters.SetTag(0x30);
						}
					}
					else
						if (this.algorithmOid.Oid.Equals("1.2.840.113549.1.1.7"))
						{
							this.parameters = new DigestAlgorithmSet();
						}
						else
							if (this.algorithmOid.Oid.Equals("1.2.840.113549.1.1.9"))
							{
								this.parameters = new Asn1OctetString3();
							}
							else
								if (this.algorithmOid.Oid.Equals("1.2.840.113549.3.2"))
								{
									this.parameters = new IssuerSerialSequence();
								}
								else
									if (this.algorithmOid.Oid.Equals("2.16.840.1.101.3.4.1.6") || this.algorithmOid.Oid.Equals("2.16.840.1.101.3.4.1.26") || this.algorithmOid.Oid.Equals("2.16.840.1.101.3.4.1.46"))
									{
										this.parameters = new SerialIssuerSequence();
									}

				offset = this.parameters.ReadFrom(data, offset);
				if (!this.parameters.IsComplete)
				{
					return offset;
				}
				// AdoptRawTag runs only after the parameters are complete.
				this.parameters.AdoptRawTag();
			}

			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}

		/// <summary>
		/// Decides whether parameters follow the OID. For indefinite length they are absent when
		/// the next two bytes are 00 00; for definite length they are absent when the bytes the OID
		/// took reach the sequence's Length.
		/// </summary>
		protected internal void CheckParameters(int consumed, byte[] data, int offset)
		{
			if (this.IsIndefinite)
			{
				if (this.ReadByte(data, offset) == 0x00 && this.ReadByte(data, offset + 1) == 0x00)
				{
					this.parameters.SetDecoded(false);
				}
			}
			else
			if (!(consumed < this.Length))
			{
				this.parameters.SetDecoded(false);
			}
			this.parametersChecked = true;
		}
	}

	internal sealed class DigestAlgorithmIdentifier : AlgorithmIdentifier
	{
	}

	internal sealed class SignatureAlgorithmIdentifier : AlgorithmIdentifier
	{
	}

	internal sealed class ContentTypeValue : Asn1OctetString3
	{
	}

	internal sealed class VersionInteger : Asn1Integer2
	{
	}

	/// <summary>
	/// Octet string node carrying tag 128 (0x80), the context-specific [0] primitive tag.
	/// </summary>
	internal sealed class ContextTaggedInteger : Asn1OctetString3
	{


		public ContextTaggedInteger() : base()
		{
			this.Tag = 128;
		}
	}

	/// <summary>
	/// SEQUENCE whose second field depends on the version read first: EncapsulatedContent2 for
	/// version 0, a [0] ContextTaggedInteger for version 2, and neither for any other value. A
	/// DigestAlgorithmIdentifier and a ContentTypeValue always follow.
	/// </summary>
	internal sealed class SignerInfoSequence : Asn1Node
	{
		internal VersionInteger versionNumber = new VersionInteger();
		internal EncapsulatedContent2 issuerAndSerial = new EncapsulatedContent2();
		internal ContextTaggedInteger subjectKeyId = new ContextTaggedInteger();
		internal DigestAlgorithmIdentifier digestAlgorithm = new DigestAlgorithmIdentifier();
		internal ContentTypeValue signatureValue = new ContentTypeValue();


		public SignerInfoSequence() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.versionNumber.Encode(inner);
			// Encode applies the same version rule as ReadContent, so a node read from data writes
			// back the same field choice; for version 1 or 3 neither identifier field is written.
			if (this.versionNumber.Value == 0)
			{
				this.issuerAndSerial.Encode(inner);
			}
			else
				if (this.versionNumber.Value == 2)
				{
					this.subjectKeyId.Encode(inner);
				}
			this.digestAlgorithm.Encode(inner);
			this.signatureValue.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.versionNumber.ReadFrom(data, offset);
			if (!this.versionNumber.IsComplete)
				return offset;

			// The version has to be complete before this branch, since its value decides which
			// field is read next.
			if (this.versionNumber.Value == 0)
			{
				offset = this.issuerAndSerial.ReadFrom(data, offset);
				if (!this.issuerAndSerial.IsComplete)
					return offset;
			}
			else
				if (this.versionNumber.Value == 2)
				{
					offset = this.subjectKeyId.ReadFrom(data, offset);
					if (!this.subjectKeyId.IsComplete)
						return offset;
				}

			offset = this.digestAlgorithm.ReadFrom(data, offset);
			if (!this.digestAlgorithm.IsComplete)
				return offset;
			offset = this.signatureValue.ReadFrom(data, offset);
			if (!this.signatureValue.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	internal sealed class EmptyPrimitive : Asn1ObjectIdentifier2
	{
	}

	/// <summary>
	/// SET (tag 49) of SignerInfoSequence elements; Encode writes them in list order and rejects
	/// any other child type with CryptoException 222.
	/// </summary>
	internal sealed class SignerInfoSet : Asn1ConstructedNode
	{


		public SignerInfoSet() : base()
		{
			this.Tag = 49;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			for (int index = 0; index < this.children.Count; ++index)
			{
				if (!(this.children[index] is SignerInfoSequence))
					throw new CryptoException(222, "Type validation error in RDNSequence.");
				((SignerInfoSequence)this.children[index]).Encode(inner);
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override Asn1Node CreateChild()
		{
			return new SignerInfoSequence();
		}
	}

	/// <summary>
	/// SEQUENCE of an EmptyPrimitive identifier, a SignatureAlgorithmIdentifier and a tagged
	/// IndefiniteOctetString that holds the content.
	/// </summary>
	internal sealed class ContentInfoBody : Asn1Node
	{
		internal IndefiniteOctetString tagged;
		internal EmptyPrimitive digestAlgorithmField = new EmptyPrimitive();
		internal SignatureAlgorithmIdentifier signatureField = new SignatureAlgorithmIdentifier();


		public ContentInfoBody() : base()
		{
			this.Tag = 48;
			this.tagged = new IndefiniteOctetString();
			// Without a sink, the content field is tagged 0x80 (context-specific [0], primitive);
			// the sink constructor uses 0xa0, the constructed form of the same tag.
			this.tagged.SetTag(0x80);
		}

		public ContentInfoBody(IBlockWriterSink sink) : base()
		{
			this.Tag = 48;
			this.tagged = new IndefiniteOctetString(sink);
			this.tagged.SetTag(0xa0);
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.digestAlgorithmField.Encode(inner);
			this.signatureField.Encode(inner);
			this.tagged.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.digestAlgorithmField.ReadFrom(data, offset);
			if (!this.digestAlgorithmField.IsComplete)
				return offset;
			offset = this.signatureField.ReadFrom(data, offset);
			if (!this.signatureField.IsComplete)
				return offset;
			offset = this.tagged.ReadFrom(data, offset);
			if (!this.tagged.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// SEQUENCE of a version, a SignerInfoSet and a ContentInfoBody, read and written in that
	/// order.
	/// </summary>
	internal class SignedDataEnvelope : Asn1Node
	{
		internal ContentInfoBody contentInfo;
		internal VersionInteger digestVersion = new VersionInteger();
		internal SignerInfoSet certificateSet = new SignerInfoSet();


		public SignedDataEnvelope() : base()
		{
			this.Tag = 48;
			this.contentInfo = new ContentInfoBody();
		}

		/// <summary>
		/// The sink goes to ContentInfoBody and from there to its IndefiniteOctetString, which then
		/// passes content chunks to it.
		/// </summary>
		public SignedDataEnvelope(IBlockWriterSink contentConsumer) : base()
		{
			this.Tag = 48;
			this.contentInfo = new ContentInfoBody(contentConsumer);
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.digestVersion.Encode(inner);
			this.certificateSet.Encode(inner);
			this.contentInfo.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.digestVersion.ReadFrom(data, offset);
			if (!this.digestVersion.IsComplete)
				return offset;
			offset = this.certificateSet.ReadFrom(data, offset);
			if (!this.certificateSet.IsComplete)
				return offset;
			offset = this.contentInfo.ReadFrom(data, offset);
			if (!this.contentInfo.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// Extends SignedDataEnvelope, adding after the inherited fields an optional [1] (161) signed
	/// attribute set, a digest value and an optional [2] (162) unsigned attribute set. The optional
	/// fields start absent: ReadContent turns each on only when its tag byte is found at the
	/// expected position, and Encode writes each only when it is on.
	/// </summary>
	internal sealed class SignedAttributesEnvelope : SignedDataEnvelope
	{
		internal static char[] chars;
		internal RawAttributeSet signedAttributes = new RawAttributeSet();
		internal Asn1OctetString3 digestValue = new Asn1OctetString3();
		internal Asn1SetOfNode unsignedAttributes = new Asn1SetOfNode();
		private bool signedChecked = false;
		private bool unsignedChecked = false;

		public SignedAttributesEnvelope() : base()
		{
			this.signedAttributes.SetDecoded(false);
			this.signedAttributes.Tag = 161;
			this.unsignedAttributes.SetDecoded(false);
			this.unsignedAttributes.Tag = 162;
		}

		public SignedAttributesEnvelope(IBlockWriterSink sink) : base(sink)
		{
			this.signedAttributes.SetDecoded(false);
			this.signedAttributes.Tag = 161;
			this.unsignedAttributes.SetDecoded(false);
			this.unsignedAttributes.Tag = 162;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.digestVersion.Encode(inner);
			this.certificateSet.Encode(inner);
			this.contentInfo.Encode(inner);
			if (this.signedAttributes.IsDecoded())
			{
				// The tag is set again before encoding, so the field is written as [1] whatever
				// tag the read left on it.
				this.signedAttributes.SetTag(161);
				this.signedAttributes.Encode(inner);
			}
			this.digestValue.Encode(inner);
			if (this.unsignedAttributes.IsDecoded())
			{
				this.unsignedAttributes.SetTag(162);
				this.unsignedAttributes.Encode(inner);
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.digestVersion.ReadFrom(data, offset);
			if (!this.digestVersion.IsComplete)
				return offset;
			offset = this.certificateSet.ReadFrom(data, offset);
			if (!this.certificateSet.IsComplete)
				return offset;
			offset = this.contentInfo.ReadFrom(data, offset);
			if (!this.contentInfo.IsComplete)
				return offset;
			// The signed-attribute test needs one byte to peek at, so with no byte left after the
			// content the read waits; once the test is done, signedChecked keeps it from being
			// repeated.
			if (!this.signedChecked)
			{
				if (!(offset < data.Length))
				{
					return offset;
				}
				this.ReadHeader(data, offset);
			}
			if (this.signedAttributes.IsDecoded())
			{
				offset = this.signedAttributes.ReadFrom(data, offset);
				if (!this.signedAttributes.IsComplete)
					return offset;
			}
			offset = this.digestValue.ReadFrom(data, offset);
			if (!this.digestValue.IsComplete)
				return offset;
			// Unsigned attributes are looked for only when bytes remain after the digest value,
			// and the unsignedChecked flag makes the peek happen once.
			if (offset < data.Length)
			{
				if (!this.unsignedChecked)
				{
					this.ReadByte(data, offset);
				}
				if (this.unsignedAttributes.IsDecoded())
				{
					offset = this.unsignedAttributes.ReadFrom(data, offset);
				}
			}
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}

		/// <summary>
		/// Peeks at the next byte and turns the signed attribute set on only for tag 0xa1.
		/// </summary>
		protected internal void ReadHeader(byte[] data, int offset)
		{
			if (base.ReadByte(data, offset) == 0xa1)
			{
				this.signedAttributes.SetDecoded(true);
			}
			else
			{
				this.signedAttributes.SetDecoded(false);
			}
			this.signedChecked = true;
		}

		/// <summary>
		/// Shares its name and parameters with the inherited byte-peeking ReadByte but returns
		/// nothing. Inside this class, this.ReadByte(data, offset) therefore calls this method, and
		/// base.ReadByte is needed to get the byte. It turns the unsigned attribute set on only for
		/// tag 0xa2.
		/// </summary>
		protected internal void ReadByte(byte[] data, int offset)
		{
			if (base.ReadByte(data, offset) == 0xa2)
			{
				this.unsignedAttributes.SetDecoded(true);
			}
			else
			{
				this.unsignedAttributes.SetDecoded(false);
			}
			this.unsignedChecked = true;
		}
	}

	/// <summary>
	/// Explicit context tag around one inner node, tagged 160 (0xa0, [0] constructed) by default or
	/// with the tag given. base.ReadFrom reads the wrapper's own header, and the inner node then
	/// reads the content bytes.
	/// </summary>
	internal sealed class ExplicitWrapper : Asn1Node
	{
		internal Asn1Node wrappedValue = null;

		public ExplicitWrapper() : base()
		{
			this.Tag = 160;
		}

		public ExplicitWrapper(int tag) : base()
		{
			this.Tag = tag;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.wrappedValue.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		public override int ReadFrom(byte[] data, int offset)
		{
			if (IsComplete)
			{
				return offset;
			}
			offset = base.ReadFrom(data, offset);
			if (wrappedValue == null)
			{
				wrappedValue = new Asn1Node();
			}
			offset = wrappedValue.ReadFrom(data, offset);
			if (!wrappedValue.IsComplete)
			{
				return offset;
			}

			offset = this.ReadEndOfContents(data, offset);

			return offset;
		}

		/// <summary>
		/// Works like ReadFrom but with a caller-supplied inner node, which is taken only on the
		/// first call; later calls keep the node already stored. An inner node that is already
		/// complete is not read again, so only ReadEndOfContents runs.
		/// </summary>
		public int ReadWrapped(byte[] data, int offset, Asn1Node value)
		{

			offset = base.ReadFrom(data, offset);

			if (this.wrappedValue == null)
			{
				this.wrappedValue = value;
			}

			if (!wrappedValue.IsComplete)
			{
				offset = wrappedValue.ReadFrom(data, offset);
				if (!wrappedValue.IsComplete)
				{
					return offset;
				}
			}
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}

		/// <summary>
		/// Returns offset unchanged, so the wrapper itself consumes none of the content bytes and
		/// leaves them to wrappedValue.
		/// </summary>
		protected internal override int ReadContent(byte[] data, int offset)
		{
			return offset;
		}
	}

	/// <summary>
	/// Octet string whose content may be primitive, constructed with a definite length, or sent as
	/// indefinite-length chunks. Each chunk's bytes are either appended to Content or passed to
	/// segmentCallback when one is set. In the streaming branch, segmentOffset counts the bytes
	/// already passed to the callback across calls.
	/// </summary>
	internal sealed class IndefiniteOctetString : Asn1OctetString3
	{
		internal IBlockWriterSink segmentCallback = null;
		internal int segmentOffset = 0;


		public IndefiniteOctetString() : base()
		{
			this.Tag = 4;
		}

		public IndefiniteOctetString(IBlockWriterSink sink) : base()
		{
			this.Tag = 4;
			this.segmentCallback = sink;
			this.segmentOffset = 0;
		}

		public override void Encode(Asn1Builder builder)
		{
			// Empty content is written as an empty indefinite-length constructed string: Tag | 1
			// << 5 is 4 | 0x20 = 0x24, with definite length switched off on the builder.
			if (this.Content.Length == 0)
			{
				Asn1Builder inner = new Asn1Builder();
				inner.UseDefiniteLength(false);
				inner.ApplyTag(this.Tag | 1 << 5);
				builder.AddBlock(inner.ToBlock());
			}
			else
			{
				base.Encode(builder);
			}
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			if (this.IsIndefinite)
			{
				//Chunk
				while (!this.IsComplete)
				{
					// Clearing HeaderRead makes ReadHeader parse the next chunk header into this
					// node's own fields, after which Length and RawTag describe that chunk.
					// IsIndefinite is then set back to true, so the outer string stays indefinite
					// whatever the chunk header held.
					this.HeaderRead = false;
					int chunkStart = this.ReadHeader(data, offset);
					this.IsIndefinite = true;
					if (this.IsComplete)
						break;
					// An incomplete chunk header restores HeaderRead and returns the offset before
					// that header, so the next call retries it.
					if (!this.HeaderRead)
					{
						this.HeaderRead = true;
						return offset;
					}
					if (this.IsComplete)
						break;
					// A chunk is taken only when at least one byte follows it in data. With 100
					// bytes, a chunk starting at 90 with Length 10 reaches 100, which is not below
					// 100, so the read waits.
					if (this.RawTag > 0 && chunkStart + this.Length < data.Length)
					{
						if (this.segmentCallback != null)
						{
							this.segmentCallback.WriteChunk(data, chunkStart, this.Length);
						}
						else
						{
							byte[] previous = ByteArrayHelper.CloneBytes(this.Content);
							this.Content = new byte[previous.Length + this.Length];
							ArrayHelper.ArrayCopy(previous, 0, this.Content, 0, previous.Length);
							ArrayHelper.ArrayCopy(data, chunkStart, this.Content, previous.Length, this.Length);
						}
						offset = chunkStart + this.Length;
					}
					else
					{
						return offset;
					}
				}
			}
			else
			if ((this.HeaderRead) && !(offset + this.Length > data.Length))
			{
				//Content
				if ((this.RawTag & 0x20) == 0x20)
				{
					// Definite-length constructed content: chunks are read up to limit, the end of
					// this string's content. With ten content bytes holding two chunks, each a
					// 2-byte header and 3 data bytes, offset reaches limit after the second chunk.
					int limit = offset + this.Length;
					while (!this.IsComplete && offset < limit)
					{
						this.HeaderRead = false;
						int chunkStart = this.ReadHeader(data, offset);
						if (this.IsComplete || chunkStart > limit)
							break;
						if (!this.HeaderRead)
						{
							this.HeaderRead = true;
							break;
						}
						if (this.RawTag > 0 && !(chunkStart + this.Length > data.Length))
						{
							if (this.segmentCallback != null)
							{
								this.segmentCallback.WriteChunk(data, chunkStart, this.Length);
							}
							else
							{
								byte[] previous = ByteArrayHelper.CloneBytes(this.Content);
								this.Content = new byte[previous.Length + this.Length];
								ArrayHelper.ArrayCopy(previous, 0, this.Content, 0, previous.Length);
								ArrayHelper.ArrayCopy(data, chunkStart, this.Content, previous.Length, this.Length);
							}
							offset = chunkStart + this.Length;
						}
						else
						{
							break;
						}
					}
					// Returns limit directly and marks the node complete without calling
					// ReadEndOfContents, even if the loop stopped early.
					this.IsComplete = true;
					return limit;
				}
				else
				{
					if (this.segmentCallback != null)
					{
						this.segmentCallback.WriteChunk(data, offset, this.Length);
					}
					else
					{
						this.Content = ByteArrayHelper.CopyBytes(data, offset, this.Length);
					}
					offset += this.Length;
				}
			}
			else
			if (this.HeaderRead && this.segmentCallback != null)
			{
				//Chunk or content with streaming consumer
				int count = System.Math.Min(this.Length - this.segmentOffset, data.Length - offset);
				// The header is read but not all of the content is in data, so the available part
				// is streamed now. With Length 1000, segmentOffset 0 and 400 bytes available, 400
				// are written and the method returns; a next call with 700 available writes
				// min(600, 700) = 600 and finishes.
				this.segmentCallback.WriteChunk(data, offset, count);
				offset += count;
				this.segmentOffset += count;
				if (this.segmentOffset < this.Length)
				{
					return offset;
				}
			}
			else
			{
				return offset;
			}
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// Reads an octet string element and writes all of its value blocks to contentSink, counting
	/// them in compressedLength and never storing them in Content. declaredLength is -2 until the
	/// header has been read and -1 for indefinite length. Encode is not supported and throws
	/// CryptoException 702.
	/// </summary>
	internal sealed class CompressedContent : Asn1OctetString3
	{
		internal IBlockWriterSink contentSink = null;
		internal int compressedLength = 0;
		private long declaredLength = -2L;
		private long consumedLength = 0L;

		public CompressedContent() : base()
		{
			this.Tag = 4;
		}

		public CompressedContent(IBlockWriterSink sink) : base()
		{
			this.Tag = 4;
			this.contentSink = sink;
			this.compressedLength = 0;
		}

		public override int ReadFrom(byte[] data, int offset)
		{
			if (this.IsComplete)
				return offset;
			AsnReader reader = new AsnReader(data, offset);
			// The header is read only once; if the reader throws, the original offset is returned
			// and the whole header is retried on the next call.
			if (this.declaredLength == -2L)
			{
				try
				{
					reader.ReadFirstByte();
					this.declaredLength = reader.ReadLength();
				}
				catch (ArgumentException ex)
				{
					return offset;
				}
				catch (Exception ex)
				{
					return offset;
				}
			}
			if (this.declaredLength == -1L)
			{
				while (!reader.AtEndOfContent())
				{
					byte[] block;
					try
					{
						// offset is moved to the start of each block before reading it, so a
						// read failure resumes at that block and skips those already passed to the
						// sink.
						offset = reader.Position();
						block = reader.ReadValueBytes();
					}
					catch (ArgumentException ex)
					{
						return offset;
					}
					catch (Exception ex)
					{
						return offset;
					}
					this.compressedLength += block.Length;
					this.contentSink.WriteChunk(block, 0, block.Length);
				}
				this.IsComplete = true;
				// The two bytes after the last block are skipped as the end-of-contents marker.
				return reader.Position() + 2;
			}
			else
			{
				while (this.consumedLength < this.declaredLength)
				{
					byte[] block;
					try
					{
						offset = reader.Position();
						block = reader.ReadValueBytes();
					}
					catch (ArgumentException ex)
					{
						return offset;
					}
					catch (Exception ex)
					{
						return offset;
					}
					// consumedLength counts each block's full size, header and value. With
					// declaredLength 20, two blocks of a 2-byte header and 8 value bytes reach 20
					// and end the loop.
					this.consumedLength += reader.Position() - offset;
					this.compressedLength += block.Length;
					this.contentSink.WriteChunk(block, 0, block.Length);
				}
				this.IsComplete = true;
				return reader.Position();
			}
		}

		public override void Encode(Asn1Builder builder)
		{
			throw new CryptoException(702, "CompressedDataContent.append() is not supported.");
		}
	}

	/// <summary>
	/// SEQUENCE of a content-type OID and an optional [0] explicit content, whose handler node is
	/// created from that OID; an unknown OID throws CryptoException 224. consumer is handed to the
	/// handlers that accept a sink.
	/// </summary>
	internal sealed class ContentInfoSequence2 : Asn1Node
	{
		private IBlockWriterSink consumer;
		internal EmptyPrimitive contentTypeField = new EmptyPrimitive();
		internal ExplicitWrapper contentWrapper = new ExplicitWrapper(0xa0);
		internal Asn1Node contentHandler = null;

		public ContentInfoSequence2() : base()
		{
			this.Tag = 48;
		}

		public ContentInfoSequence2(IBlockWriterSink sink) : base()
		{
			this.consumer = sink;
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.contentTypeField.Encode(inner);
			if (this.contentWrapper.IsDecoded())
				this.contentWrapper.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			// The OID is read only until it is complete, so a resumed call goes straight to the
			// content.
			if (!this.contentTypeField.IsComplete)
			{
				offset = this.contentTypeField.ReadFrom(data, offset);
				if (!this.contentTypeField.IsComplete)
				{
					return offset;
				}
			}
			// As in AlgorithmIdentifier, the content is absent when the OID alone fills a definite
			// Length, or when an indefinite sequence continues with 00 00 before any handler
			// exists.
			int consumed = this.contentTypeField.HeaderLength + this.contentTypeField.Length;

			if (this.IsIndefinite)
			{

				if (!(offset + 1 < data.Length))
				{
					return offset;
				}

				if (this.contentHandler == null && (this.ReadByte(data, offset) == 0x00 && this.ReadByte(data, offset + 1) == 0x00))
				{
					this.contentWrapper.SetDecoded(false);
				}
			}
			else
			if (!(consumed < this.Length))
			{
				this.contentWrapper.SetDecoded(false);
			}

			if (this.contentWrapper.IsDecoded())
			{

				// The handler is created once and then kept, so resumed calls continue the same
				// object through ReadWrapped.
				if (this.contentHandler == null)
				{
					if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.7.3"))
					{
						this.contentHandler = new SignedDataEnvelope(this.consumer);
					}
					else
						if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.7.2"))
						{
							this.contentHandler = new SignedData(this.consumer);
						}
						else
							if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.7.1"))
							{
								this.contentHandler = new IndefiniteOctetString(this.consumer);
							}
							else
								if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.9.16.1.9"))
								{
									this.contentHandler = new ContentInfo(this.consumer);
								}
								else
									if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.9.16.0.11"))
									{
										this.contentHandler = new CompressedContent(this.consumer);
									}
									else
										if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.7.6"))
										{
											this.contentHandler = new IssuerSerial();
										}
										else
											if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.9.16.1.4"))
											{
												this.contentHandler = new SignatureBlock();
											}
											else
												if (this.contentTypeField.Oid.Equals("1.3.6.1.5.5.7.12.3"))
												{
													this.contentHandler = new FixedLengthBlock();
												}
												else
													if (this.contentTypeField.Oid.Equals("1.2.840.113549.1.9.16.1.23"))
													{
														this.contentHandler = new SignedAttributesEnvelope(this.consumer);
													}
													else
													{
														throw new CryptoException(224, "Unrecognized Content-Type object identifier " + this.contentTypeField.Oid);
													}
				}
				if (!this.contentWrapper.IsComplete)
				{
					offset = this.contentWrapper.ReadWrapped(data, offset, this.contentHandler);
					if (!this.contentWrapper.IsComplete)
					{
						return offset;
					}
				}
			}

			// ReadEndOfContents runs only once the content, when present, is complete.
			if (this.contentWrapper.IsDecoded() && !this.contentWrapper.IsComplete)
			{
				return offset;
			}

			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// SEQUENCE of two big integers; PublicKeyInfo2 uses it to parse the key bytes for the first
	/// two OIDs it checks.
	/// </summary>
	internal sealed class SubjectPublicKeyInfo2 : Asn1Node
	{
		internal Asn1BigInteger publicKeyAlgorithm = new Asn1BigInteger();
		internal Asn1BigInteger publicKeyValue = new Asn1BigInteger();

		public SubjectPublicKeyInfo2() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.publicKeyAlgorithm.Encode(inner);
			this.publicKeyValue.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.publicKeyAlgorithm.ReadFrom(data, offset);
			if (!this.publicKeyAlgorithm.IsComplete)
				return offset;
			offset = this.publicKeyValue.ReadFrom(data, offset);
			if (!this.publicKeyValue.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// Encode-only node that writes a SEQUENCE holding an inner SEQUENCE of the OID
	/// "1.2.840.10045.2.1" and curveOid, followed by curvePoint as a bit string.
	/// </summary>
	internal sealed class EcAlgorithmIdentifier : Asn1Node
	{
		internal string curveOid;
		internal byte[] curvePoint;

		public EcAlgorithmIdentifier() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{

			Asn1Builder inner = new Asn1Builder();
			inner.MarkSequence();
			inner.AddOid("1.2.840.10045.2.1");
			inner.AddOid(this.curveOid);
			Asn1Builder outer = new Asn1Builder();
			outer.MarkSequence();
			outer.AddBlock(inner.ToBlock());

			outer.AddBitString(this.curvePoint, 3);

			builder.AddBlock(outer.ToBlock());
		}
	}

	/// <summary>
	/// Encode-only node that writes, through StartSequence and FinishSequence pairs, a SEQUENCE
	/// holding a SEQUENCE with the curveName OID, followed by curveSeed as a bit string.
	/// </summary>
	internal sealed class CurveParameters : Asn1Node
	{
		internal string curveName;
		internal byte[] curveSeed;

		public CurveParameters() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			inner.StartSequence();
			inner.StartSequence();
			inner.AddOid(this.curveName);
			inner.FinishSequence();
			inner.AddBitString(this.curveSeed, 3);
			inner.FinishSequence();
			builder.AddBlock(inner.ToBlock());
		}
	}

	/// <summary>
	/// SEQUENCE of two Asn1Time2 values, read and written in order.
	/// </summary>
	internal sealed class SequencePair : Asn1Node
	{
		internal Asn1Time2 firstSequence = new Asn1Time2();
		internal Asn1Time2 secondSequence = new Asn1Time2();

		public SequencePair() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.firstSequence.Encode(inner);
			this.secondSequence.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.firstSequence.ReadFrom(data, offset);
			if (!this.firstSequence.IsComplete)
				return offset;
			offset = this.secondSequence.ReadFrom(data, offset);
			if (!this.secondSequence.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// SEQUENCE of an AlgorithmIdentifier and a bit string. After reading, the key bytes in the bit
	/// string are parsed into publicKeyParser, with a node type chosen from the algorithm OID.
	/// </summary>
	internal sealed class PublicKeyInfo2 : Asn1Node
	{
		internal AlgorithmIdentifier publicKeyAlgorithm = new AlgorithmIdentifier();
		internal Asn1BitString2 publicKeyBits = new Asn1BitString2();
		internal Asn1Node publicKeyParser = null;

		public PublicKeyInfo2() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.publicKeyAlgorithm.Encode(inner);
			this.publicKeyBits.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.publicKeyAlgorithm.ReadFrom(data, offset);
			if (!this.publicKeyAlgorithm.IsComplete)
				return offset;
			offset = this.publicKeyBits.ReadFrom(data, offset);
			if (!this.publicKeyBits.IsComplete)
				return offset;
			byte[] bits = this.publicKeyBits.Content;
			// The first bit string content byte is the count of unused bits and must be 0;
			// otherwise reading stops with CryptoException 225. Content 00 30 … yields key bytes
			// starting at 30.
			if (bits[0] != 0x00)
			{
				throw new CryptoException(225, "Unrecognized public key format.");
			}
			byte[] keyBytes = new byte[bits.Length - 1];
			ArrayHelper.ArrayCopy(bits, 1, keyBytes, 0, keyBytes.Length);
			if (this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.2.840.113549.1.1.1") || this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.2.840.113549.1.1.10"))
			{
				this.publicKeyParser = new SubjectPublicKeyInfo2();
				// The parse runs once over the complete key bytes, and its returned offset is not
				// used.
				this.publicKeyParser.ReadFrom(keyBytes, 0);
			}
			else
				if (this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.2.840.10040.4.1"))
				{
					this.publicKeyParser = new Asn1BigInteger();
					this.publicKeyParser.ReadFrom(keyBytes, 0);
				}
				else
					if (this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.2.840.10045.2.1"))
					{
						// For this OID and the two pairs below, the key bytes are only kept in an
						// Asn1BitString2 and not parsed further.
						this.publicKeyParser = new Asn1BitString2(keyBytes);
					}
					else
						if (this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.3.101.112") || this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.3.101.113"))
						{
							this.publicKeyParser = new Asn1BitString2(keyBytes);
						}
						else
							if (this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.3.101.110") || this.publicKeyAlgorithm.algorithmOid.Oid.Equals("1.3.101.111"))
							{
								this.publicKeyParser = new Asn1BitString2(keyBytes);
							}
							else
							{
								// Any other OID is rejected with CryptoException 225, whose
								// message names the OID.
								throw new CryptoException(225, "Unrecognized public key format (algorithm: " + this.publicKeyAlgorithm.algorithmOid.Oid + ").");
							}

			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

}
