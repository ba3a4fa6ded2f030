/*
 * Models ASN.1 structures built from an object identifier paired with a value, sets of such pairs,
 * sequences of those sets, and a few two-field sequences, each able to encode itself and to read
 * itself from a byte array. Encode builds the node's content in a fresh Asn1Builder, wraps it with
 * the node's tag and adds it as one block to the caller's builder. ReadContent reads the fields in
 * the same order Encode writes them. It returns the offset reached as soon as a field is not yet
 * complete, so a later call can continue, and calls ReadEndOfContents only after the last field.
 * The set and sequence-of types override CreateChild with the element type their Encode demands,
 * and their Encode throws CryptoException 222 for a child of any other type.
 */
using System;
using CloudStorage2;

namespace CloudStorage2
{
	/// <summary>
	/// Adds nothing to Asn1ObjectIdentifier2; AlgorithmSequence2 and AttributeSequence2 use it as
	/// their leading identifier field.
	/// </summary>
	internal sealed class IdentifierPrimitive : Asn1ObjectIdentifier2
	{

		public IdentifierPrimitive() : base()
		{
		}
	}

	/// <summary>
	/// SEQUENCE (tag 48, 0x30) of an object identifier followed by one value of whatever tag
	/// appears in the data.
	/// </summary>
	internal sealed class AlgorithmSequence2 : Asn1Node
	{
		internal IdentifierPrimitive version = new IdentifierPrimitive();
		internal Asn1Node algorithmParams = new Asn1Node();

