/*
 * A SEQUENCE (tag 48) of up to three optional, explicitly tagged parts, [0] (160), [1] (161) and
 * [2] (162), each holding an algorithm structure. Decoding checks for each tag in order at the
 * current offset, unwraps the tagged element and decodes its content into a fresh object. Encode
 * omits [0] and [1] when their identifier is 1.3.14.3.2.26, the OID that HashOidMapper maps to
 * sha1, so values left at that default are not written.
 */
using System;

namespace CloudStorage2
{
	internal sealed class SignerInfoSequence2 : Asn1ObjectIdentifier
	{
		internal AlgorithmIdentifierSequence hashAlgorithmInfo = new AlgorithmIdentifierSequence();
		internal MaskGenAlgorithm2 contentInfoParams = new MaskGenAlgorithm2();
		internal AlgorithmIdentifierSequence alternateInfo = new AlgorithmIdentifierSequence();

		public SignerInfoSequence2()
		{
			this.tagNumber = 48;
			// It is preset so that input without [0] keeps this identifier and encodes again
			// without [0].
			this.hashAlgorithmInfo.algorithmIdentifier.oid = "1.3.14.3.2.26";
		}

		/// <summary>
		/// Empty override, so the base OnDecoded step does nothing for this type.
		/// </summary>
		protected internal override void OnDecoded()
		{
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			if (this.ReadByte(buffer, offset) == 160)
			{
				Asn1Element hashTag = new Asn1Element();
				hashTag.SetTagNumber(160);
				offset = hashTag.DecodeFrom(buffer, offset);
				this.hashAlgorithmInfo = new AlgorithmIdentifierSequence();
				this.hashAlgorithmInfo.Decode(hashTag.content);
			}
			if (this.ReadByte(buffer, offset) == 161)
			{
				Asn1Element maskTag = new Asn1Element();
				maskTag.SetTagNumber(161);
				offset = maskTag.DecodeFrom(buffer, offset);
				this.contentInfoParams = new MaskGenAlgorithm2();
				this.contentInfoParams.Decode(maskTag.content);
			}
			if (this.ReadByte(buffer, offset) == 162)
			{
				Asn1Element sourceTag = new Asn1Element();
				sourceTag.SetTagNumber(162);
				offset = sourceTag.DecodeFrom(buffer, offset);
				this.alternateInfo = new AlgorithmIdentifierSequence();
				this.alternateInfo.Decode(sourceTag.content);
			}
			// The element marks itself complete whichever parts were found, so a missing part
			// never leaves decoding pending.
			this.complete = true;
			return offset;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			if (!this.hashAlgorithmInfo.algorithmIdentifier.oid.Equals("1.3.14.3.2.26"))
			{
				AsnCodec hashOutput = new AsnCodec();
				this.hashAlgorithmInfo.Encode(hashOutput);
				hashOutput.SetOuterTag(160);
				sequence.WriteBlock(hashOutput.BuildEncoded());
			}
			if (!this.contentInfoParams.DigestInfo.algorithmIdentifier.oid.Equals("1.3.14.3.2.26"))
			{
				AsnCodec maskOutput = new AsnCodec();
				this.contentInfoParams.Encode(maskOutput);
				maskOutput.SetOuterTag(161);
				sequence.WriteBlock(maskOutput.BuildEncoded());
			}
			// [2] is written only when its identifier is set.
			if (!string.IsNullOrEmpty(this.alternateInfo.algorithmIdentifier.oid))
			{
				AsnCodec sourceOutput = new AsnCodec();
				this.alternateInfo.Encode(sourceOutput);
				sourceOutput.SetOuterTag(162);
				sequence.WriteBlock(sourceOutput.BuildEncoded());
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}
	}
}
