/*
 * Decodes the ASN.1 DER structures of X.509 certificates, attribute certificates, CMS signed,
 * enveloped and encrypted data, PKCS#5 password-based parameters and time-stamp tokens into plain
 * objects with public fields, and re-encodes a few of them. Each Decode takes one shared AsnReader
 * cursor, consumes exactly its own element and calls the child decoders in the structure's field
 * order, so every decoder must leave the reader at the next sibling. Optional parts are found with
 * HasMoreChildren and a ReadTag look-ahead. CHOICE types branch on that tag and leave the
 * alternatives that did not match null. The Encode methods that exist write through AsnWriter in
 * the same field order as their Decode.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Sequence of a value, a string and an optional extension list, read in that fixed order.
	/// </summary>
	internal sealed class ExtensionSet2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Payload = reader.ReadValueBytes();
			this.Oid = reader.ReadTimeString();
			// Extensions stays null unless a third child follows, so null means the list was
			// absent rather than empty.
			if (reader.HasMoreChildren())
			{
				Extensions = new System.Collections.Generic.List<X509Extension3>();
				X509Extension3.DecodeList(reader, Extensions);
			}
			reader.EndSequence();
		}
		public byte[] Payload = CryptoBase.EmptyBytes;
		public string Oid = "";
		public System.Collections.Generic.List<X509Extension3> Extensions = null;
	}
}

namespace CloudStorage2
{
	internal sealed class OptionalFlagAndCount
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Both children are optional and are tried in order; an absent child leaves the field
			// at its default.
			if (reader.HasMoreChildren())
			{
				this.Flag = reader.ReadBoolean();
			}
			if (reader.HasMoreChildren())
			{
				Count = reader.ReadIntegerValue();
			}
			reader.EndSequence();
		}
		public bool Flag = false;
		public int Count = -1;
	}
}

namespace CloudStorage2
{
	/// <summary>
	/// Top-level certificate: the to-be-signed part, the signature algorithm and the signature bit
	/// string, decoded and encoded in that same order.
	/// </summary>
	internal sealed class Certificate3
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// TbsCertificate consumes its own inner sequence, leaving the reader at the outer
			// signature algorithm identifier.
			TbsCertificate.Decode(reader);
			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			Signature = reader.ReadBitString();
			reader.EndSequence();
		}
		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			TbsCertificate.Encode(writer);
			SignatureAlgorithm.WriteAlgorithmIdentifier(writer);
			writer.WriteBitString(Signature);
			writer.EndSequence();
		}
		public TbsCertificate2 TbsCertificate = new TbsCertificate2();
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] Signature = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class TbsCertificate2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// ReadTag serves as a look-ahead here: the element is consumed by ExpectTag only when
			// it carries the explicit [0] version tag 160, otherwise the next element is the
			// serial number.
			int tag = reader.ReadTag();
			if (tag == 160)
			{
				reader.ExpectTag(160);
				Version = reader.ReadIntegerValue();
				reader.EndElement();
			}
			else
			{
				// An absent version field means version 0; Encode depends on this by leaving the
				// field out when Version is 0.
				Version = 0;
			}
			SerialNumber = reader.ReadOctetString();
			Signature.ReadAlgorithmIdentifier(reader);
			this.Issuer.ReadName(reader);
			Validity.Decode(reader);
			Subject.ReadName(reader);
			SubjectPublicKeyInfo.Decode(reader);
			// The trailing fields are optional and may come in any combination: 129 and 130 are
			// the implicit [1] and [2] unique identifiers, and 163 is the explicit [3] wrapper
			// around the extensions sequence.
			while (reader.HasMoreChildren())
			{	
				tag = reader.ReadTag();
				if (tag == 129)
				{
					IssuerUniqueId = reader.ReadBitString();
				}
				else if (tag == 130)
				{
					this.SubjectUniqueId = reader.ReadBitString();
				}
				else if (tag == 163)
				{
					// ExpectTag enters the [3] wrapper and EndElement leaves it, with DecodeList
					// consuming the inner SEQUENCE in between.
					reader.ExpectTag(tag);
					Extensions = new System.Collections.Generic.List<X509Extension3>();
					X509Extension3.DecodeList(reader, Extensions);
					reader.EndElement();
				}
				else
				{
					// Any other trailing tag ends decoding with an exception rather than being
					// skipped.
					throw new CryptoException(446, "Unsupported TBSCertificate tag " + tag.ToString());
				}
			}
			reader.EndSequence();
		}
		
		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			// Version 0 is written by omission, mirroring Decode, so a certificate decoded without
			// the [0] field re-encodes without it.
			if (Version != 0)
			{
				writer.BeginElement(160);
				writer.WriteInteger(Version);
				writer.EndBuilderElement();
			}
			writer.WriteIntegerBytes(SerialNumber);
			Signature.WriteAlgorithmIdentifier(writer);
			this.Issuer.WriteName(writer);
			Validity.Encode(writer);
			Subject.WriteName(writer);
			SubjectPublicKeyInfo.Encode(writer);	
			// Null, not empty, marks an absent unique identifier or extension list, so only the
			// optional fields that were present on decode, or set since, are written.
			if (IssuerUniqueId != null)
			{
				writer.WriteBitStringWithTag(129, IssuerUniqueId);
			}
			if (this.SubjectUniqueId != null)
			{
				writer.WriteBitStringWithTag(130, this.SubjectUniqueId);
			}
			if (Extensions != null)
			{
				writer.BeginElement(163);
				X509Extension3.EncodeList(Extensions, writer);
				writer.EndBuilderElement();
			}
			writer.EndSequence();
		}
		public int Version = 0;
		public byte[] SerialNumber = CryptoBase.EmptyBytes;
		public AlgorithmIdentifier4 Signature = new AlgorithmIdentifier4();
		public IssuerName Issuer = new IssuerName();
		public Validity Validity = new Validity();
		public IssuerName Subject = new IssuerName();
		public SubjectPublicKeyInfo3 SubjectPublicKeyInfo = new SubjectPublicKeyInfo3();
		public byte[] IssuerUniqueId = null;
		public byte[] SubjectUniqueId = null;
		public System.Collections.Generic.List<X509Extension3> Extensions = null;
	}
}

namespace CloudStorage2
{
	internal sealed class Validity
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Both times are kept as the strings the reader returns; Encode passes the same
			// strings to WriteTime.
			NotBefore = reader.ReadTimeString();
			NotAfter = reader.ReadTimeString();
			reader.EndSequence();
		}
		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			writer.WriteTime(NotBefore);
			writer.WriteTime(NotAfter);
			writer.EndSequence();
		}
		public string NotBefore = "";
		public string NotAfter = "";
	}
}

namespace CloudStorage2
{
	internal sealed class SubjectPublicKeyInfo3
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Algorithm.ReadAlgorithmIdentifier(reader);
			this.PublicKey = reader.ReadBitString();
			reader.EndSequence();
		}
		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			Algorithm.WriteAlgorithmIdentifier(writer);
			writer.WriteBitString(this.PublicKey);
			writer.EndSequence();
		}
		/// <summary>
		/// Two keys are equal when their algorithm OIDs and public key bytes match; algorithm
		/// parameters are not compared, and a null or other-typed argument gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is SubjectPublicKeyInfo3))
			{
				return false;
			}
			else
			{
				SubjectPublicKeyInfo3 other = (SubjectPublicKeyInfo3)obj;
				return other.Algorithm.algorithmOid.Equals(Algorithm.algorithmOid) && ByteArrayHelper.BytesEqual(other.PublicKey, this.PublicKey);
			}
		}
		public AlgorithmIdentifier4 Algorithm = new AlgorithmIdentifier4();
		public byte[] PublicKey = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class CertificateChoice3
	{
		public void Decode(AsnReader reader)
		{
			// CHOICE dispatch on the next tag: 160 to 163 select the tagged alternatives and any
			// other tag is decoded as a plain certificate sequence; the field for the alternative
			// taken is set and the rest stay null.
			int tag = reader.ReadTag();
			if (tag == 160)
			{
				ExtendedCert = new ExtendedCertificate();
				ExtendedCert.Decode(reader, tag);
			}
			else if (tag == 161)
			{
				// The [1] element is copied out whole and parsed with its own reader, so the outer
				// reader has already moved past it whatever happens inside the try block.
				byte[] raw = reader.ReadRawElement();
				try
				{
					AsnReader innerReader = new AsnReader(raw);
					this.AttributeCertificateV1 = new AttributeCertificateV1();
					this.AttributeCertificateV1.Decode(innerReader, tag);
				}
				catch (System.Exception)
				{
				}	
			}
			else if (tag == 162)
			{
				AttributeCertificateV2 = new AttributeCertificateV2();
				AttributeCertificateV2.Decode(reader, tag);
			}
			else if (tag == 163)
			{
				OtherCertificate = new OtherCertificateFormat();
				OtherCertificate.Decode(reader, tag);
			}
			else
			{
				Certificate = new Certificate3();
				Certificate.Decode(reader);
			}
		}
		public Certificate3 Certificate = null;
		public ExtendedCertificate ExtendedCert = null;
		public AttributeCertificateV1 AttributeCertificateV1 = null;
		public AttributeCertificateV2 AttributeCertificateV2 = null;
		public OtherCertificateFormat OtherCertificate = null;
	}
}

namespace CloudStorage2
{
	internal sealed class ExtendedCertificate
	{
		public void Decode(AsnReader reader, int tag)
		{
			// The tag comes from the caller's CHOICE dispatch; ExpectTag enters that element and
			// EndElement leaves it after the signature.
			reader.ExpectTag(tag);
			this.Info.Decode(reader);
			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			Signature = reader.ReadBitString();
			reader.EndElement();
		}
		public ExtendedCertificateInfo Info = new ExtendedCertificateInfo();
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] Signature = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class ExtendedCertificateInfo
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Version is mandatory here, then the embedded certificate consumes its own sequence
			// before the attributes.
			this.Version = reader.ReadIntegerValue();
			Certificate.Decode(reader);
			Attributes.Decode(reader);
			reader.EndSequence();
		}
		public int Version = 0;
		public Certificate3 Certificate = new Certificate3();
		/// <summary>
		/// The attributes of an extended certificate are read as a SET, tag 49.
		/// </summary>
		public AttributeSet2 Attributes = new AttributeSet2(49);
	}
}

namespace CloudStorage2
{
	internal sealed class AttributeCertificateV1
	{
		public void Decode(AsnReader reader, int tag)
		{
			// Same layout as ExtendedCertificate: caller-supplied tag, info, signature algorithm,
			// signature.
			reader.ExpectTag(tag);
			this.Info.Decode(reader);
			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			Signature = reader.ReadBitString();
			reader.EndElement();
		}
		public AttributeCertificateInfoV1 Info = new AttributeCertificateInfoV1();
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] Signature = CryptoBase.EmptyBytes;
	}
}


namespace CloudStorage2
{
	internal sealed class AttributeCertificateInfoV1
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// An INTEGER (tag 2) at this point is the optional version; with any other tag Version
			// is set to 0 and nothing is consumed.
			int tag = reader.ReadTag();
			if (tag == 2)
			{
				this.Version = reader.ReadIntegerValue();
			}
			else
			{
				this.Version = 0;
			}

			// The subject CHOICE sits in an explicit wrapper: ExpectTag enters whichever tag is
			// there, 160 reads a base certificate ID sequence inside it and 161 a sequence of
			// general names, and EndElement closes the wrapper in both cases.
			tag = reader.ReadTag();
			reader.ExpectTag(tag);
			if (tag == 160)
			{
				BaseCertificateId = new IssuerSerial2();
				BaseCertificateId.Decode(reader);
			}
			else if (tag == 161)
			{
				EntityName = new System.Collections.Generic.List<GeneralName3>();
				GeneralName3.DecodeList(reader, EntityName);
			}
			else
			{
				// A wrapper tag other than 160 or 161 ends decoding with an exception.
				throw new CryptoException(446, "Unsupported subject CHOICE tag " + tag.ToString());
			}

			reader.EndElement();

			// Issuer is a plain SEQUENCE of general names, appended to the list created with the
			// object.
			GeneralName3.DecodeList(reader, this.Issuer);

			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			this.SerialNumber = reader.ReadValueBytes();
			Validity.Decode(reader);
			Attributes.Decode(reader);
			// Remaining optional fields: a bit string (tag 3) becomes the issuer unique ID and a
			// sequence (tag 48) the extensions; any other tag throws.
			while (reader.HasMoreChildren())
			{
				tag = reader.ReadTag();
				if (tag == 3)
				{
					IssuerUniqueId = reader.ReadBitString();
				}
				else if (tag == 48)
				{
					Extensions = new System.Collections.Generic.List<X509Extension3>();
					X509Extension3.DecodeList(reader, Extensions);
				}
				else
				{
					throw new CryptoException(446, "Unsupported AttributeCertificateInfoV1 tag " + tag.ToString());
				}
			}
			reader.EndSequence();
		}
		
		public int Version = 0;
		public IssuerSerial2 BaseCertificateId = null;
		public System.Collections.Generic.List<GeneralName3> EntityName = null;
		public System.Collections.Generic.List<GeneralName3> Issuer = new System.Collections.Generic.List<GeneralName3>();
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] SerialNumber = CryptoBase.EmptyBytes;
		public AttributeCertificateValidity Validity = new AttributeCertificateValidity();
		/// <summary>
		/// Attributes in this structure are a SEQUENCE (tag 48) rather than a SET.
		/// </summary>
		public AttributeSet2 Attributes = new AttributeSet2(48);
		public byte[] IssuerUniqueId = null;
		public System.Collections.Generic.List<X509Extension3> Extensions = null;	
	}
}

namespace CloudStorage2
{
	internal sealed class GeneralName3
	{
		public void Decode(AsnReader reader)
		{
			// Each case matches one context-specific tag of the GeneralName CHOICE and fills only
			// its own field; the others stay null, so callers learn the kind of name from which
			// field is non-null.
			int tag = reader.ReadTag();
			switch (tag)
			{
				// Constructed alternatives receive the tag and enter and leave the element
				// themselves.
				case 160:
					OtherName = new OtherName();
					OtherName.Decode(reader, tag);
					break;
				case 129:
					Rfc822Name = reader.ReadPrintableString();
					break;
				case 130:
					DnsName = reader.ReadPrintableString();
					break;
				case 163:
					X400Address = new X400Address();
					X400Address.Decode(reader, tag);
					break;
				case 164:
					// directoryName is explicitly tagged, so the Name sequence sits inside the [4]
					// element and needs its own ExpectTag and EndElement around ReadName.
					reader.ExpectTag(tag);
					DirectoryName = new IssuerName();
					DirectoryName.ReadName(reader);
					reader.EndElement();
					break;
				case 165:
					EdiPartyName = new EdiPartyName();
					EdiPartyName.Decode(reader, tag);
					break;
				case 134:
					UniformResourceIdentifier = reader.ReadPrintableString();
					break;
				case 135:
					IpAddress = reader.ReadAsciiString();
					break;
				case 136:
					RegisteredId = reader.ReadOid();
					break;
				default:
					// Unknown tags throw instead of being skipped, so one unsupported name makes
					// the whole surrounding list fail.
					throw new CryptoException(446, "Unsupported GeneralName tag " + tag.ToString());
			}
		}
		
		/// <summary>
		/// Plain SEQUENCE form; DecodeListWithTag handles implicitly tagged lists such as the
		/// Holder's entityName under tag 161.
		/// </summary>
		public static void DecodeList(AsnReader reader, System.Collections.Generic.List<GeneralName3> names)
		{
			DecodeListWithTag(reader, 48, names);
		}
		
		public static void DecodeListWithTag(AsnReader reader, int tag, System.Collections.Generic.List<GeneralName3> names)
		{
			// Names are appended to the caller's list, which is not cleared first; an empty
			// element adds nothing.
			reader.ExpectTag(tag);
			while (reader.HasMoreChildren())
			{
				GeneralName3 name = new GeneralName3();
				name.Decode(reader);
				names.Add(name);
			}
			reader.EndElement();
		}
		public OtherName OtherName = null;
		public string Rfc822Name = null;
		public string DnsName = null;
		public X400Address X400Address = null;
		public IssuerName DirectoryName = null;
		public EdiPartyName EdiPartyName = null;
		public string UniformResourceIdentifier = null;
		public string IpAddress = null;
		public string RegisteredId = null;
	}
}

namespace CloudStorage2
{
	internal sealed class OtherName
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			this.TypeId = reader.ReadOid();
			// The value is kept as the raw encoded element and is not interpreted.
			Value = reader.ReadRawElement();
			reader.EndElement();	
		}
		public string TypeId = "";
		public byte[] Value = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class X400Address
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			PrimaryPart = reader.ReadRawElement();
			// The second and third parts are optional and are recognised only by tags 48 and 49
			// respectively, checked in that order; absent parts stay null.
			if (reader.HasMoreChildren() && reader.ReadTag() == 48)
			{
				SecondaryPart = reader.ReadRawElement();
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 49)
			{
				TertiaryPart = reader.ReadRawElement();
			}
			reader.EndElement();
		}
		public byte[] PrimaryPart = CryptoBase.EmptyBytes;
		public byte[] SecondaryPart = null;
		public byte[] TertiaryPart = null;
	}
}

namespace CloudStorage2
{
	internal sealed class EdiPartyName
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			// nameAssigner is optional and taken only when the next tag is 160; partyName always
			// follows and is read as a raw element.
			if (reader.ReadTag() == 160)
			{
				this.NameAssigner = reader.ReadRawElement();
			}
			PartyName = reader.ReadRawElement();
			reader.EndElement();
		}
		public byte[] NameAssigner = null;
		public byte[] PartyName = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class IssuerSerial2
	{
		public void Decode(AsnReader reader)
		{
			// The plain form reads the content under the SEQUENCE tag 48.
			DecodeWithTag(reader, 48);
		}
		/// <summary>
		/// The tag parameter lets callers read the same content under an implicit tag, as Holder
		/// and V2Form do with 160.
		/// </summary>
		public void DecodeWithTag(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			GeneralName3.DecodeList(reader, Issuer);
			this.Serial = reader.ReadValueBytes();
			// The issuer unique ID is optional and stays null when the sequence ends after the
			// serial.
			if (reader.HasMoreChildren())
			{
				this.IssuerUniqueId = reader.ReadBitString();
			}
			reader.EndElement();
		}
		public System.Collections.Generic.List<GeneralName3> Issuer = new System.Collections.Generic.List<GeneralName3>();
		public byte[] Serial = CryptoBase.EmptyBytes;
		public byte[] IssuerUniqueId = null;
	}
}

namespace CloudStorage2
{
	internal sealed class AttributeCertificateValidity
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Unlike Validity, both times here are read as GeneralizedTime strings.
			NotBefore = reader.ReadGeneralizedTimeString();
			NotAfter = reader.ReadGeneralizedTimeString();
			reader.EndSequence();
		}
		public string NotBefore = "";
		public string NotAfter = "";
	}
}

namespace CloudStorage2
{
	internal sealed class AttributeCertificateV2
	{
		public void Decode(AsnReader reader, int tag)
		{
			// Same layout as AttributeCertificateV1, with the caller supplying the CHOICE tag.
			reader.ExpectTag(tag);
			Info.Decode(reader);
			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			this.Signature = reader.ReadBitString();
			reader.EndElement();
		}
		public AttributeCertificateInfoV2 Info = new AttributeCertificateInfoV2();
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] Signature = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class AttributeCertificateInfoV2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Version is mandatory here, unlike in AttributeCertificateInfoV1.
			Version = reader.ReadIntegerValue();
			Holder.Decode(reader);
			Issuer.Decode(reader);
			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			SerialNumber = reader.ReadValueBytes();
			Validity.Decode(reader);
			Attributes.Decode(reader);
			// Optional trailing fields are matched by tag in a fixed order, bit string 3 then
			// extension sequence 48; missing ones stay null.
			if (reader.HasMoreChildren() && reader.ReadTag() == 3)
			{
				IssuerUniqueId = reader.ReadBitString();
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 48)
			{
				Extensions = new System.Collections.Generic.List<X509Extension3>();
				X509Extension3.DecodeList(reader, Extensions);
			}
			reader.EndSequence();
		}
		public int Version = 1;
		public Holder Holder = new Holder();
		public AttCertIssuer Issuer = new AttCertIssuer();
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] SerialNumber = CryptoBase.EmptyBytes;
		public AttributeCertificateValidity Validity = new AttributeCertificateValidity();
		public AttributeSet2 Attributes = new AttributeSet2(48);
		public byte[] IssuerUniqueId = null;
		public System.Collections.Generic.List<X509Extension3> Extensions = null;
	}
}

namespace CloudStorage2
{
	internal sealed class Holder
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// All three parts are optional and checked in order under implicit tags 160, 161 and
			// 162; any combination may be present and absent parts stay null.
			if (reader.HasMoreChildren() && reader.ReadTag() == 160)
			{
				BaseCertificateId = new IssuerSerial2();
				BaseCertificateId.DecodeWithTag(reader, 160);
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 161)
			{
				EntityName = new System.Collections.Generic.List<GeneralName3>();
				GeneralName3.DecodeListWithTag(reader, 161, EntityName);
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 162)
			{
				ObjectDigestInfo = new ObjectDigestInfo2();
				ObjectDigestInfo.Decode(reader, 162);
			}
			reader.EndSequence();
		}
		public IssuerSerial2 BaseCertificateId = null;
		public System.Collections.Generic.List<GeneralName3> EntityName = null;
		public ObjectDigestInfo2 ObjectDigestInfo = null;
	}
}

namespace CloudStorage2
{
	internal sealed class ObjectDigestInfo2
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			DigestedObjectType = reader.ReadInteger();
			// The OID for other object types is optional and is read only when the next tag is
			// OBJECT IDENTIFIER (6).
			if (reader.ReadTag() == 6)
			{
				OtherObjectTypeId = reader.ReadOid();
			}
			this.DigestAlgorithm.ReadAlgorithmIdentifier(reader);
			ObjectDigest = reader.ReadBitString();
			reader.EndElement();
		}
		public int DigestedObjectType = 0;
		public string OtherObjectTypeId = null;
		public AlgorithmIdentifier4 DigestAlgorithm = new AlgorithmIdentifier4();
		public byte[] ObjectDigest = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class AttCertIssuer
	{
		public void Decode(AsnReader reader)
		{
			// Tag 160 selects the v2Form wrapper; any other tag is read as the v1 SEQUENCE of
			// general names, so exactly one of V1Form and V2Form is set.
			if (reader.ReadTag() == 160)
			{
				V2Form = new V2Form();
				V2Form.Decode(reader, 160);
			}
			else
			{
				V1Form = new System.Collections.Generic.List<GeneralName3>();
				GeneralName3.DecodeList(reader, V1Form);	
			}
		}
		public System.Collections.Generic.List<GeneralName3> V1Form = null;
		public V2Form V2Form = null;
	}
}

namespace CloudStorage2
{
	internal sealed class V2Form
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			// issuerName, baseCertificateID and objectDigestInfo are each optional, recognised by
			// tags 48, 160 and 161 in that order.
			if (reader.HasMoreChildren() && reader.ReadTag() == 48)
			{
				IssuerName = new System.Collections.Generic.List<GeneralName3>();
				GeneralName3.DecodeList(reader, IssuerName);
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 160)
			{
				this.BaseCertificateId = new IssuerSerial2();
				this.BaseCertificateId.DecodeWithTag(reader, 160);
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 161)
			{
				ObjectDigestInfo = new ObjectDigestInfo2();
				ObjectDigestInfo.Decode(reader, 161);
			}
			reader.EndElement();
		}
		public System.Collections.Generic.List<GeneralName3> IssuerName = null;
		public IssuerSerial2 BaseCertificateId = null;
		public ObjectDigestInfo2 ObjectDigestInfo = null;
	}
}

namespace CloudStorage2
{
	internal sealed class OtherCertificateFormat
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			this.OtherCertFormat = reader.ReadOid();
			// The certificate body is kept as a raw encoded element next to its format OID.
			OtherCert = reader.ReadRawElement();
			reader.EndElement();
		}
		public string OtherCertFormat = "";
		public byte[] OtherCert = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class SignerInfo2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Version = reader.ReadIntegerValue();
			Sid.Decode(reader);
			DigestAlgorithm.ReadAlgorithmIdentifier(reader);
			// Signed attributes are optional and implicitly tagged [0]; building AttributeSet2
			// with 160 makes its Decode expect that tag instead of SET, and SignedAttributes stays
			// null when absent.
			int tag = reader.ReadTag();
			if (tag == 160)
			{
				SignedAttributes = new AttributeSet2(tag);
				SignedAttributes.Decode(reader);
			}
			SignatureAlgorithm.ReadAlgorithmIdentifier(reader);
			Signature = reader.ReadValueBytes();
			// Unsigned attributes under [1] (161) are optional and the last child;
			// UnsignedAttributes stays null when they are absent.
			if (reader.HasMoreChildren())
			{
				tag = reader.ReadTag();
				if (tag == 161)
				{
					UnsignedAttributes =  new AttributeSet2(tag);	
					UnsignedAttributes.Decode(reader);
				}
			}
			reader.EndSequence();
		}
		public int Version = 0;
		public SignerIdentifier Sid = new SignerIdentifier();
		public AlgorithmIdentifier4 DigestAlgorithm = new AlgorithmIdentifier4();
		public AttributeSet2 SignedAttributes = null;
		public AlgorithmIdentifier4 SignatureAlgorithm = new AlgorithmIdentifier4();
		public byte[] Signature = CryptoBase.EmptyBytes;
		public AttributeSet2 UnsignedAttributes = null;
	}
}

namespace CloudStorage2
{
	internal sealed class SignerIdentifier
	{
		public void Decode(AsnReader reader)
		{
			int tag = reader.ReadTag();
			// Tag 128 is the implicit [0] subjectKeyIdentifier; any other tag is decoded as
			// issuerAndSerialNumber, so exactly one field is set.
			if (tag == 128)
			{
				SubjectKeyIdentifier = reader.ReadValueBytes();
			}
			else
			{
				IssuerAndSerial = new IssuerAndSerialNumber();
				IssuerAndSerial.Decode(reader);
			}
		}
		public IssuerAndSerialNumber IssuerAndSerial = null;
		public byte[] SubjectKeyIdentifier = null;
	}
}

namespace CloudStorage2
{
	internal sealed class IssuerAndSerialNumber
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Issuer.ReadName(reader);
			SerialNumber = reader.ReadValueBytes();
			reader.EndSequence();
		}
		public IssuerName Issuer = new IssuerName();
		public byte[] SerialNumber = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class Attribute2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Values are kept as raw encoded elements in input order, so Encode writes them back
			// unchanged with WriteRaw.
			this.Type = reader.ReadOid();
			reader.BeginSet();
			while (reader.HasMoreChildren())
			{
				byte[] value = reader.ReadRawElement();
				Values.Add(value);
			}
			reader.EndSet();
			reader.EndSequence();
		}
		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			writer.WriteOid(this.Type);
			writer.BeginSet();
			// An attribute with no values encodes as an empty SET.
			for (int index = 0; index < Values.Count; index++)
			{
				byte[] value = Values[index];
				writer.WriteRaw(value);
			}
			writer.EndSet();
			writer.EndSequence();
		}
		public override string ToString() {
			return this.Type;
		}
		public string Type = "";
		public System.Collections.Generic.List<byte[]> Values = new System.Collections.Generic.List<byte[]>();
	}
}

namespace CloudStorage2
{
	internal sealed class AttributeSet2
	{
		/// <summary>
		/// The default form is a SET (tag 49); signer infos pass 160 or 161 and attribute
		/// certificates 48.
		/// </summary>
		public AttributeSet2() : this(49) {}
		/// <summary>
		/// Filled only by Decode, so Encode writes whatever the last Decode left and an undecoded
		/// set encodes as an empty element.
		/// </summary>
		private System.Collections.Generic.List<Attribute2> attributes = new System.Collections.Generic.List<Attribute2>();
		public int TagNumber = 49;
		public AttributeSet2(int tagNumber) {
			TagNumber = tagNumber;
		}
		public void Decode(AsnReader reader)
		{
			// Cleared first so decoding twice into the same object does not mix attributes from
			// both inputs.
			attributes.Clear();
			reader.ExpectTag(TagNumber);
			while (reader.HasMoreChildren())
			{
				Attribute2 attribute = new Attribute2();
				attribute.Decode(reader);
				attributes.Add(attribute);
			}
			reader.EndElement();
		}
		public void Encode(AsnWriter writer)
		{
			writer.BeginElement(TagNumber);
			for (int index = 0; index < attributes.Count; index++)
			{
				Attribute2 attribute = attributes[index];
				attribute.Encode(writer);
			}
			writer.EndBuilderElement();
		}
		/// <summary>
		/// Encodes into a fresh AsnWriter with the stored TagNumber, so a set decoded under tag 160
		/// comes back under 160.
		/// </summary>
		public byte[] ToBytes() {
			AsnWriter writer = new AsnWriter();
			Encode(writer);
			return writer.GetBytes();
		}
	}
}

namespace CloudStorage2
{
	internal sealed class Pbes2Parameters
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			KeyDerivationAlgorithm.ReadAlgorithmIdentifier(reader);
			// The PBKDF2 parameters are parsed out of the key derivation identifier's parameter
			// bytes with a separate reader; when those bytes are null or empty, Pbkdf2Parameters
			// keeps its defaults.
			if (KeyDerivationAlgorithm.parameters != null && KeyDerivationAlgorithm.parameters.Length != 0)
			{
				AsnReader paramsReader = new AsnReader(KeyDerivationAlgorithm.parameters);
				Pbkdf2Parameters.Decode(paramsReader);
			}
			EncryptionAlgorithm.ReadAlgorithmIdentifier(reader);
			reader.EndSequence();
		}
		public void Encode(AsnWriter writer)
		{
			// The PBKDF2 parameters are encoded first and stored into
			// KeyDerivationAlgorithm.parameters, replacing what was there, so Pbkdf2Parameters is
			// the source of what gets written.
			AsnWriter paramsWriter = new AsnWriter();
			Pbkdf2Parameters.Encode(paramsWriter);
			writer.BeginSequence();
			KeyDerivationAlgorithm.parameters = paramsWriter.GetBytes();
			KeyDerivationAlgorithm.WriteAlgorithmIdentifier(writer);
			EncryptionAlgorithm.WriteAlgorithmIdentifier(writer);
			writer.EndSequence();
		}
		public AlgorithmIdentifier4 KeyDerivationAlgorithm = new AlgorithmIdentifier4();
		public Pbkdf2Parameters Pbkdf2Parameters = new Pbkdf2Parameters();
		public AlgorithmIdentifier4 EncryptionAlgorithm = new AlgorithmIdentifier4();
	}
}

namespace CloudStorage2
{
	internal sealed class PbeParameter
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// Salt and iteration count are both mandatory and read in that order.
			Salt = reader.ReadContentBytes();
			this.IterationCount = reader.ReadIntegerValue();
			reader.EndSequence();
		}
		public byte[] Salt = new byte[0];
		public int IterationCount = 0;
	}
}

namespace CloudStorage2
{
	internal sealed class Pbkdf2Parameters
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			
			// The salt CHOICE is either an OCTET STRING (tag 4), stored in Salt, or an algorithm
			// identifier sequence (tag 48), stored in SaltAlgorithm while Salt stays null; Encode
			// uses the same null test to choose the branch.
			int tag = reader.ReadTag();
			if (tag == 4)
			{
				Salt = reader.ReadValueBytes();
			}
			else if (tag == 48)
			{
				SaltAlgorithm.ReadAlgorithmIdentifier(reader);
			}
			else
			{
				// Any other salt tag ends decoding with an exception.
				throw new CryptoException(446, "CAsnPBKDF2Params: parse failed");
			}
			
			IterationCount = reader.ReadIntegerValue();
			
			// The key length is optional; when it is absent KeyLength keeps -1.
			if (reader.ReadTag() == 2)
				KeyLength = reader.ReadIntegerValue();

			// An absent PRF is filled in with the default OID, so Prf carries an algorithm after
			// Decode in either case.
			if (reader.ReadTag() == 48)
			{
				Prf.ReadAlgorithmIdentifier(reader);
			}
			else
			{
				Prf.algorithmOid = "1.2.840.113549.2.7";
				Prf.parameters = null;	
			}
			
			reader.EndSequence();
		}
		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			
			// Salt takes precedence over SaltAlgorithm; with neither a salt nor a salt algorithm
			// OID, nothing can be written and an exception is thrown.
			if (Salt != null)
			{
				writer.WriteOctetString(Salt);
			}
			else if (SaltAlgorithm.algorithmOid.Length > 0)
			{
				SaltAlgorithm.WriteAlgorithmIdentifier(writer);
			}
			else
			{
				throw new CryptoException(446, "CAsnPBKDF2Params: build failed");
			}
			writer.WriteInteger(IterationCount);
			// Any KeyLength of 0 or more is written and -1 leaves it out; for example 32 is
			// encoded, -1 is not.
			if (!(KeyLength < 0))
			{
				writer.WriteInteger(KeyLength);
			}
			// The PRF is left out when it is empty or equal to the default OID that Decode fills
			// in, so a decoded default PRF re-encodes in the same omitted form.
			if (Prf.algorithmOid.Length != 0 && Prf.algorithmOid != "1.2.840.113549.2.7")
			{
				Prf.WriteAlgorithmIdentifier(writer);
			}
			writer.EndSequence();
		}
		public byte[] Salt = null;
		public AlgorithmIdentifier4 SaltAlgorithm = new AlgorithmIdentifier4();
		public int IterationCount = 0;
		public int KeyLength = -1;
		public AlgorithmIdentifier4 Prf = new AlgorithmIdentifier4();
	}
}

namespace CloudStorage2
{
	internal sealed class RevocationInfoChoice
	{
		public void Decode(AsnReader reader)
		{
			// Tag 161 selects the other-format alternative; any other tag is passed to
			// OcspRequest2.ReadOcspRequest and stored in CertificateList.
			int tag = reader.ReadTag();
			if (tag == 161)
			{
				OtherRevocationInfo = new OtherRevocationInfoFormat();
				OtherRevocationInfo.Decode(reader, 161);
			}
			else
			{
				CertificateList = new OcspRequest2();
				CertificateList.ReadOcspRequest(reader);
			}
		}
		public OcspRequest2 CertificateList = null;
		public OtherRevocationInfoFormat OtherRevocationInfo = null;
	}
}

namespace CloudStorage2
{
	internal sealed class OtherRevocationInfoFormat
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			OtherFormatId = reader.ReadOid();
			// The revocation data is kept raw next to its format OID.
			OtherInfo = reader.ReadRawElement();
			reader.EndElement();
		}
		public string OtherFormatId = "";
		public byte[] OtherInfo = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class SignedData3
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			this.Version = reader.ReadIntegerValue();
			// digestAlgorithms is a SET; each identifier is appended in input order.
			reader.BeginSet();
			while (reader.HasMoreChildren())
			{
				AlgorithmIdentifier4 algorithm = new AlgorithmIdentifier4();
				algorithm.ReadAlgorithmIdentifier(reader);
				DigestAlgorithms.Add(algorithm);
			}
			reader.EndSet();
			EncapsulatedContent.Decode(reader);
			// certificates [0] and crls [1] are optional implicit SETs whose lists stay null when
			// absent, so null means the field was missing and an empty list means it was present
			// but empty.
			if (reader.ReadTag() == 160)
			{
				// Each certificate entry runs its own CHOICE dispatch, so plain and tagged
				// certificates can be mixed in one set.
				reader.ExpectTag(160);
				Certificates = new System.Collections.Generic.List<CertificateChoice3>();
				while (reader.HasMoreChildren())
				{
					CertificateChoice3 certificate = new CertificateChoice3();
					certificate.Decode(reader);
					Certificates.Add(certificate);
				}
				reader.EndElement();
			}
			if (reader.ReadTag() == 161)
			{
				reader.ExpectTag(161);
				Crls = new System.Collections.Generic.List<RevocationInfoChoice>();
				while (reader.HasMoreChildren())
				{
					RevocationInfoChoice revocationInfo = new RevocationInfoChoice();
					revocationInfo.Decode(reader);
					Crls.Add(revocationInfo);
				}
				reader.EndElement();
			}
			// The signerInfos SET is mandatory; an empty set leaves SignerInfos empty.
			reader.BeginSet();
			while (reader.HasMoreChildren())
			{
				SignerInfo2 signerInfo = new SignerInfo2();
				signerInfo.Decode(reader);
				SignerInfos.Add(signerInfo);
			}
			reader.EndSet();
			reader.EndSequence();
		}
		public int Version = 0;
		public System.Collections.Generic.List<AlgorithmIdentifier4> DigestAlgorithms = new System.Collections.Generic.List<AlgorithmIdentifier4>();
		public EncapsulatedContentInfo2 EncapsulatedContent = new EncapsulatedContentInfo2();
		public System.Collections.Generic.List<CertificateChoice3> Certificates = null;
		public System.Collections.Generic.List<RevocationInfoChoice> Crls = null;
		public System.Collections.Generic.List<SignerInfo2> SignerInfos = new System.Collections.Generic.List<SignerInfo2>();
	}
}

namespace CloudStorage2
{
	internal sealed class EncryptedData2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Version = reader.ReadIntegerValue();
			// Version then the encrypted content info, which consumes its own sequence.
			EncryptedContentInfo.Decode(reader);
			reader.EndSequence();	
		}
		public int Version = 0;
		internal EncryptedContentInfo EncryptedContentInfo = new EncryptedContentInfo();
	}
}

namespace CloudStorage2
{
	internal sealed class Accuracy
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			// All three parts are optional: seconds as INTEGER (2), millis and micros as implicit
			// [0] (128) and [1] (129); missing ones stay 0, so zero and absent cannot be told
			// apart.
			if (reader.HasMoreChildren() && reader.ReadTag() == 2)
			{
				Seconds = reader.ReadIntegerValue();
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 128)
			{
				Millis = reader.ReadIntegerValue();
			}
			if (reader.HasMoreChildren() && reader.ReadTag() == 129)
			{
				Micros = reader.ReadIntegerValue();
			}
			reader.EndSequence();
		}
		public int Seconds = 0;
		public int Millis = 0;
		public int Micros = 0;
	}
}

namespace CloudStorage2
{
	internal sealed class MessageImprint
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			HashAlgorithm.ReadAlgorithmIdentifier(reader);
			// The hash algorithm comes first, then the hash bytes.
			this.HashedMessage = reader.ReadValueBytes();
			reader.EndSequence();
		}
		public AlgorithmIdentifier4 HashAlgorithm = new AlgorithmIdentifier4();
		public byte[] HashedMessage = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class TstInfo
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Version = reader.ReadIntegerValue();
			Policy = reader.ReadOid();
			MessageImprint.Decode(reader);
			SerialNumber = reader.ReadValueBytes();
			GenTime = reader.ReadGeneralizedTimeString();
			// The optional tail is matched by tag in the fixed order accuracy, ordering, nonce,
			// tsa, extensions, each tried once; absent ones keep their defaults.
			if (reader.HasMoreChildren())
			{
				if (reader.ReadTag() == 48)
				{
					Accuracy = new Accuracy();
					Accuracy.Decode(reader);
				}
				if (reader.HasMoreChildren() && reader.ReadTag() == 1)
				{
					Ordering = reader.ReadBoolean();
				}
				if (reader.HasMoreChildren() && reader.ReadTag() == 2)
				{
					Nonce = reader.ReadValueBytes();
				}
				// tsa is explicitly tagged [0], so the general name sits inside the 160 element
				// and is entered and left around GeneralName3.Decode.
				if (reader.HasMoreChildren() && reader.ReadTag() == 160)
				{
					reader.ExpectTag(160);
					Tsa = new GeneralName3();
					Tsa.Decode(reader);
					reader.EndElement();
				}
				// Extensions use the implicit [1] tag, hence DecodeListWithTag with 161.
				if (reader.HasMoreChildren() && reader.ReadTag() == 161)
				{
					this.Extensions = new System.Collections.Generic.List<X509Extension3>();
					X509Extension3.DecodeListWithTag(reader, 161, this.Extensions);
				}
			}
			reader.EndSequence();
		}
		public int Version = 1;
		public string Policy = "";
		public MessageImprint MessageImprint = new MessageImprint();
		public byte[] SerialNumber = CryptoBase.EmptyBytes;
		public string GenTime = "";
		public Accuracy Accuracy = null;
		public bool Ordering = false;
		public byte[] Nonce = null;
		public GeneralName3 Tsa = null;
		public System.Collections.Generic.List<X509Extension3> Extensions = null;
	}
}

namespace CloudStorage2
{
	internal sealed class EncapsulatedContentInfo2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			ContentType = reader.ReadOid();
			// eContent is optional; without it Content and TstInfo stay null.
			if (reader.HasMoreChildren())
			{
				// eContent is wrapped in an explicit [0] tag.
				reader.ExpectTag(160);
				// For this one content type the OCTET STRING holds a TstInfo: it is parsed in
				// place while BeginRawData and EndRawData capture the same bytes into Content, so
				// both the parsed token and its encoding are kept.
				if (ContentType.Equals("1.2.840.113549.1.9.16.1.4"))
				{
					reader.ExpectTag(4);
					reader.BeginRawData();
					TstInfo = new TstInfo();
					TstInfo.Decode(reader);
					Content = reader.EndRawData();
					// Two EndElement calls follow: this one leaves the OCTET STRING, the one after
					// the branch leaves the [0] wrapper.
					reader.EndElement();
				}
				else
				{
					// For other content types the content bytes are kept without parsing.
					Content = reader.ReadValueBytes();
				}
				reader.EndElement();
			}
			reader.EndSequence();
		}
		public string ContentType = "";
		public byte[] Content = null;
		public TstInfo TstInfo = null;
	}
}

namespace CloudStorage2
{
	internal sealed class OidAndValue
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			this.Oid = reader.ReadOid();
			// The value is kept raw next to its OID.
			Value = reader.ReadRawElement();
			reader.EndElement();
		}
		public string Oid = "";
		public byte[] Value = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class PasswordRecipientInfo
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			this.Version = reader.ReadIntegerValue();
			// keyDerivationAlgorithm is an optional [0] (160) element; KeyDerivationAlgorithm
			// stays null when it is absent.
			if (reader.ReadTag() == 160)
			{
				KeyDerivationAlgorithm = new AlgorithmIdentifier4();
				KeyDerivationAlgorithm.ReadAlgorithm(reader, 160);
			}
			this.KeyEncryptionAlgorithm.ReadAlgorithmIdentifier(reader);
			EncryptedKey = reader.ReadOctetString();
			reader.EndElement();
		}
		public int Version = 0;
		public AlgorithmIdentifier4 KeyDerivationAlgorithm = null;
		public AlgorithmIdentifier4 KeyEncryptionAlgorithm = new AlgorithmIdentifier4();
		public byte[] EncryptedKey = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class RecipientIdentifier
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			KeyIdentifier = reader.ReadValueBytes();
			// The later children are optional and nested, so the third is read only if the second
			// was present.
			if (reader.HasMoreChildren())
			{
				this.Oid = reader.ReadGeneralizedTimeString();
				if (reader.HasMoreChildren())
				{
					Parameters = new OidAndParameters();
					Parameters.Decode(reader);
				}
			}
			reader.EndSequence();
		}
		public byte[] KeyIdentifier = CryptoBase.EmptyBytes;
		public string Oid = null;
		public OidAndParameters Parameters = null;
	}
}

namespace CloudStorage2
{
	internal sealed class KeyTransRecipientInfo
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			// The fields are read in fixed order inside the element entered with the caller's tag.
			Version = reader.ReadIntegerValue();
			RecipientIdentifier.Decode(reader);
			KeyEncryptionAlgorithm.ReadAlgorithmIdentifier(reader);
			EncryptedKey = reader.ReadOctetString();
			reader.EndElement();
		}
		public int Version = 4;
		public RecipientIdentifier RecipientIdentifier = new RecipientIdentifier();
		public AlgorithmIdentifier4 KeyEncryptionAlgorithm = new AlgorithmIdentifier4();
		public byte[] EncryptedKey = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class OidAndParameters
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			this.Oid = reader.ReadOid();
			// Parameters are optional and stay null when the sequence ends right after the OID.
			if (reader.HasMoreChildren())
			{
				Parameters = reader.ReadRawElement();
			}
			reader.EndSequence();	
		}
		public string Oid = "";
		public byte[] Parameters = null;
	}
}

namespace CloudStorage2
{
	internal sealed class RecipientKeyIdentifier
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			SubjectKeyIdentifier = reader.ReadValueBytes();
			// The date and the other key attribute are optional and nested, so the attribute is
			// read only after a date.
			if (reader.HasMoreChildren())
			{
				KeyDate = reader.ReadGeneralizedTimeString();
				if (reader.HasMoreChildren())
				{
					this.OtherKeyAttribute = new OidAndParameters();
					this.OtherKeyAttribute.Decode(reader);
				}
			}
			reader.EndElement();
		}
		public byte[] SubjectKeyIdentifier = CryptoBase.EmptyBytes;
		public string KeyDate = null;
		public OidAndParameters OtherKeyAttribute = null;
	}
}

namespace CloudStorage2
{
	internal sealed class KeyAgreeRecipientIdentifier
	{
		public void Decode(AsnReader reader)
		{
			int tag = reader.ReadTag();
			// Tag 160 selects rKeyId; any other tag is read as issuerAndSerialNumber.
			if (tag == 160)
			{
				RecipientKeyId = new RecipientKeyIdentifier();
				RecipientKeyId.Decode(reader, tag);
			}
			else
			{
				IssuerAndSerial = new IssuerAndSerialNumber();
				IssuerAndSerial.Decode(reader);
			}
		}
		
		public IssuerAndSerialNumber IssuerAndSerial = null;
		public RecipientKeyIdentifier RecipientKeyId = null;
	}
}

namespace CloudStorage2
{
	internal sealed class RecipientEncryptedKey
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Identifier.Decode(reader);
			this.EncryptedKey = reader.ReadValueBytes();
			reader.EndSequence();
		}
		public KeyAgreeRecipientIdentifier Identifier = new KeyAgreeRecipientIdentifier();
		public byte[] EncryptedKey = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class OriginatorIdentifier
	{
		public void Decode(AsnReader reader)
		{
			// Tag 128 is a subject key identifier; anything else is issuer and serial number.
			if (reader.ReadTag() == 128)
			{
				this.SubjectKeyIdentifier = reader.ReadValueBytes();
			}
			else
			{
				this.IssuerAndSerial = new IssuerAndSerialNumber();
				this.IssuerAndSerial.Decode(reader);
			}
			
		}
		public IssuerAndSerialNumber IssuerAndSerial = null;
		public byte[] SubjectKeyIdentifier = null;
	}
}

namespace CloudStorage2
{
	internal sealed class KeyWrapData
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			Algorithm.ReadAlgorithmIdentifier(reader);
			WrappedKey = reader.ReadBitString();
			reader.EndSequence();
		}
		public AlgorithmIdentifier4 Algorithm = new AlgorithmIdentifier4();
		public byte[] WrappedKey = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class OriginatorChoice
	{
		public void Decode(AsnReader reader)
		{
			// Three-way CHOICE by tag: 128 a subject key identifier, 161 key wrap data, anything
			// else issuer and serial; only the matched field is non-null.
			int tag = reader.ReadTag();
			if (tag == 128)
			{
				SubjectKeyIdentifier = reader.ReadValueBytes();
			}
			else if (tag == 161)
			{
				this.OriginatorKeyData = new KeyWrapData();
				this.OriginatorKeyData.Decode(reader, tag);
			}
			else
			{
				IssuerAndSerial = new IssuerAndSerialNumber();
				IssuerAndSerial.Decode(reader);
			}
		}
		public IssuerAndSerialNumber IssuerAndSerial = null;
		public byte[] SubjectKeyIdentifier = null;
		public KeyWrapData OriginatorKeyData = null;
	}
}

namespace CloudStorage2
{
	internal sealed class KeyAgreeRecipientInfo
	{
		public void Decode(AsnReader reader, int tag)
		{
			reader.ExpectTag(tag);
			Version = reader.ReadIntegerValue();
			// The originator is explicitly wrapped in [0], so its CHOICE is decoded between
			// ExpectTag(160) and EndElement.
			reader.ExpectTag(160);
			this.Originator.Decode(reader);
			reader.EndElement();
			reader.ExpectTag(161);
			UserKeyingMaterial = reader.ReadValueBytes();
			reader.EndElement();
			this.KeyEncryptionAlgorithm.ReadAlgorithmIdentifier(reader);
			// recipientEncryptedKeys is a SEQUENCE; each entry is appended in input order.
			reader.BeginSequence();
			while (reader.HasMoreChildren())
			{
				RecipientEncryptedKey encryptedKey = new RecipientEncryptedKey();
				encryptedKey.Decode(reader);
				RecipientEncryptedKeys.Add(encryptedKey);
			}
			reader.EndSequence();
			// Closes the outer element entered with the caller's tag.
			reader.EndElement();
		}
		public int Version = 3;
		public OriginatorChoice Originator = new OriginatorChoice();
		public byte[] UserKeyingMaterial = null;
		public AlgorithmIdentifier4 KeyEncryptionAlgorithm = new AlgorithmIdentifier4();
		public System.Collections.Generic.List<RecipientEncryptedKey> RecipientEncryptedKeys = new System.Collections.Generic.List<RecipientEncryptedKey>();
	}
}

namespace CloudStorage2
{
	internal sealed class KeyAgreementData
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Version = reader.ReadIntegerValue();
			// The originator's CHOICE consumes exactly one element before the key encryption
			// algorithm.
			Originator.Decode(reader);
			KeyEncryptionAlgorithm.ReadAlgorithmIdentifier(reader);
			this.EncryptedKey = reader.ReadValueBytes();
			reader.EndSequence();
		}
		public int Version = 0;
		public OriginatorIdentifier Originator = new OriginatorIdentifier();
		public AlgorithmIdentifier4 KeyEncryptionAlgorithm = new AlgorithmIdentifier4();
		public byte[] EncryptedKey = CryptoBase.EmptyBytes;
	}
}

namespace CloudStorage2
{
	internal sealed class EncryptedContentInfo
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			this.ContentType = reader.ReadOid();
			ContentEncryptionAlgorithm.ReadAlgorithmIdentifier(reader);
			// encryptedContent is optional; EncryptedContent stays null when it is absent.
			if (reader.HasMoreChildren())
			{
				this.EncryptedContent = new BitWriter();
				// Bit 32 of the tag is the constructed flag: a constructed [0] holds a series of
				// OCTET STRING segments, each added to EncryptedContent in order, while a
				// primitive one is read as a single segment.
				if ((reader.ReadTag() & 32) == 32)
				{
					reader.ExpectTag(160);
					while (reader.HasMoreChildren())
					{
						this.EncryptedContent.Add(reader.ReadOctetString());
					}
					reader.EndElement();
				}
				else
				{
					this.EncryptedContent.Add(reader.ReadOctetString());
				}
			}
			reader.EndSequence();
		}
		public string ContentType = "";
		public AlgorithmIdentifier4 ContentEncryptionAlgorithm = new AlgorithmIdentifier4();
		public BitWriter EncryptedContent = null;
		public bool IsConstructed = true;
	}
}
