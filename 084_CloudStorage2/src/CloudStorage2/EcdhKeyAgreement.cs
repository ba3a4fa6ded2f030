/*
 * Elliptic-curve key agreement in which peerKey holds the curve and the peer's public value, and
 * localKey is the local key pair. A curve must be set first through SetCurve, SetCurveId or
 * SetParameters, which create peerKey. GenerateKeys then creates localKey on that curve,
 * SetPeerPublicBytes stores the peer value, and GetSharedSecret combines both through
 * CryptoHelpers. Montgomery curves keep raw public bytes in edPublicValue; other curves keep a
 * point.
 */
using System.Runtime.CompilerServices;

namespace CloudStorage2
{
	internal sealed class EcdhKeyAgreement : KeyAgreement
	{
		private EcParams localKey = null;

		private EcParams peerKey = null;

		public override byte[] GetPublicValue()
		{
			byte[] result;
			// Montgomery keys return the stored raw value, or null when none is set; other curves
			// return an encoded point.
			if (this.localKey.IsMontgomery())
			{
				if (this.localKey.edPublicValue == null)
				{
					result = null;
					return result;
				}
				result = this.localKey.edPublicValue;
				return result;
			}
			else
			{
				result = this.localKey.EncodePublicPoint(false);
			}
			return result;
		}

		public override byte[] GetPublicValuePadded()
		{
			return this.GetPublicValue();
		}

		public override void SetPublicValue(BigNumber4 a)
		{
		}

		public override void SetPeerPublic(BigNumber4 a)
		{
		}

		public override void ComputeSecret()
		{
		}

		/// <summary>
		/// The size argument is not used; the key pair is generated on peerKey's curve, so a curve
		/// must be set beforehand.
		/// </summary>
		public override void GenerateKeys(int a)
		{
			this.GetRequestedSize();
		}

		public override byte[] GetSharedSecret()
		{
			return CryptoHelpers.ComputeEcdhSecret(this.localKey, this.peerKey);
		}

		public override byte[] GetSharedSecretPadded()
		{
			return this.GetSharedSecret();
		}

		public new void GetRequestedSize()
		{
			this.localKey = (EcParams)CryptoHelpers.GenerateEcdhKeyPair(this.peerKey.curveId);
		}

		public void SetEccKey(EcParams a)
		{
			this.localKey = a;
		}

		/// <summary>
		/// KeySize comes from the peer value: a 32-byte Montgomery value gives 256, and other
		/// curves give the X coordinate length in bits, or 0 if publicX stays null.
		/// </summary>
		public override void SetPeerPublicBytes(byte[] a)
		{
			if (this.peerKey.IsMontgomery())
			{
				this.peerKey.edPublicValue = a;
				this.KeySize = checked(a.Length * 8);
			}
			else
			{
				this.peerKey.SetPublicPoint(a);
				checked
				{
					this.KeySize = ((this.peerKey.publicX != null) ? (this.peerKey.publicX.Length * 8) : 0);
				}
			}
		}

		public void SetParameters(EcParams a)
		{
			if (this.peerKey == null)
			{
				this.peerKey = new EcParams();
			}
			this.peerKey.CopyFrom(a, false);
			this.KeySize = this.peerKey.FieldSize();
		}

		public void SetCurveId(int a)
		{
			if (this.peerKey == null)
			{
				this.peerKey = new EcParams();
			}
			this.peerKey.curveId = a;
		}

		/// <summary>
		/// a is a TLS curve id, converted to the internal id for storage; when c is true,
		/// RequestedSize keeps the TLS id, not the internal one.
		/// </summary>
		public void SetCurve(int a, bool c)
		{
			int num = EcdhKeyAgreement.ToInternalCurveId(a);
			this.SetCurveId(num);
			if (c)
			{
				checked
				{
					this.RequestedSize = a;
				}
			}
		}

		public new int GetGeneratorBytes()
		{
			return EcdhKeyAgreement.ToTlsCurveId(this.peerKey.curveId);
		}

		/// <summary>
		/// Maps internal curve ids to TLS named-group numbers; internal 3 and 5 both give 29, and 4
		/// and 6 both give 30, so a round trip through ToInternalCurveId turns 3 into 5 and 4 into
		/// 6.
		/// </summary>
		public static int ToTlsCurveId(int a)
		{
			int result;
			switch (a)
			{
			case 0:
				result = 23;
				return result;
			case 1:
				result = 24;
				return result;
			case 2:
				result = 25;
				return result;
			case 3:
				result = 29;
				return result;
			case 4:
				result = 30;
				return result;
			case 5:
				result = 29;
				return result;
			case 6:
				result = 30;
				return result;
			default:
				throw new CodecException("Unknown ECC curve algorithm.");
			}
		}

		/// <summary>
		/// Only the TLS ids 23, 24, 25, 29 and 30 are accepted; anything else throws
		/// CodecException.
		/// </summary>
		public static int ToInternalCurveId(int a)
		{
			checked
			{
				int result;
				switch (a)
				{
				case 23:
					result = 0;
					return result;
				case 24:
					result = 1;
					return result;
				case 25:
					result = 2;
					return result;
				case 29:
					result = 5;
					return result;
				case 30:
					result = 6;
					return result;
				}
			}
			throw new CodecException("Unknown TLS ECC curve id.");
		}
	}
}
