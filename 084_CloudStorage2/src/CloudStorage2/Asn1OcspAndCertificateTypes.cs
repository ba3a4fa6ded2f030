/*
 * Maps the DER structures of OCSP responses, X.509 certificates, distinguished names, extensions
 * and attribute certificates onto plain C# objects. Most types decode by walking one shared
 * AsnParser cursor: each DecodeFrom opens a SEQUENCE or tagged element, reads its children in the
 * order they are encoded, uses PeekTag to choose optional fields and CHOICE branches, then closes
 * the element. Matching EncodeTo methods write the same layout through AsnBuilder. The Asn1Element
 * subclasses at the top work differently: they encode through AsnCodec, and Asn1ConstructedBase
 * decodes children incrementally from a byte array. Every Begin call must be paired with its End
 * call, and fields must be read in encoding order, or the cursor moves out of step.
 */
namespace CloudStorage2
{
	/// <summary>
	/// A time value kept as its encoded text; tagNumber starts as 23 (UTCTime) and may become 24
	/// (GeneralizedTime) after decoding.
	/// </summary>
	internal sealed class Asn1Time : Asn1Element
	{
		public Asn1Time()
		{
			this.tagNumber = 23;
			this.SetCheckTag(false);
		}

		public Asn1Time(string b)
		{
			this.tagNumber = 23;
			this.Text = b;
			this.SetCheckTag(false);
		}

		/// <summary>
		/// Converts the stored text to a four-digit-year form without the trailing Z. A
		/// 13-character UTCTime gets a century prefix from its first two digits: "49" or lower
		/// gives "20", "50" or higher gives "19". A tag-24 value is used as it is. A UTCTime of any
		/// other length, and any other tag, throws CodecException; a non-numeric year makes
		/// int.Parse throw.
		/// </summary>
		public string ToGeneralizedTime()
		{
			string b = "";
			if (this.tagNumber == 23 && this.Text.Length == 13)
			{
				string d = StringUtil.Substring(this.Text, 0, 2);
				if (int.Parse(d) < 50)
				{
					b = "20" + this.Text;
				}
				else
				{
					b = "19" + this.Text;
				}
			}
			else if (this.tagNumber == 24)
			{
				b = this.Text;
			}
			else
			{
				throw new CodecException("Could not parse the ASN.1 Date.");
			}
			// TrimEnd removes every trailing Z; text without one is returned unchanged.
			return b.EndsWith("Z", System.StringComparison.Ordinal) ? StringUtil.TrimEnd(b, new char[]{'Z'}) : b;
		}

		public override void Encode(AsnCodec b)
		{
			b.WriteTaggedBytes(StringUtil.GetBytes(this.Text), this.tagNumber);
		}

		/// <summary>
		/// Copies the received identifier into tagNumber, so after decoding ToGeneralizedTime can
		/// tell whether the text arrived as tag 23 or tag 24.
		/// </summary>
		protected internal override void OnDecoded()
		{
			this.Text = StringUtil.GetString(this.content);
			this.tagNumber = this.identifier;
		}

		internal string Text = "";
	}

	/// <summary>
	/// Raw byte content written under tagNumber; subclasses only change the tag and reuse this
	/// Encode.
	/// </summary>
	internal class Asn1OctetString : Asn1Element
	{
		public Asn1OctetString()
		{
			this.tagNumber = 4;
		}

		public Asn1OctetString(byte[] b)
		{
			this.tagNumber = 4;
			this.content = b;
		}

		public override void Encode(AsnCodec b)
		{
			b.WriteTaggedBytes(this.content, this.tagNumber);
		}
	}

	/// <summary>
	/// IA5String variant: same byte handling as the octet string, written under tag 22.
	/// </summary>
	internal sealed class Asn1Ia5String : Asn1OctetString
	{
		public Asn1Ia5String()
		{
			this.tagNumber = 22;
		}
	}

	internal sealed class Asn1Utf8String : Asn1Element
	{
		public Asn1Utf8String()
		{
			this.tagNumber = 12;
		}

		public override void Encode(AsnCodec b)
		{
			b.WriteTaggedBytes(this.content, this.tagNumber);
		}
	}

	/// <summary>
	/// Unlike the string types, Encode goes through WriteBitString, so AsnCodec handles the
	/// bit-string layout of content.
	/// </summary>
	internal sealed class Asn1BitString : Asn1Element
	{
		public Asn1BitString()
		{
			this.tagNumber = 3;
		}

		public Asn1BitString(byte[] b)
		{
			this.tagNumber = 3;
			this.content = b;
		}

		public override void Encode(AsnCodec b)
		{
			b.WriteBitString(this.content, this.tagNumber);
		}
	}

	/// <summary>
	/// Base for constructed elements whose children are decoded one after another by DecodeContent;
	/// the default tag 49 is the constructed SET identifier.
	/// </summary>
	internal abstract class Asn1ConstructedBase : Asn1Element
	{
		public Asn1ConstructedBase()
		{
			this.tagNumber = 49;
		}

		public void AddChild(Asn1Element b)
		{
			this.Children.Add((object)b);
		}

		public int ChildCount()
		{
			return this.Children.Count;
		}

		public Asn1Element GetChild(int b)
		{
			return (Asn1Element)this.Children[b];
		}

		/// <summary>
		/// Decodes children from b starting at offset c and returns the offset reached. Decoding
		/// can stop part-way: if the last child is still incomplete it is resumed on the next call
		/// instead of a new one being created, and in indefinite-length mode fewer than two
		/// remaining bytes makes it return at once and wait for more data. A 0x00 0x00
		/// end-of-contents pair ends an indefinite element and is consumed.
		/// </summary>
		protected internal override int DecodeContent(byte[] b, int c)
		{
			while (!this.complete)
			{
				Asn1Element d;
				int f = this.Children.Count;
				if (f > 0 && !this.GetChild(f - 1).complete)
				{
					d = this.GetChild(f - 1);
				}
				else
				{
					if (this.indefinite)
					{
						if (b.Length - c < 2)
						{
							return c;
						}
						if (this.ReadByte(b, c) == 0 && this.ReadByte(b, c + 1) == 0)
						{
							this.complete = true;
							return c + 2;
						}
					}
					d = this.CreateChild();
					this.Children.Add((object)d);
				}
				d.SetCheckTag(false);
				c = d.DecodeFrom(b, c);
				// The child needs more bytes than b holds; return so the caller can supply them,
				// and this child is resumed on the next call.
				if (!d.complete)
				{
					return c;
				}
				d.CaptureTag();
				// The whole child, header plus body, is charged against this element's length.
				c = this.ConsumeLength(d.headerLength + d.length, b, c);
			}
			return c;
		}

		public abstract override void Encode(AsnCodec p0);

		protected internal abstract Asn1Element CreateChild();

		/// <summary>
		/// Adds b bytes to the running consumed total and decides whether this element is finished.
		/// A definite-length element completes once consumed reaches length; for example, with
		/// length 10, children of 4 and 6 bytes complete it after the second. An indefinite-length
		/// element completes only when an end-of-contents pair sits at offset d, which is then
		/// skipped.
		/// </summary>
		protected internal int ConsumeLength(int b, byte[] c, int d)
		{
			this.consumed += b;
			if (this.indefinite)
			{
				if (c.Length > d + 1 && this.ReadByte(c, d) == 0 && this.ReadByte(c, d + 1) == 0)
				{
					this.complete = true;
					d += 2;
				}
			}
			else if (!(this.consumed < this.length))
			{
				this.complete = true;
			}
			return d;
		}

		/// <summary>
		/// Bytes of child encodings counted so far; compared against length for definite-length
		/// elements.
		/// </summary>
		private int consumed = 0;

		internal ObjectList2 Children = new ObjectList2();
	}