		public AlgorithmSequence2() : base()
		{
			this.Tag = 48;
			// The generic value node starts as primitive; once it has been read completely,
			// ReadContent calls AdoptRawTag on it.
			this.algorithmParams.SetConstructed(false);
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.version.Encode(inner);
			this.algorithmParams.Encode(inner);
			// MarkSequence is used here rather than ApplyTag(this.Tag), so the builder is never
			// given this node's Tag.
			inner.MarkSequence();
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			// The value is read only after the identifier is complete; an early return hands back
			// whatever offset the identifier's ReadFrom reached.
			offset = this.version.ReadFrom(data, offset);
			if (!this.version.IsComplete)
				return offset;
			offset = this.algorithmParams.ReadFrom(data, offset);
			if (!this.algorithmParams.IsComplete)
				return offset;
			this.algorithmParams.AdoptRawTag();
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// SET (tag 49, 0x31) of values of any node type; Encode writes the children in list order
	/// without sorting them.
	/// </summary>
	internal sealed class AttributeSet3 : Asn1ConstructedNode
	{


		public AttributeSet3() : base()
		{
			this.Tag = 49;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			for (int index = 0; index < this.children.Count; ++index)
			{
				// The first child that is not an Asn1Node aborts the whole encoding, even though
				// earlier children were already written to the inner builder.
				if (!(this.children[index] is Asn1Node))
					throw new CryptoException(222, "Type validation error in SetOfAttributeValues.");
				((Asn1Node)this.children[index]).Encode(inner);
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override Asn1Node CreateChild()
		{
			return new Asn1Node();
		}
	}

	/// <summary>
	/// SEQUENCE of an identifier followed by an AttributeSet3 that holds its values.
	/// </summary>
	internal class AttributeSequence2 : Asn1Node
	{
		internal IdentifierPrimitive versionField = new IdentifierPrimitive();
		internal AttributeSet3 attributeSet = new AttributeSet3();



		public AttributeSequence2() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.versionField.Encode(inner);
			this.attributeSet.Encode(inner);
			inner.MarkSequence();
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.versionField.ReadFrom(data, offset);
			if (!this.versionField.IsComplete)
				return offset;
			offset = this.attributeSet.ReadFrom(data, offset);
			if (!this.attributeSet.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// SET of AttributeSequence2 elements that, besides parsing its children, keeps the header
	/// bytes it was read with in rawEncoding and its content bytes in Content.
	/// </summary>
	internal sealed class RawAttributeSet : Asn1ConstructedNode
	{
		internal byte[] rawEncoding = null;


		public RawAttributeSet() : base()
		{
			this.Tag = 49;
		}

		public override int ReadFrom(byte[] data, int offset)
		{
			int next = base.ReadFrom(data, offset);
			// The header bytes are captured once, on the first call after the header has been
			// read; later calls that continue the read leave rawEncoding unchanged.
			if (this.HeaderRead && this.rawEncoding == null)
			{
				// The length byte is taken right after a one-byte tag. In long form the low seven
				// bits count the length bytes that follow: for 31 82 01 F4 the byte 0x82 gives 2,
				// so rawEncoding holds 2 + 2 = 4 bytes. In short form, as in 31 25, it holds just
				// the tag and the length byte.
				int lengthByte = data[offset + 1] & 0xff;
				if ((lengthByte & 0x80) > 0)
				{
					lengthByte &= ~0x80;
					this.rawEncoding = new byte[2 + lengthByte];
					for (int index = 0; index < this.rawEncoding.Length; ++index)
						this.rawEncoding[index] = data[offset + index];
				}
				else
				{
					this.rawEncoding = new byte[]{data[offset], data[offset + 1]};
				}
			}
			return next;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			for (int index = 0; index < this.children.Count; ++index)
			{
				if (!(this.children[index] is AttributeSequence2))
					throw new CryptoException(222, "Type validation error in SetOfAttributeValues.");
				((AttributeSequence2)this.children[index]).Encode(inner);
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			// Content gets a copy of the Length content bytes before base.ReadContent parses the
			// children from the same range.
			this.Content = ByteArrayHelper.CopyBytes(data, offset, this.Length);
			return base.ReadContent(data, offset);
		}

		protected internal override Asn1Node CreateChild()
		{
			return new AttributeSequence2();
		}
	}

	/// <summary>
	/// SET whose elements are AlgorithmSequence2 pairs of an identifier and a value.
	/// </summary>
	internal sealed class RelativeNameSet : Asn1ConstructedNode
	{


		public RelativeNameSet() : base()
		{
			this.Tag = 49;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			for (int index = 0; index < this.children.Count; ++index)
			{
				if (!(this.children[index] is AlgorithmSequence2))
					throw new CryptoException(222, "Type validation error in RDNSequence.");
				((AlgorithmSequence2)this.children[index]).Encode(inner);
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override Asn1Node CreateChild()
		{
			return new AlgorithmSequence2();
		}
	}

	/// <summary>
	/// SEQUENCE of RelativeNameSet elements, giving a sequence of sets of identifier and value
	/// pairs.
	/// </summary>
	internal sealed class RelativeNameSequence : Asn1ConstructedNode
	{


		public RelativeNameSequence() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			for (int index = 0; index < this.children.Count; ++index)
			{
				if (!(this.children[index] is RelativeNameSet))
					throw new CryptoException(222, "Type validation error in RDNSequence.");
				((RelativeNameSet)this.children[index]).Encode(inner);
			}
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override Asn1Node CreateChild()
		{
			return new RelativeNameSet();
		}
	}

	/// <summary>
	/// Holds a RelativeNameSequence together with the exact bytes consumed while reading it. Encode
	/// writes those bytes back unchanged when they are present, and encodes the parsed sequence
	/// only for a node that was never read.
	/// </summary>
	internal sealed class OctetStringBuilder : Asn1Node
	{
		internal byte[] contentBytes = null;
		internal RelativeNameSequence nestedSequence = new RelativeNameSequence();


		public override void Encode(Asn1Builder builder)
		{
			if (this.contentBytes != null)
				builder.AddRaw(this.contentBytes);
			else
				this.nestedSequence.Encode(builder);
		}

		public override int ReadFrom(byte[] data, int offset)
		{
			if (this.IsComplete)
				return offset;
			int start = offset;
			offset = this.nestedSequence.ReadFrom(data, offset);
			// Bytes from each call are appended: if a first call consumes 10 bytes and a resumed
			// call 6 more, contentBytes ends as 16 bytes in read order.
			if (this.contentBytes == null)
			{
				this.contentBytes = ByteArrayHelper.CopyBytes(data, start, offset - start);
			}
			else
			{
				byte[] combined = new byte[this.contentBytes.Length + (offset - start)];
				ThreadWaiter.CopyArray(this.contentBytes, 0, combined, 0, this.contentBytes.Length);
				ThreadWaiter.CopyArray(data, start, combined, this.contentBytes.Length, offset - start);
				this.contentBytes = combined;
			}
			// Completion follows the nested sequence, so the bytes kept here cover the whole
			// encoding once it reports complete.
			this.IsComplete = this.nestedSequence.IsComplete;
			return offset;
		}
	}

	/// <summary>
	/// Big integer node that keeps its content bytes as read, so Encode can reproduce them with the
	/// node's tag instead of re-encoding the value.
	/// </summary>
	internal sealed class OctetStringValue : Asn1BigInteger
	{
		internal byte[] segmentBytes = null;


		public override void Encode(Asn1Builder builder)
		{
			if (this.segmentBytes != null)
			{
				builder.AddPrimitive(this.segmentBytes, this.Tag);
			}
			else
			{
				base.Encode(builder);
			}
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			// With a zero length nothing is kept, so segmentBytes stays null and Encode falls back
			// to base.Encode.
			if (this.Length > 0)
				this.segmentBytes = ByteArrayHelper.CopyBytes(data, offset, this.Length);
			return base.ReadContent(data, offset);
		}
	}

	/// <summary>
	/// SEQUENCE of an OctetStringBuilder followed by an OctetStringValue, read and written in that
	/// order.
	/// </summary>
	internal sealed class EncapsulatedContent2 : Asn1Node
	{
		internal OctetStringBuilder contentBuilder = new OctetStringBuilder();
		internal OctetStringValue contentValue = new OctetStringValue();


		public EncapsulatedContent2() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.contentBuilder.Encode(inner);
			this.contentValue.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.contentBuilder.ReadFrom(data, offset);
			if (!this.contentBuilder.IsComplete)
				return offset;
			offset = this.contentValue.ReadFrom(data, offset);
			if (!this.contentValue.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// SEQUENCE of an Asn1Integer2 followed by an Asn1OctetString3; SerialIssuerSequence holds the
	/// same two types in reverse order.
	/// </summary>
	internal sealed class IssuerSerialSequence : Asn1Node
	{
		internal Asn1Integer2 issuerName = new Asn1Integer2();
		internal Asn1OctetString3 serialNumber = new Asn1OctetString3();

		public IssuerSerialSequence() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.issuerName.Encode(inner);
			this.serialNumber.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.issuerName.ReadFrom(data, offset);
			if (!this.issuerName.IsComplete)
				return offset;
			offset = this.serialNumber.ReadFrom(data, offset);
			if (!this.serialNumber.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

	/// <summary>
	/// Same pair as IssuerSerialSequence but with the octet string first, so both encoding and
	/// reading start with serialNumberField.
	/// </summary>
	internal sealed class SerialIssuerSequence : Asn1Node
	{
		internal Asn1OctetString3 serialNumberField = new Asn1OctetString3();
		internal Asn1Integer2 issuerField = new Asn1Integer2();


		public SerialIssuerSequence() : base()
		{
			this.Tag = 48;
		}

		public override void Encode(Asn1Builder builder)
		{
			Asn1Builder inner = new Asn1Builder();
			this.serialNumberField.Encode(inner);
			this.issuerField.Encode(inner);
			inner.ApplyTag(this.Tag);
			builder.AddBlock(inner.ToBlock());
		}

		protected internal override int ReadContent(byte[] data, int offset)
		{
			offset = this.serialNumberField.ReadFrom(data, offset);
			if (!this.serialNumberField.IsComplete)
				return offset;
			offset = this.issuerField.ReadFrom(data, offset);
			if (!this.issuerField.IsComplete)
				return offset;
			offset = this.ReadEndOfContents(data, offset);
			return offset;
		}
	}

}
