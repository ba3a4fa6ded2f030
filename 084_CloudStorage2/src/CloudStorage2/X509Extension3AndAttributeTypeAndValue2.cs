/*
 * Decodes and encodes the attribute type-and-value pairs of distinguished names and the extensions
 * of certificates. AttributeTypeAndValue2 keeps each value as a display string, quoted when it
 * holds special characters, and remembers the original string tag so Encode writes the same ASN.1
 * string type, choosing one from the OID and text when nothing was decoded. X509Extension3 reads
 * and writes single extensions, and its list helpers handle the tagged extension sequences that
 * the certificate and time-stamp types use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class AttributeTypeAndValue2
	{
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			this.Oid = reader.ReadOid();
			// RawValue receives the bytes read between BeginRawData and EndRawData, that is, the
			// value element only.
			reader.BeginRawData();
			valueTag = reader.ReadTag();
			// Known string tags pick a matching reader; any other tag is read as ASCII and keeps
			// its tag number.
			switch (valueTag)
			{
				case 19:
					Value = reader.ReadAsciiString();
					break;
				case 4:
					Value = reader.ReadAsciiString();
					break;
				case 12:
					Value = reader.ReadUtf8String();
					break;
				case 22:
					Value = reader.ReadIA5String();
					break;
				case 20:
					Value = reader.ReadAsciiString();
					break;
				case 30:
					Value = reader.ReadBmpString();
					break;
				default:
					Value = reader.ReadAsciiString();
					break;
			}
			RawValue = reader.EndRawData();
			// Quoting happens after RawValue is captured, so RawValue keeps the input bytes while
			// Value holds the quoted display form.
			Value = QuoteValue(Value);
			reader.EndSequence();
		}

		public void Encode(AsnWriter writer)
		{
			// A valueTag of 0 means nothing was decoded, so a tag is chosen from the OID and the
			// value and kept for later calls.
			if (valueTag == 0)
			{
				valueTag = ChooseStringTag(this.Oid, Value);
			}

			// Value is stored quoted, so it is unquoted before writing; for example "a,b" in Value
			// is written as a,b.
			string unquoted = UnquoteValue(Value);
			writer.BeginSequence();
			writer.WriteOid(OidToName(this.Oid));
			
			if (valueTag == 12)
			{
				writer.WriteUtf8String(unquoted);
			}
			else if (valueTag == 19)
			{
				writer.WritePrintableString(unquoted);
			}
			else if (valueTag == 4)
			{
				writer.WriteOctetText(unquoted);
			}
			else if (valueTag == 22)
			{
				writer.WriteIA5String(unquoted);
			}
			else if (valueTag == 20)
			{
				writer.WriteT61String(unquoted);
			}
			else if (valueTag == 30)
			{
				writer.WriteBmpString(unquoted);
			}
			else
			{
				// A decoded tag outside the six handled here, such as one that went through the
				// default case, cannot be re-encoded and throws.
				throw new CryptoException(445, "CAsnAttributeTypeAndValue: unsupported tag value '" + valueTag.ToString() + "'");
			}
			writer.EndSequence();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is AttributeTypeAndValue2))
				return false;
			if ((object)this == obj)
				return true;

			AttributeTypeAndValue2 other = (AttributeTypeAndValue2)obj;
			// Equality needs the same string tag, OID and stored quoted value, compared
			// case-sensitively; the same text under a different tag is unequal.
			if (valueTag != other.valueTag || !this.Oid.Equals(other.Oid))
				return false;
			if (Value.Equals(other.Value))
				return true;

			return false;
		}

		public static int ChooseStringTag(string oid, string value)
		{
			// These four OIDs always get IA5String (22); other values get PrintableString (19)
			// when AsnWriter.IsPrintable accepts them, else UTF8String (12).
			if (oid.Equals("1.2.840.113549.1.9.1") ||
				oid.Equals("0.9.2342.19200300.100.1.25") ||
				oid.Equals("0.9.2342.19200300.100.1.3") ||
				oid.Equals("1.2.840.113549.1.9.2"))
			{
				return 22;
			}

			if (AsnWriter.IsPrintable(value))
				return 19;

			return 12;
		}

		public static string QuoteValue(string value)
		{
			// Any of these characters, or a leading or trailing space, makes the value quoted,
			// with inner double quotes escaped by a backslash; for example a,b becomes "a,b".
			if (value.Contains(",") ||
				value.Contains("+") ||
				value.Contains("=") ||
				value.Contains("#") ||
				value.Contains("<") ||
				value.Contains(">") ||
				value.Contains("\"") ||
				value.StartsWith(" ", System.StringComparison.Ordinal) ||
				value.EndsWith(" ", System.StringComparison.Ordinal))
			{
				if (value.Contains("\""))
					value = value.Replace("\"", "\\\"");
				return "\"" + value + "\"";
			}

			return value;
		}

		public static string UnquoteValue(string value)
		{
			// Only a value that both starts and ends with a quote is unwrapped; the escaped inner
			// quotes are then restored, reversing QuoteValue.
			if (value.StartsWith("\"", System.StringComparison.Ordinal) &&
				value.EndsWith("\"", System.StringComparison.Ordinal))
			{
				value = ByteArrayHelper.SubstringBetween(value, 1, value.Length - 1);
				if (value.Contains("\\\""))
					value = value.Replace("\\\"", "\"");
			}
			return value;
		}

		public static string OidToName(string oid)
		{
			// Linear scan of the OidNames map, comparing OIDs case-insensitively; the first name
			// whose OID matches is returned, otherwise the OID itself.
			System.Collections.IEnumerator names = ThreadWaiter.KeysOf(Asn1Node.OidNames);
			while (names.MoveNext())
			{
				string name = (string)names.Current;
				string mappedOid = (string)ThreadWaiter.Lookup(Asn1Node.OidNames, name);
				if (ByteArrayHelper.SameIgnoringCase(oid, mappedOid))
				{
					return name;
				}
			}
			return oid;
		}			
		
		private int valueTag = 0;
		public string Oid = "";
		public string Value = "";
		public byte[] RawValue = null;
	}
}

namespace CloudStorage2
{
	internal sealed class X509Extension3
	{
		internal static int[] ExtensionTags;
		
		public void Decode(AsnReader reader)
		{
			reader.BeginSequence();
			Oid = reader.ReadOid();
			// critical is an optional BOOLEAN (tag 1); when it is absent Critical is false.
			int tag = reader.ReadTag();
			if (tag == 1)
			{
				this.Critical = reader.ReadBoolean();
			}
			else
			{
				this.Critical = false;
			}
			this.Value = reader.ReadValueBytes();
			reader.EndSequence();
		}

		public void Encode(AsnWriter writer)
		{
			writer.BeginSequence();
			writer.WriteOid(Oid);
			// Critical is written only when true, since false is the absent default; a decoded
			// explicit false re-encodes without the field.
			if (Critical)
			{
				writer.WriteBoolean(true);
			}
			writer.WriteOctetString(this.Value);
			writer.EndSequence();
		}

		public static void DecodeList(AsnReader reader, System.Collections.Generic.List<X509Extension3> extensions)
		{
			// Plain SEQUENCE (48) form; the WithTag variants handle implicitly tagged lists such
			// as TstInfo's [1].
			DecodeListWithTag(reader, 48, extensions);
		}
		public static void DecodeListWithTag(AsnReader reader, int tag, System.Collections.Generic.List<X509Extension3> extensions)
		{
			// Extensions are appended to the caller's list without clearing it first.
			reader.ExpectTag(tag);
			while (reader.HasMoreChildren())
			{
				X509Extension3 extension = new X509Extension3();
				extension.Decode(reader);
				extensions.Add(extension);
			}
			reader.EndElement();
		}

		public static void EncodeList(System.Collections.Generic.List<X509Extension3> extensions, AsnWriter writer)
		{
			EncodeListWithTag(extensions, 48, writer);
		}
		public static void EncodeListWithTag(System.Collections.Generic.List<X509Extension3> extensions, int tag, AsnWriter writer)
		{
			// Each extension is written in list order inside one element carrying the given tag.
			writer.BeginElement(tag);
			for (int index = 0; index < extensions.Count; index ++)
			{
				X509Extension3 extension = extensions[index];
				extension.Encode(writer);
			}
			writer.EndBuilderElement();
		}
		
		public string Oid = "";
		public bool Critical = false;
		public byte[] Value = CryptoBase.EmptyBytes;
	}
}