	internal sealed class BasicOcspResponse
	{
		/// <summary>
		/// Reads a SEQUENCE of response data, signature algorithm and signature bits. The
		/// BeginRawData/EndRawData pair wraps the whole sequence, and the bytes EndRawData returns
		/// are stored in Certificates.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginRawData();
			a.BeginSequence();
			this.TbsResponseData.DecodeFrom(a);
			this.SignatureAlgorithm.DecodeFrom(a);
			this.Signature = a.ReadBitString();
			a.EndSequence();
			this.Certificates = a.EndRawData();
		}

		public TbsResponseData TbsResponseData = new TbsResponseData();

		public AlgorithmIdentifier3 SignatureAlgorithm = new AlgorithmIdentifier3();

		public byte[] Signature = CryptoProviderBase.emptyBytes;

		public byte[] Certificates = CryptoProviderBase.emptyBytes;
	}

	internal sealed class OcspResponse
	{
		/// <summary>
		/// Reads the status INTEGER and, when the next child carries context tag [0] (160), the
		/// explicitly wrapped response bytes. ResponseBytes stays null when the status arrives
		/// alone or the next tag is not 160. The raw bytes of the whole sequence are kept in
		/// TrailingData.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginRawData();
			a.BeginSequence();
			this.Status = a.ReadInteger();
			if (a.HasMoreChildren())
			{
				int c = a.PeekTag();
				if (c == 160)
				{
					a.BeginElement(c);
					this.ResponseBytes = new OcspResponseBytes();
					this.ResponseBytes.DecodeFrom(a);
					a.EndElement();
				}
			}
			a.EndSequence();
			this.TrailingData = a.EndRawData();
		}

		/// <summary>
		/// Turns Status into text. 4 has no case here, so it falls to the default branch and yields
		/// "Unknown response status: 4", as does any value above 6.
		/// </summary>
		public string GetStatusMessage()
		{
			switch (this.Status)
			{
			case 0:
				return "OK";
			case 1:
				return "Illegal confirmation request";
			case 2:
				return "Internal error in issuer";
			case 3:
				return "Try again later";
			case 5:
				return "Must sign the request";
			case 6:
				return "Request unauthorized";
			default:
				return "Unknown response status: " + this.Status.ToString();
			}
		}

		public OcspResponseBytes ResponseBytes = null;

		public byte[] TrailingData = CryptoProviderBase.emptyBytes;

		public int Status;
	}

	internal sealed class OcspResponseBytes
	{
		/// <summary>
		/// Only one response-type OID is accepted; its payload is an OCTET STRING (tag 4) that is
		/// entered as an element and parsed in place. Any other type throws CodecException 446
		/// before EndSequence runs.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.ResponseType = a.ReadOid();
			if (this.ResponseType.Equals("1.3.6.1.5.5.7.48.1.1"))
			{
				a.BeginElement(4);
				this.BasicResponse.DecodeFrom(a);
				a.EndElement();
			}
			else
			{
				throw new CodecException(446, "Unsupported OCSP response type: " + this.ResponseType);
			}
			a.EndSequence();
		}

		public string ResponseType = "";

		public OcspResponseData BasicResponse = new OcspResponseData();
	}

	internal sealed class OcspResponseData
	{
		/// <summary>
		/// ResponderId is decoded inside its own raw-data bracket, so Version receives the encoded
		/// bytes covering that part, not a number. ProducedAt is read as a bit string. An optional
		/// [0] wrapper holds a SEQUENCE of certificates; CertificateList stays null when it is
		/// absent and is an empty list when the wrapper is present but empty.
		/// </summary>
		public void DecodeFrom(AsnParser c)
		{
			c.BeginRawData();
			c.BeginSequence();
			c.BeginRawData();
			this.ResponderId.DecodeFrom(c);
			this.Version = c.EndRawData();
			this.HashAlgorithm.DecodeFrom(c);
			this.ProducedAt = c.ReadBitString();
			if (c.HasMoreChildren())
			{
				c.BeginElement(160);
				this.CertificateList = new System.Collections.Generic.List<X509Certificate3>();
				c.BeginSequence();
				while (c.HasMoreChildren())
				{
					X509Certificate3 e = new X509Certificate3();
					e.DecodeFrom(c);
					this.CertificateList.Add(e);
				}
				c.EndSequence();
				c.EndElement();
			}
			c.EndSequence();
			this.TrailingData = c.EndRawData();
		}

		public byte[] Version = null;

		public ResponderIdentity ResponderId = new ResponderIdentity();

		public AlgorithmIdentifier3 HashAlgorithm = new AlgorithmIdentifier3();

		public byte[] ProducedAt = CryptoProviderBase.emptyBytes;

		public System.Collections.Generic.List<X509Certificate3> CertificateList = null;

		public byte[] TrailingData = CryptoProviderBase.emptyBytes;
	}

	internal sealed class ResponderIdentity
	{
		/// <summary>
		/// Reads an optional [0] version (Version 0 when absent), then a responder choice: [1]
		/// gives a directory name in ByName, [2] gives key-hash content in ByKeyHash, and any other
		/// tag throws 446. Then come the production time, a SEQUENCE of single responses, and an
		/// optional [1] extensions list.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			int b = a.PeekTag();
			if (b == 160)
			{
				a.BeginElement(b);
				this.Version = a.ReadInt32();
				a.EndElement();
				// The tag is peeked again so the responder choice below sees the element after the
				// version.
				b = a.PeekTag();
			}
			else
			{
				this.Version = 0;
			}
			if (b == 161)
			{
				a.BeginElement(b);
				this.ByName = new DistinguishedName();
				this.ByName.DecodeFrom(a);
				a.EndElement();
			}
			else if (b == 162)
			{
				a.BeginElement(b);
				this.ByKeyHash = a.ReadContent();
				a.EndElement();
			}
			else
			{
				throw new CodecException(446, "Unsupported ResponderID type: " + b.ToString());
			}
			this.ProducedAt = a.ReadGeneralizedTimeString();
			a.BeginSequence();
			while (a.HasMoreChildren())
			{
				SingleResponse g = new SingleResponse();
				g.DecodeFrom(a);
				this.SingleResponses.Add(g);
			}
			a.EndSequence();
			if (a.HasMoreChildren())
			{
				b = a.PeekTag();
				if (b == 161)
				{
					this.Extensions = new System.Collections.Generic.List<X509Extension2>();
					a.BeginElement(b);
					X509Extension2.DecodeList(a, this.Extensions);
					a.EndElement();
				}
			}
			a.EndSequence();
		}

		public int Version = 0;

		public DistinguishedName ByName = null;

		public byte[] ByKeyHash = null;

		public string ProducedAt = "";

		public System.Collections.Generic.List<SingleResponse> SingleResponses = new System.Collections.Generic.List<SingleResponse>();

		public System.Collections.Generic.List<X509Extension2> Extensions = null;
	}

	internal sealed class SingleResponse
	{
		/// <summary>
		/// Reads the certificate id, then the status CHOICE mapped to Status: 0x80 gives 0, 0xA1
		/// gives 1 with RevokedInfo filled, 0x82 gives 2; the primitive 0x80 and 0x82 forms carry
		/// no content and are only opened and closed. Any other tag throws 446. ThisUpdate follows,
		/// then an optional [0] NextUpdate and an optional [1] extension list.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.CertId.DecodeFrom(a);
			int b = a.PeekTag();
			if (b == 128)
			{
				a.BeginElement(b);
				a.EndElement();
				this.Status = 0;
			}
			else if (b == 161)
			{
				this.Status = 1;
				this.RevokedInfo = new RevokedInfo();
				this.RevokedInfo.DecodeWithTag(a, b);
			}
			else if (b == 130)
			{
				a.BeginElement(b);
				a.EndElement();
				this.Status = 2;
			}
			else
			{
				throw new CodecException(446, "Unsupported CertStatus type " + b.ToString());
			}
			this.ThisUpdate = a.ReadGeneralizedTimeString();
			if (a.HasMoreChildren())
			{
				b = a.PeekTag();
				if (b == 160)
				{
					a.BeginElement(b);
					this.NextUpdate = a.ReadGeneralizedTimeString();
					a.EndElement();
				}
				// b is refreshed only when a child remains. If [0] was the last child, b is still
				// 160, so the [1] test below fails and extensions stay null.
				if (a.HasMoreChildren())
				{
					b = a.PeekTag();
				}
				if (b == 161)
				{
					a.BeginElement(b);
					this.SingleExtensions = new System.Collections.Generic.List<X509Extension2>();
					X509Extension2.DecodeList(a, this.SingleExtensions);
					a.EndElement();
				}
			}
			a.EndSequence();
		}

		public CertificateId CertId = new CertificateId();

		public string ThisUpdate = "";

		public string NextUpdate = null;

		public System.Collections.Generic.List<X509Extension2> SingleExtensions = null;

		public int Status = 0;

		public RevokedInfo RevokedInfo = null;
	}

	internal sealed class RevokedInfo
	{
		/// <summary>
		/// The caller passes the tag it already peeked, so the element is opened under that tag
		/// instead of a plain SEQUENCE. The optional reason sits in an explicit [0]; Reason stays
		/// -1 when it is absent.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.RevocationTime = a.ReadGeneralizedTimeString();
			if (a.HasMoreChildren())
			{
				a.BeginElement(160);
				this.Reason = a.ReadInteger();
				a.EndElement();
			}
			a.EndElement();
		}

		public string RevocationTime = "";

		public int Reason = -1;
	}

	internal sealed class CertificateId
	{
		/// <summary>
		/// The three values after the algorithm are read with ReadContent; EncodeTo writes the two
		/// hashes as OCTET STRINGs and the serial as INTEGER bytes, in the same order.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.HashAlgorithm.DecodeFrom(a);
			this.IssuerNameHash = a.ReadContent();
			this.IssuerKeyHash = a.ReadContent();
			this.SerialNumber = a.ReadContent();
			a.EndSequence();
		}

		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSequence();
			this.HashAlgorithm.EncodeTo(a);
			a.WriteOctetString(this.IssuerNameHash);
			a.WriteOctetString(this.IssuerKeyHash);
			a.WriteIntegerBytes(this.SerialNumber);
			a.EndSequence();
		}

		public AlgorithmIdentifier3 HashAlgorithm = new AlgorithmIdentifier3();

		public byte[] IssuerNameHash = CryptoProviderBase.emptyBytes;

		public byte[] IssuerKeyHash = CryptoProviderBase.emptyBytes;

		public byte[] SerialNumber = CryptoProviderBase.emptyBytes;
	}

	internal sealed class TbsResponseData
	{
		/// <summary>
		/// Every child after the first three is optional and guarded by HasMoreChildren. The
		/// version is a bare INTEGER (tag 2), not an explicit [0] wrapper; Version stays -1 when
		/// absent. A second time value is accepted only as UTCTime (23) or GeneralizedTime (24),
		/// the entry list only as a SEQUENCE (48), and the extensions only under [0].
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			int b = a.PeekTag();
			if (b == 2)
			{
				this.Version = a.ReadInt32();
			}
			this.KeyAlgorithm.DecodeFrom(a);
			this.Issuer.DecodeFrom(a);
			this.ResponderKey = a.ReadTime();
			if (a.HasMoreChildren())
			{
				b = a.PeekTag();
				if (b == 23 || b == 24)
				{
					this.ProducedAt = a.ReadTime();
				}
				if (a.HasMoreChildren())
				{
					b = a.PeekTag();
					if (b == 48)
					{
						this.Responses = new System.Collections.Generic.List<ResponseEntry>();
						a.BeginSequence();
						while (a.HasMoreChildren())
						{
							ResponseEntry h = new ResponseEntry();
							h.DecodeFrom(a);
							this.Responses.Add(h);
						}
						a.EndSequence();
					}
					if (a.HasMoreChildren())
					{
						b = a.PeekTag();
						if (b == 160)
						{
							a.BeginElement(b);
							this.Extensions = new System.Collections.Generic.List<X509Extension2>();
							X509Extension2.DecodeList(a, this.Extensions);
							a.EndElement();
						}
					}
				}
			}
			a.EndSequence();
		}

		public int Version = -1;

		public AlgorithmIdentifier3 KeyAlgorithm = new AlgorithmIdentifier3();

		public DistinguishedName Issuer = new DistinguishedName();

		public FlexibleDateTime ResponderKey = new FlexibleDateTime();

		public FlexibleDateTime ProducedAt = null;

		public System.Collections.Generic.List<ResponseEntry> Responses = null;

		public System.Collections.Generic.List<X509Extension2> Extensions = null;
	}

	internal sealed class AlgorithmIdentifier3
	{
		/// <summary>
		/// DecodeWithTag keeps three parameter states apart: Parameters is null when the element
		/// has only an OID, an empty array when an explicit NULL (tag 5) follows, and the raw
		/// encoded element otherwise. For one OID the raw parameters are re-read as Attributes, for
		/// another as KeyDerivationBlock, and for any of the six OIDs ending .12.1.1 to .12.1.6 as
		/// SizedBlob; the result goes into ParsedParameters.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			this.DecodeWithTag(a, 48);
		}

		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.Oid = a.ReadOid();
			if (a.HasMoreChildren())
			{
				if (a.PeekTag() == 5)
				{
					a.ReadNull();
					this.Parameters = CryptoProviderBase.emptyBytes;
				}
				else
				{
					this.Parameters = a.ReadElementBytes();
					if (this.Oid.Equals("1.2.840.113549.1.1.10"))
					{
						Attributes g = new Attributes();
						g.ReadAttributes(new AsnParser(this.Parameters));
						this.ParsedParameters = g;
					}
					else if (this.Oid.Equals("1.2.840.113549.1.5.13"))
					{
						KeyDerivationBlock i = new KeyDerivationBlock();
						i.ReadHeader(new AsnParser(this.Parameters));
						this.ParsedParameters = i;
					}
					else if (!(!this.Oid.Equals("1.2.840.113549.1.12.1.1") && !this.Oid.Equals("1.2.840.113549.1.12.1.2") && !this.Oid.Equals("1.2.840.113549.1.12.1.3") && !this.Oid.Equals("1.2.840.113549.1.12.1.4") && !this.Oid.Equals("1.2.840.113549.1.12.1.5")) || this.Oid.Equals("1.2.840.113549.1.12.1.6"))
					{
						SizedBlob k = new SizedBlob();
						k.ReadFields(new AsnParser(this.Parameters));
						this.ParsedParameters = k;
					}
				}
			}
			else
			{
				this.Parameters = null;
			}
			a.EndElement();
		}

		public void EncodeTo(AsnBuilder a)
		{
			this.EncodeWithTag(a, 48);
		}

		/// <summary>
		/// Only the OID ending .1.1.10 regenerates Parameters from ParsedParameters before writing;
		/// for the other parsed types the bytes kept at decode time are written. Parameters null
		/// writes nothing after the OID, an empty array writes NULL, anything else is copied in
		/// raw.
		/// </summary>
		public void EncodeWithTag(AsnBuilder a, int b)
		{
			a.BeginElement(b);
			a.WriteOid(this.Oid);
			if (this.ParsedParameters != null)
			{
				AsnBuilder d = new AsnBuilder();
				if (this.Oid.Equals("1.2.840.113549.1.1.10"))
				{
					if (this.ParsedParameters is Attributes) ((Attributes)this.ParsedParameters).WriteAttributes(d);
					this.Parameters = d.GetEncoded();
				}
			}
			if (this.Parameters != null)
			{
				if (this.Parameters.Length == 0)
				{
					a.WriteNull();
				}
				else
				{
					a.WriteRaw(this.Parameters);
				}
			}
			a.EndElement();
		}

		public string Oid = "";

		public byte[] Parameters = null;

		public object ParsedParameters = null;
	}

	internal class X500Name
	{
		/// <summary>
		/// A name is a SEQUENCE of RDN sets, kept in encoding order in Rdns; encoding writes them
		/// back in the same order.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			this.DecodeWithTag(a, 48);
		}

		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			while (a.HasMoreChildren())
			{
				RelativeDistinguishedName c = new RelativeDistinguishedName();
				c.DecodeFrom(a);
				this.Rdns.Add(c);
			}
			a.EndElement();
		}

		public void EncodeTo(AsnBuilder a)
		{
			this.EncodeWithTag(a, 48);
		}

		public void EncodeWithTag(AsnBuilder a, int b)
		{
			a.BeginElement(b);
			for (int c = 0; c < this.Rdns.Count; c++)
			{
				RelativeDistinguishedName d = this.Rdns[c];
				d.EncodeTo(a);
			}
			a.EndElement();
		}

		/// <summary>
		/// Order-insensitive comparison: the RDN counts must match, and each RDN here must equal
		/// some RDN in the other name at any position.
		/// </summary>
		public override bool Equals(object a)
		{
			if (!(a is X500Name))
			{
				return false;
			}
			else
			{
				X500Name b = (X500Name)a;
				int c = this.Rdns.Count;
				if (!(b.Rdns.Count == c))
				{
					return false;
				}
				else
				{
					bool d;
					for (int h = 0; h < c; h++)
					{
						RelativeDistinguishedName i = this.Rdns[h];
						d = false;
						for (int j = 0; j < c; j++)
						{
							RelativeDistinguishedName k = b.Rdns[j];
							if (i.Equals((object)k))
							{
								d = true;
								break;
							}
						}
						if (!d)
						{
							return false;
						}
					}
					return true;
				}
			}
		}

		public override string ToString()
		{
			return this.FormatRdns(false, false);
		}

		/// <summary>
		/// Builds a readable string. a set: attributes whose OID has no entry in LookupOidName are
		/// shown as "#" plus the hex of their raw encoded value instead of the text. b set: RDNs
		/// are prepended, reversing the order. With RDNs [CN=x, O=y], b false gives "CN=x, O=y" and
		/// b true gives "O=y, CN=x". Attributes inside one RDN are joined by a single space; an
		/// unknown OID is shown as its dotted string.
		/// </summary>
		public string FormatRdns(bool a, bool b)
		{
			System.Collections.Generic.List<RelativeDistinguishedName> c = this.Rdns;
			string d = "";
			for (int f = 0; f < c.Count; f++)
			{
				RelativeDistinguishedName g = c[f];
				System.Collections.Generic.List<AttributeTypeAndValue> h = g.Attributes;
				string i = "";
				for (int j = 0; j < h.Count; j++)
				{
					AttributeTypeAndValue k = h[j];
					string m = k.TypeOid;
					string n = "";
					bool o = false;
					if (Asn1Element.LookupOidName(m) != null)
					{
						m = Asn1Element.LookupOidName(m);
						o = true;
					}
					if (!o & a)
					{
						n = "#" + StringUtil.ToHex(k.RawValue);
					}
					else
					{
						n = k.Value;
					}
					i = i + (i.Length > 0 ? " " : "") + m + "=" + n;
				}
				if (b) d = i + (d.Length > 0 ? ", " : "") + d; else d = d + (d.Length > 0 ? ", " : "") + i;
			}
			return d;
		}

		/// <summary>
		/// Splits "key=value, key=value" text with three flags: d while reading a key, f inside a
		/// double-quoted value, g when a pair is ready. Spaces in keys are dropped, so "CN=a, O=b"
		/// yields keys "CN" and "O" with values "a" and "b". Commas inside quotes stay in the
		/// value, and the quotes themselves are kept. Each pair becomes its own single-attribute
		/// RDN, with the key text stored as TypeOid; AttributeTypeAndValue.EncodeTo maps it back to
		/// an OID.
		/// </summary>
		public void Parse(string a)
		{
			TextBuilder2 b = new TextBuilder2();
			TextBuilder2 c = new TextBuilder2();
			bool d = true;
			bool f = false;
			bool g = false;
			for (int h = 0; h < a.Length; h++)
			{
				char i = a[h];
				if (d)
				{
					if (i == '=')
					{
						d = false;
					}
					else if (!(i == ' '))
					{
						b.Append(i);
					}
				}
				else
				{
					if (f)
					{
						if (i == '"')
						{
							f = false;
							c.Append(i);
						}
						else
						{
							c.Append(i);
						}
					}
					else
					{
						if (i == '"')
						{
							f = true;
							c.Append(i);
						}
						else if (i == ',')
						{
							d = true;
							g = true;
						}
						else
						{
							c.Append(i);
						}
					}
					// The final pair is flushed on the last character, but only while a value is
					// being read; text that ends while still inside a key, such as "CN=", adds no
					// RDN.
					if (h == a.Length - 1)
					{
						g = true;
					}
					if (g)
					{
						RelativeDistinguishedName w = new RelativeDistinguishedName();
						AttributeTypeAndValue x = new AttributeTypeAndValue();
						x.TypeOid = b.ToText();
						x.Value = c.ToText();
						w.Attributes.Add(x);
						this.Rdns.Add(w);
						g = false;
						b = new TextBuilder2();
						c = new TextBuilder2();
					}
				}
			}
		}

		/// <summary>
		/// Parses text with Parse and encodes it as a SEQUENCE; the attribute tags are chosen later
		/// by SelectTag because parsed attributes carry tag 0.
		/// </summary>
		public static byte[] ParseToDer(string a)
		{
			X500Name b = new X500Name();
			b.Parse(a);
			AsnBuilder c = new AsnBuilder();
			b.EncodeWithTag(c, 48);
			return c.GetEncoded();
		}

		/// <summary>
		/// Decodes DER and formats it, passing b and c on as FormatRdns's hex and reverse flags.
		/// </summary>
		public static string FormatFromDer(byte[] a, bool b, bool c)
		{
			X500Name d = new X500Name();
			d.DecodeFrom(new AsnParser(a));
			return d.FormatRdns(b, c);
		}

		public System.Collections.Generic.List<RelativeDistinguishedName> Rdns = new System.Collections.Generic.List<RelativeDistinguishedName>();
	}

	internal sealed class DistinguishedName : X500Name
	{
	}

	internal sealed class RelativeDistinguishedName
	{
		/// <summary>
		/// An RDN is a SET of type/value pairs; EncodeTo writes them in list order.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSet();
			while (a.HasMoreChildren())
			{
				AttributeTypeAndValue b = new AttributeTypeAndValue();
				b.DecodeFrom(a);
				this.Attributes.Add(b);
			}
			a.EndSet();
		}

		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSet();
			for (int b = 0; b < this.Attributes.Count; b++)
			{
				AttributeTypeAndValue c = this.Attributes[b];
				c.EncodeTo(a);
			}
			a.EndSet();
		}

		/// <summary>
		/// Same set-membership rule as X500Name.Equals, applied to the attribute pairs.
		/// </summary>
		public override bool Equals(object a)
		{
			if (!(a is RelativeDistinguishedName))
			{
				return false;
			}
			else if ((object)this == a)
			{
				return true;
			}
			else
			{
				RelativeDistinguishedName b = (RelativeDistinguishedName)a;
				int c = this.Attributes.Count;
				if (!(c == b.Attributes.Count))
				{
					return false;
				}
				else
				{
					bool d;
					for (int h = 0; h < c; h++)
					{
						AttributeTypeAndValue i = this.Attributes[h];
						d = false;
						for (int j = 0; j < c; j++)
						{
							if (i.Equals((object)b.Attributes[j]))
							{
								d = true;
								break;
							}
						}
						if (!d)
						{
							return false;
						}
					}
					return true;
				}
			}
		}

		public System.Collections.Generic.List<AttributeTypeAndValue> Attributes = new System.Collections.Generic.List<AttributeTypeAndValue>();
	}

	internal sealed class AttributeTypeAndValue
	{
		/// <summary>
		/// The raw-data bracket around the value captures its full encoding in RawValue for
		/// FormatRdns's hex output. The peeked tag chooses the reader and is kept for re-encoding.
		/// Tags 19, 4 and unknown tags are read as ASCII, and tag 20 uses the printable-string
		/// reader. Value is escaped afterwards, so it holds the quoted form whenever Escape
		/// applies.
		/// </summary>
		public void DecodeFrom(AsnParser c)
		{
			c.BeginSequence();
			this.TypeOid = c.ReadOid();
			c.BeginRawData();
			this.tag = c.PeekTag();
			switch (this.tag)
			{
			case 19:
				this.Value = c.ReadAsciiString();
				break;
			case 4:
				this.Value = c.ReadAsciiString();
				break;
			case 12:
				this.Value = c.ReadUtf8String();
				break;
			case 22:
				this.Value = c.ReadIA5String();
				break;
			case 20:
				this.Value = c.ReadPrintableString();
				break;
			case 30:
				this.Value = c.ReadBmpString();
				break;
			default:
				this.Value = c.ReadAsciiString();
				break;
			}
			this.RawValue = c.EndRawData();
			this.Value = AttributeTypeAndValue.Escape(this.Value);
			c.EndSequence();
		}

		/// <summary>
		/// A tag of 0 means the pair did not come from DecodeFrom, for example from X500Name.Parse,
		/// so SelectTag picks one from the type and value. The value is unescaped before writing,
		/// and KeywordFor turns a name such as the one Parse stores into its OID. Tags other than
		/// the six handled here throw CodecException 445.
		/// </summary>
		public void EncodeTo(AsnBuilder c)
		{
			if (this.tag == 0)
			{
				this.tag = AttributeTypeAndValue.SelectTag(this.TypeOid, this.Value);
			}
			string g = AttributeTypeAndValue.Unescape(this.Value);
			c.BeginSequence();
			c.WriteOid(AttributeTypeAndValue.KeywordFor(this.TypeOid));
			if (this.tag == 12)
			{
				c.WriteUtf8String(g);
			}
			else if (this.tag == 19)
			{
				c.WritePrintableString(g);
			}
			else if (this.tag == 4)
			{
				c.WriteOctetStringFromText(g);
			}
			else if (this.tag == 22)
			{
				c.WriteIA5String(g);
			}
			else if (this.tag == 20)
			{
				c.WriteT61String(g);
			}
			else if (this.tag == 30)
			{
				c.WriteBmpString(g);
			}
			else
			{
				throw new CodecException(445, "CAsnAttributeTypeAndValue: unsupported tag value '" + this.tag.ToString() + "'");
			}
			c.EndSequence();
		}

		/// <summary>
		/// Compares the fields as stored: tag, type OID and the escaped value text, all exactly.
		/// Both sides must therefore already carry the same tag.
		/// </summary>
		public override bool Equals(object c)
		{
			if (!(c is AttributeTypeAndValue))
			{
				return false;
			}
			else if ((object)this == c)
			{
				return true;
			}
			else
			{
				AttributeTypeAndValue g = (AttributeTypeAndValue)c;
				if (this.tag != g.tag || !this.TypeOid.Equals(g.TypeOid))
				{
					return false;
				}
				else if (this.Value.Equals(g.Value))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The four listed OIDs always get IA5String (22). Any other type gets PrintableString (19)
		/// when AsnBuilder.IsPrintable accepts the value, and UTF8String (12) otherwise.
		/// </summary>
		public static int SelectTag(string c, string g)
		{
			if (!(!c.Equals("1.2.840.113549.1.9.1") && !c.Equals("0.9.2342.19200300.100.1.25") && !c.Equals("0.9.2342.19200300.100.1.3")) || c.Equals("1.2.840.113549.1.9.2"))
			{
				return 22;
			}
			else if (AsnBuilder.IsPrintable(g))
			{
				return 19;
			}
			else
			{
				return 12;
			}
		}

		/// <summary>
		/// Wraps the value in double quotes when it contains any of , + = # &lt; &gt; or ", or
		/// begins or ends with a space; inner quotes become \". For example, a,b becomes "a,b", and
		/// a value ending in a space is quoted too. All other values are returned unchanged.
		/// </summary>
		public static string Escape(string c)
		{
			if (!(!c.Contains(",") && !c.Contains("+") && !c.Contains("=") && !c.Contains("#") && !c.Contains("<") && !c.Contains(">") && !c.Contains("\"") && !c.StartsWith(" ", System.StringComparison.Ordinal)) || c.EndsWith(" ", System.StringComparison.Ordinal))
			{
				if (c.Contains("\"")) c = c.Replace("\"", "\\\"");
				return "\"" + c + "\"";
			}
			else return c;
		}

		/// <summary>
		/// Reverses Escape for a quoted value: the text between the enclosing quotes is taken and
		/// each \" turns back into a quote. Unquoted values pass through unchanged.
		/// </summary>
		public static string Unescape(string c)
		{
			if (c.StartsWith("\"", System.StringComparison.Ordinal) && c.EndsWith("\"", System.StringComparison.Ordinal))
			{
				c = StringUtil.Substring(c, 1, c.Length - 1);
				if (c.Contains("\\\"")) c = c.Replace("\\\"", "\"");
			}
			return c;
		}

		/// <summary>
		/// Reverse lookup in Asn1Element.OidNames, whose keys are OIDs and whose values are names:
		/// returns the first key whose name matches c ignoring case. This is a linear scan over a
		/// snapshot enumerator. When nothing matches, c is returned as is, so dotted OIDs pass
		/// straight through.
		/// </summary>
		public static string KeywordFor(string c)
		{
			System.Collections.IEnumerator g = NetHelpers.SnapshotEnumerator((System.Collections.IDictionary)Asn1Element.OidNames);
			while (g.MoveNext())
			{
				string h = (string)g.Current;
				string i = (string)NetHelpers.SyncGet(Asn1Element.OidNames, h);
				if (StringUtil.EqualsIgnoreCase(c, i))
				{
					return h;
				}
			}
			return c;
		}

		/// <summary>
		/// 0 until set by DecodeFrom or by EncodeTo via SelectTag; drives both the writer choice
		/// and Equals.
		/// </summary>
		private int tag = 0;

		public string TypeOid = "";

		public string Value = "";

		public byte[] RawValue = null;
	}

	internal sealed class ResponseEntry
	{
		/// <summary>
		/// Reads id content, a time string and, when any child remains, a SEQUENCE of extensions;
		/// Extensions stays null otherwise.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.CertId = a.ReadContent();
			this.RevocationReason = a.ReadTimeString();
			if (a.HasMoreChildren())
			{
				this.Extensions = new System.Collections.Generic.List<X509Extension2>();
				X509Extension2.DecodeList(a, this.Extensions);
			}
			a.EndSequence();
		}

		public byte[] CertId = CryptoProviderBase.emptyBytes;

		public string RevocationReason = "";

		public System.Collections.Generic.List<X509Extension2> Extensions = null;
	}

	internal sealed class ExtensionFlags
	{
		/// <summary>
		/// Both fields are optional, but they are positional: a sequence with a single child always
		/// has it read as the boolean. Defaults of false and -1 mark an absent value.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			if (a.HasMoreChildren())
			{
				this.IsCritical = a.ReadBoolean();
			}
			if (a.HasMoreChildren())
			{
				this.Position = a.ReadInt32();
			}
			a.EndSequence();
		}

		public bool IsCritical = false;

		public int Position = -1;
	}

	internal sealed class X509Extension2
	{
		/// <summary>
		/// The critical flag is read only when a BOOLEAN (tag 1) follows the OID; otherwise it
		/// defaults to false and the next child is taken as the value.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.Oid = a.ReadOid();
			int b = a.PeekTag();
			if (b == 1)
			{
				this.Critical = a.ReadBoolean();
			}
			else
			{
				this.Critical = false;
			}
			this.Value = a.ReadContent();
			a.EndSequence();
		}

		/// <summary>
		/// Critical is written only when true, so a false flag is omitted, mirroring how DecodeFrom
		/// treats an absent BOOLEAN as false.
		/// </summary>
		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSequence();
			a.WriteOid(this.Oid);
			if (this.Critical)
			{
				a.WriteBoolean(true);
			}
			a.WriteOctetString(this.Value);
			a.EndSequence();
		}

		public static void DecodeList(AsnParser a, System.Collections.Generic.List<X509Extension2> b)
		{
			X509Extension2.DecodeListWithTag(a, 48, b);
		}

		/// <summary>
		/// Opens the element under tag b and decodes extensions until it is exhausted, appending to
		/// c; an empty element leaves c unchanged.
		/// </summary>
		public static void DecodeListWithTag(AsnParser a, int b, System.Collections.Generic.List<X509Extension2> c)
		{
			a.BeginElement(b);
			while (a.HasMoreChildren())
			{
				X509Extension2 d = new X509Extension2();
				d.DecodeFrom(a);
				c.Add(d);
			}
			a.EndElement();
		}

		public static void EncodeList(System.Collections.Generic.List<X509Extension2> a, AsnBuilder b)
		{
			X509Extension2.EncodeListWithTag(a, 48, b);
		}

		public static void EncodeListWithTag(System.Collections.Generic.List<X509Extension2> a, int b, AsnBuilder c)
		{
			c.BeginElement(b);
			for (int d = 0; d < a.Count; d++)
			{
				X509Extension2 f = a[d];
				f.EncodeTo(c);
			}
			c.EndElement();
		}

		public string Oid = "";

		public bool Critical = false;

		public byte[] Value = CryptoProviderBase.emptyBytes;
	}

	internal sealed class X509Certificate3
	{
		/// <summary>
		/// A certificate is the to-be-signed part, the signature algorithm and the signature bits,
		/// in that order; EncodeTo writes the same three.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.TbsCertificate.DecodeFrom(a);
			this.SignatureAlgorithm.DecodeFrom(a);
			this.Signature = a.ReadBitString();
			a.EndSequence();
		}

		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSequence();
			this.TbsCertificate.EncodeTo(a);
			this.SignatureAlgorithm.EncodeTo(a);
			a.WriteBitString(this.Signature);
			a.EndSequence();
		}

		public TbsCertificate TbsCertificate = new TbsCertificate();

		public AlgorithmIdentifier3 SignatureAlgorithm = new AlgorithmIdentifier3();

		public byte[] Signature = CryptoProviderBase.emptyBytes;
	}

	internal sealed class TbsCertificate
	{
		/// <summary>
		/// The version sits in an explicit [0] (160) and becomes 0 when absent. The serial is read
		/// as an octet string but written back by EncodeTo as INTEGER bytes. After the public key,
		/// a loop accepts [1] (129) and [2] (130) bit strings and [3] (163) extensions in any
		/// order; any other tag throws 446.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			int b = a.PeekTag();
			if (b == 160)
			{
				a.BeginElement(160);
				this.Version = a.ReadInt32();
				a.EndElement();
			}
			else
			{
				this.Version = 0;
			}
			this.SerialNumber = a.ReadOctetString();
			this.SignatureAlgorithm.DecodeFrom(a);
			this.Issuer.DecodeFrom(a);
			this.Validity.DecodeFrom(a);
			this.Subject.DecodeFrom(a);
			this.SubjectPublicKeyInfo.DecodeFrom(a);
			while (a.HasMoreChildren())
			{
				b = a.PeekTag();
				if (b == 129)
				{
					this.IssuerUniqueId = a.ReadBitString();
				}
				else if (b == 130)
				{
					this.SubjectUniqueId = a.ReadBitString();
				}
				else if (b == 163)
				{
					a.BeginElement(b);
					this.Extensions = new System.Collections.Generic.List<X509Extension2>();
					X509Extension2.DecodeList(a, this.Extensions);
					a.EndElement();
				}
				else
				{
					throw new CodecException(446, "Unsupported TBSCertificate tag " + b.ToString());
				}
			}
			a.EndSequence();
		}

		/// <summary>
		/// Version 0 is omitted, matching the decode default. Optional parts are written only when
		/// non-null, so an empty but non-null Extensions list still produces an empty [3] wrapper.
		/// </summary>
		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSequence();
			if (this.Version != 0)
			{
				a.BeginElement(160);
				a.WriteInteger(this.Version);
				a.EndElement();
			}
			a.WriteIntegerBytes(this.SerialNumber);
			this.SignatureAlgorithm.EncodeTo(a);
			this.Issuer.EncodeTo(a);
			this.Validity.EncodeTo(a);
			this.Subject.EncodeTo(a);
			this.SubjectPublicKeyInfo.EncodeTo(a);
			if (this.IssuerUniqueId != null)
			{
				a.WriteBitStringTagged(129, this.IssuerUniqueId);
			}
			if (this.SubjectUniqueId != null)
			{
				a.WriteBitStringTagged(130, this.SubjectUniqueId);
			}
			if (this.Extensions != null)
			{
				a.BeginElement(163);
				X509Extension2.EncodeList(this.Extensions, a);
				a.EndElement();
			}
			a.EndSequence();
		}

		public int Version = 0;

		public byte[] SerialNumber = CryptoProviderBase.emptyBytes;

		public AlgorithmIdentifier3 SignatureAlgorithm = new AlgorithmIdentifier3();

		public DistinguishedName Issuer = new DistinguishedName();

		public ValidityPeriod Validity = new ValidityPeriod();

		public DistinguishedName Subject = new DistinguishedName();

		public SubjectPublicKeyInfo SubjectPublicKeyInfo = new SubjectPublicKeyInfo();

		public byte[] IssuerUniqueId = null;

		public byte[] SubjectUniqueId = null;

		public System.Collections.Generic.List<X509Extension2> Extensions = null;
	}

	internal sealed class ValidityPeriod
	{
		/// <summary>
		/// Two time strings read in order; EncodeTo passes them to WriteTime, which chooses their
		/// encoding.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.NotBefore = a.ReadTimeString();
			this.NotAfter = a.ReadTimeString();
			a.EndSequence();
		}

		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSequence();
			a.WriteTime(this.NotBefore);
			a.WriteTime(this.NotAfter);
			a.EndSequence();
		}

		public string NotBefore = "";

		public string NotAfter = "";
	}

	internal sealed class SubjectPublicKeyInfo
	{
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.Algorithm.DecodeFrom(a);
			this.PublicKey = a.ReadBitString();
			a.EndSequence();
		}

		public void EncodeTo(AsnBuilder a)
		{
			a.BeginSequence();
			this.Algorithm.EncodeTo(a);
			a.WriteBitString(this.PublicKey);
			a.EndSequence();
		}

		/// <summary>
		/// Equality looks only at the algorithm OID and the key bits; algorithm parameters are
		/// ignored.
		/// </summary>
		public override bool Equals(object a)
		{
			if (!(a is SubjectPublicKeyInfo)) return false; else {
				SubjectPublicKeyInfo b = (SubjectPublicKeyInfo)a;
				return b.Algorithm.Oid.Equals(this.Algorithm.Oid) && StringUtil.BytesEqual(b.PublicKey, this.PublicKey);
			}
		}

		public AlgorithmIdentifier3 Algorithm = new AlgorithmIdentifier3();

		public byte[] PublicKey = CryptoProviderBase.emptyBytes;
	}

	internal sealed class CertificateChoice
	{
		/// <summary>
		/// Picks a branch from the next tag: [0] to [3] fill the matching specialised field, and
		/// anything else is decoded as a plain certificate, so each call sets one of the five
		/// fields.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			int b = a.PeekTag();
			if (b == 160)
			{
				this.DigestHolder = new DigestHolderInfo();
				this.DigestHolder.DecodeWithTag(a, b);
			}
			else if (b == 161)
			{
				// The [1] element is copied out first, so the main cursor has already moved past
				// it. A failure while parsing the copy is swallowed, leaving AttributeCertificate
				// assigned but only partly filled.
				byte[] e = a.ReadElementBytes();
				try
				{
					AsnParser f = new AsnParser(e);
					this.AttributeCertificate = new EncapsulatedAttributeCertificate();
					this.AttributeCertificate.DecodeWithTag(f, b);
				}
				catch (System.Exception)
				{
				}
			}
			else if (b == 162)
			{
				this.AttributeHolder = new AttributeCertificateHolder();
				this.AttributeHolder.DecodeWithTag(a, b);
			}
			else if (b == 163)
			{
				this.AttributeIssuer = new TaggedValue();
				this.AttributeIssuer.ReadTagged(a, b);
			}
			else
			{
				this.PlainCertificate = new X509Certificate3();
				this.PlainCertificate.DecodeFrom(a);
			}
		}

		public X509Certificate3 PlainCertificate = null;

		public DigestHolderInfo DigestHolder = null;

		public EncapsulatedAttributeCertificate AttributeCertificate = null;

		public AttributeCertificateHolder AttributeHolder = null;

		public TaggedValue AttributeIssuer = null;
	}

	internal sealed class DigestHolderInfo
	{
		/// <summary>
		/// Opens the caller's tag, then reads the holder data, algorithm and signature bits inside
		/// it.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.DigestInfo.DecodeFrom(a);
			this.DigestAlgorithm.DecodeFrom(a);
			this.Signature = a.ReadBitString();
			a.EndElement();
		}

		public VersionedHolder DigestInfo = new VersionedHolder();

		public AlgorithmIdentifier3 DigestAlgorithm = new AlgorithmIdentifier3();

		public byte[] Signature = CryptoProviderBase.emptyBytes;
	}

	internal sealed class VersionedHolder
	{
		/// <summary>
		/// Version is read unconditionally here. HolderPart is built with 49, the SET identifier,
		/// and ReadAll consumes it after the certificate.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.Version = a.ReadInt32();
			this.Certificate.DecodeFrom(a);
			this.HolderPart.ReadAll(a);
			a.EndSequence();
		}

		public int Version = 0;

		public X509Certificate3 Certificate = new X509Certificate3();

		public AttributeGroup HolderPart = new AttributeGroup(49);
	}

	internal sealed class EncapsulatedAttributeCertificate
	{
		/// <summary>
		/// Same three-part layout as a certificate, opened under the caller's tag.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.Info.DecodeFrom(a);
			this.SignatureAlgorithm.DecodeFrom(a);
			this.Signature = a.ReadBitString();
			a.EndElement();
		}

		public AttributeCertificateInfo Info = new AttributeCertificateInfo();

		public AlgorithmIdentifier3 SignatureAlgorithm = new AlgorithmIdentifier3();

		public byte[] Signature = CryptoProviderBase.emptyBytes;
	}

	internal sealed class AttributeCertificateInfo
	{
		/// <summary>
		/// The version INTEGER is optional and defaults to 0. The holder CHOICE is opened under
		/// whatever tag follows before it is checked, so a tag other than [0] or [1] throws 446
		/// from inside that open element. The [1] branch reads a SEQUENCE of names inside the
		/// wrapper. The final loop accepts a BIT STRING (3) and a SEQUENCE (48) of extensions in
		/// any order and throws 446 on anything else.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			int c = a.PeekTag();
			if (c == 2)
			{
				this.Version = a.ReadInt32();
			}
			else
			{
				this.Version = 0;
			}
			c = a.PeekTag();
			a.BeginElement(c);
			if (c == 160)
			{
				this.BaseCertificateId = new GeneralNames();
				this.BaseCertificateId.DecodeFrom(a);
			}
			else if (c == 161)
			{
				this.HolderNames = new System.Collections.Generic.List<GeneralName>();
				GeneralName.DecodeList(a, this.HolderNames);
			}
			else
			{
				throw new CodecException(446, "Unsupported subject CHOICE tag " + c.ToString());
			}
			a.EndElement();
			GeneralName.DecodeList(a, this.SubjectNames);
			this.SignatureAlgorithm.DecodeFrom(a);
			this.SerialNumber = a.ReadContent();
			this.Issuer.DecodeFrom(a);
			this.Attributes.ReadAll(a);
			while (a.HasMoreChildren())
			{
				c = a.PeekTag();
				if (c == 3)
				{
					this.Signature = a.ReadBitString();
				}
				else if (c == 48)
				{
					this.Extensions = new System.Collections.Generic.List<X509Extension2>();
					X509Extension2.DecodeList(a, this.Extensions);
				}
				else
				{
					throw new CodecException(446, "Unsupported AttributeCertificateInfoV1 tag " + c.ToString());
				}
			}
			a.EndSequence();
		}

		public int Version = 0;

		public GeneralNames BaseCertificateId = null;

		public System.Collections.Generic.List<GeneralName> HolderNames = null;

		public System.Collections.Generic.List<GeneralName> SubjectNames = new System.Collections.Generic.List<GeneralName>();

		public AlgorithmIdentifier3 SignatureAlgorithm = new AlgorithmIdentifier3();

		public byte[] SerialNumber = CryptoProviderBase.emptyBytes;

		public DomainPair Issuer = new DomainPair();

		public AttributeGroup Attributes = new AttributeGroup(48);

		public byte[] Signature = null;

		public System.Collections.Generic.List<X509Extension2> Extensions = null;
	}

	internal sealed class GeneralName
	{
		/// <summary>
		/// Decodes one CHOICE by tag: primitive [1], [2] and [6] are IA5 strings, [7] is read as
		/// ASCII, [8] as an OID, constructed [0], [3] and [5] go to helper types, and [4] wraps a
		/// directory name explicitly. Exactly one field is set and the rest stay null; other tags
		/// throw 446.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			int b = a.PeekTag();
			switch (b)
			{
			case 160:
				this.OtherName = new OtherNameValue();
				this.OtherName.DecodeWithTag(a, b);
				break;
			case 129:
				this.Rfc822Name = a.ReadIA5String();
				break;
			case 130:
				this.DnsName = a.ReadIA5String();
				break;
			case 163:
				this.X400Address = new X400AddressValue();
				this.X400Address.DecodeWithTag(a, b);
				break;
			case 164:
				a.BeginElement(b);
				this.DirectoryName = new DistinguishedName();
				this.DirectoryName.DecodeFrom(a);
				a.EndElement();
				break;
			case 165:
				this.EdiPartyName = new EdiPartyNameValue();
				this.EdiPartyName.DecodeWithTag(a, b);
				break;
			case 134:
				this.UniformResourceIdentifier = a.ReadIA5String();
				break;
			case 135:
				this.IpAddress = a.ReadAsciiString();
				break;
			case 136:
				this.RegisteredId = a.ReadOid();
				break;
			default:
				throw new CodecException(446, "Unsupported GeneralName tag " + b.ToString());
			}
		}

		/// <summary>
		/// Reads a plain SEQUENCE (48) of names; the overload below lets callers such as
		/// HolderDetails use an implicit context tag instead.
		/// </summary>
		public static void DecodeList(AsnParser a, System.Collections.Generic.List<GeneralName> b)
		{
			GeneralName.DecodeList(a, 48, b);
		}

		public static void DecodeList(AsnParser a, int b, System.Collections.Generic.List<GeneralName> c)
		{
			a.BeginElement(b);
			while (a.HasMoreChildren())
			{
				GeneralName d = new GeneralName();
				d.DecodeFrom(a);
				c.Add(d);
			}
			a.EndElement();
		}

		public OtherNameValue OtherName = null;

		public string Rfc822Name = null;

		public string DnsName = null;

		public X400AddressValue X400Address = null;

		public DistinguishedName DirectoryName = null;

		public EdiPartyNameValue EdiPartyName = null;

		public string UniformResourceIdentifier = null;

		public string IpAddress = null;

		public string RegisteredId = null;
	}

	internal sealed class OtherNameValue
	{
		/// <summary>
		/// Keeps the type OID and the next encoded element as raw bytes, without decoding the value
		/// further.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.TypeId = a.ReadOid();
			this.Value = a.ReadElementBytes();
			a.EndElement();
		}

		public string TypeId = "";

		public byte[] Value = CryptoProviderBase.emptyBytes;
	}

	internal sealed class X400AddressValue
	{
		/// <summary>
		/// The first child is kept raw and is required. An optional SEQUENCE and then an optional
		/// SET are kept raw only when their tags appear in that order.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.Value = a.ReadElementBytes();
			if (a.HasMoreChildren() && a.PeekTag() == 48)
			{
				this.OrganizationName = a.ReadElementBytes();
			}
			if (a.HasMoreChildren() && a.PeekTag() == 49)
			{
				this.NameSuffix = a.ReadElementBytes();
			}
			a.EndElement();
		}

		public byte[] Value = CryptoProviderBase.emptyBytes;

		public byte[] OrganizationName = null;

		public byte[] NameSuffix = null;
	}

	internal sealed class EdiPartyNameValue
	{
		/// <summary>
		/// An optional [0] part is kept raw when present; the next element is always taken as the
		/// assigner, so it is required.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			if (a.PeekTag() == 160)
			{
				this.PartyName = a.ReadElementBytes();
			}
			this.NameAssigner = a.ReadElementBytes();
			a.EndElement();
		}

		public byte[] PartyName = null;

		public byte[] NameAssigner = CryptoProviderBase.emptyBytes;
	}


	internal sealed class GeneralNames
	{
		public void DecodeFrom(AsnParser c)
		{
			this.DecodeWithTag(c, 48);
		}

		/// <summary>
		/// Inside the caller's tag reads a SEQUENCE of names, then the content of the next element
		/// into Encoded, then an optional bit string into Extra.
		/// </summary>
		public void DecodeWithTag(AsnParser c, int d)
		{
			c.BeginElement(d);
			GeneralName.DecodeList(c, this.Names);
			this.Encoded = c.ReadContent();
			if (c.HasMoreChildren())
			{
				this.Extra = c.ReadBitString();
			}
			c.EndElement();
		}

		public System.Collections.Generic.List<GeneralName> Names = new System.Collections.Generic.List<GeneralName>();

		public byte[] Encoded = CryptoProviderBase.emptyBytes;

		public byte[] Extra = null;
	}

	internal sealed class DomainPair
	{
		/// <summary>
		/// Both parts are read as GeneralizedTime strings, in order.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.Realm = a.ReadGeneralizedTimeString();
			this.Domain = a.ReadGeneralizedTimeString();
			a.EndSequence();
		}

		public string Realm = "";

		public string Domain = "";
	}

	internal sealed class AttributeCertificateHolder
	{
		/// <summary>
		/// Opens the caller's tag and reads holder data, an algorithm identifier and signature
		/// bits.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.HolderData.DecodeFrom(a);
			this.Issuer.DecodeFrom(a);
			this.Signature = a.ReadBitString();
			a.EndElement();
		}

		public AttributeCertificateData HolderData = new AttributeCertificateData();

		public AlgorithmIdentifier3 Issuer = new AlgorithmIdentifier3();

		public byte[] Signature = CryptoProviderBase.emptyBytes;
	}

	internal sealed class AttributeCertificateData
	{
		/// <summary>
		/// Version is always read, replacing the field default of 1. The trailing bit string and
		/// extension SEQUENCE are each checked once, in that order; unlike
		/// AttributeCertificateInfo, an unexpected tag here does not throw and is left for
		/// EndSequence.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			this.Version = a.ReadInt32();
			this.BaseCertificateId.DecodeFrom(a);
			this.IssuerNames.DecodeFrom(a);
			this.SignatureAlgorithm.DecodeFrom(a);
			this.SerialNumber = a.ReadContent();
			this.Issuer.DecodeFrom(a);
			this.Attributes.ReadAll(a);
			if (a.HasMoreChildren() && a.PeekTag() == 3)
			{
				this.Signature = a.ReadBitString();
			}
			if (a.HasMoreChildren() && a.PeekTag() == 48)
			{
				this.Extensions = new System.Collections.Generic.List<X509Extension2>();
				X509Extension2.DecodeList(a, this.Extensions);
			}
			a.EndSequence();
		}

		public int Version = 1;

		public HolderDetails BaseCertificateId = new HolderDetails();

		public AttributeCertificateIssuer IssuerNames = new AttributeCertificateIssuer();

		public AlgorithmIdentifier3 SignatureAlgorithm = new AlgorithmIdentifier3();

		public byte[] SerialNumber = CryptoProviderBase.emptyBytes;

		public DomainPair Issuer = new DomainPair();

		public AttributeGroup Attributes = new AttributeGroup(48);

		public byte[] Signature = null;

		public System.Collections.Generic.List<X509Extension2> Extensions = null;
	}

	internal sealed class HolderDetails
	{
		/// <summary>
		/// Three optional parts, each read only when the next tag matches, and only in the order
		/// [0], [1], [2]; the [1] list uses tag 161 directly as its wrapper instead of a SEQUENCE.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			a.BeginSequence();
			if (a.HasMoreChildren() && a.PeekTag() == 160)
			{
				this.BaseCertificateId = new GeneralNames();
				this.BaseCertificateId.DecodeWithTag(a, 160);
			}
			if (a.HasMoreChildren() && a.PeekTag() == 161)
			{
				this.EntityNames = new System.Collections.Generic.List<GeneralName>();
				GeneralName.DecodeList(a, 161, this.EntityNames);
			}
			if (a.HasMoreChildren() && a.PeekTag() == 162)
			{
				this.ObjectDigest = new ObjectDigestInfo();
				this.ObjectDigest.DecodeWithTag(a, 162);
			}
			a.EndSequence();
		}

		public GeneralNames BaseCertificateId = null;

		public System.Collections.Generic.List<GeneralName> EntityNames = null;

		public ObjectDigestInfo ObjectDigest = null;
	}

	internal sealed class ObjectDigestInfo
	{
		/// <summary>
		/// The OID between the type and the algorithm is read only when the next tag is 6;
		/// OtherTypeId stays null otherwise.
		/// </summary>
		public void DecodeWithTag(AsnParser a, int b)
		{
			a.BeginElement(b);
			this.DigestedObjectType = a.ReadInteger();
			if (a.PeekTag() == 6)
			{
				this.OtherTypeId = a.ReadOid();
			}
			this.DigestAlgorithm.DecodeFrom(a);
			this.Digest = a.ReadBitString();
			a.EndElement();
		}

		public int DigestedObjectType = 0;

		public string OtherTypeId = null;

		public AlgorithmIdentifier3 DigestAlgorithm = new AlgorithmIdentifier3();

		public byte[] Digest = CryptoProviderBase.emptyBytes;
	}

	internal sealed class AttributeCertificateIssuer
	{
		/// <summary>
		/// A leading [0] is handed to OptionalSections; any other tag is read as a SEQUENCE of
		/// general names. Exactly one of the two fields is set.
		/// </summary>
		public void DecodeFrom(AsnParser a)
		{
			if (a.PeekTag() == 160)
			{
				this.VersionTwoIssuer = new OptionalSections();
				this.VersionTwoIssuer.ReadSections(a, 160);
			}
			else
			{
				this.Names = new System.Collections.Generic.List<GeneralName>();
				GeneralName.DecodeList(a, this.Names);
			}
		}

		public System.Collections.Generic.List<GeneralName> Names = null;

		public OptionalSections VersionTwoIssuer = null;
	}

}
