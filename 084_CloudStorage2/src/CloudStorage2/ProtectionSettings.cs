/*
 * Keeps a set of protection settings: five numeric or flag fields and seventeen text values, each
 * text value held in its own TextBuffer and exposed through a getter and setter pair. The
 * constructor runs Reset, which zeroes the numbers, clears the flag and resets every buffer. The
 * algorithm number is the one value that is checked: SetAlgorithm accepts only 0 to 2, and
 * GetSelectedValue uses it to choose which of three text fields to return. CopyFrom duplicates by
 * value through the setters, while Clone makes a shallow copy.
 */
namespace CloudStorage2
{
	using System;

	internal class ProtectionSettings : ICloneable
	{
		int __blocksize;

		bool __enabled;

		/// <summary>
		/// Kept within 0 to 2: Reset sets 0 and SetAlgorithm refuses any other value, and
		/// GetSelectedValue reads it to pick a text field.
		/// </summary>
		int __algorithm;

		long __iterations;

		int __keysize;

		/// <summary>
		/// Each buffer is created once with the object; Reset and the setters change these same
		/// instances rather than replacing them.
		/// </summary>
		TextBuffer __primaryvalue = new TextBuffer();
		TextBuffer __secondaryvalue = new TextBuffer();
		TextBuffer __tertiaryvalue = new TextBuffer();
		TextBuffer __salt = new TextBuffer();
		TextBuffer __iv = new TextBuffer();
		TextBuffer __key = new TextBuffer();
		TextBuffer __seed = new TextBuffer();
		TextBuffer __prefix = new TextBuffer();
		TextBuffer __suffix = new TextBuffer();
		TextBuffer __signature = new TextBuffer();
		TextBuffer __checksum = new TextBuffer();
		TextBuffer __nonce = new TextBuffer();
		TextBuffer __hashvalue = new TextBuffer();
		TextBuffer __digest = new TextBuffer();
		TextBuffer __password = new TextBuffer();
		TextBuffer __fallbackkey = new TextBuffer();
		TextBuffer __provider = new TextBuffer();

		public ProtectionSettings()
		{
			Reset();
		}

		/// <summary>
		/// Because the algorithm returns to 0 here, GetSelectedValue yields the password text after
		/// a Reset.
		/// </summary>
		public void Reset()
		{
			__blocksize = 0;
			__enabled = false;
			__algorithm = 0;
			__iterations = 0;
			__keysize = 0;

			__primaryvalue.Reset();
			__secondaryvalue.Reset();
			__tertiaryvalue.Reset();
			__salt.Reset();
			__iv.Reset();
			__key.Reset();
			__seed.Reset();
			__prefix.Reset();
			__suffix.Reset();
			__signature.Reset();
			__checksum.Reset();
			__nonce.Reset();
			__hashvalue.Reset();
			__digest.Reset();
			__password.Reset();
			__fallbackkey.Reset();
			__provider.Reset();
		}
		public int GetBlockSize() { return __blocksize; }
		public void SetBlockSize(int val) { __blocksize = val; }

		public string GetPrimaryValue() { return __primaryvalue.AsString(); }
		public void SetPrimaryValue(string val) { __primaryvalue.SetTo(val); }

		public string GetSecondaryValue() { return __secondaryvalue.AsString(); }
		public void SetSecondaryValue(string val) { __secondaryvalue.SetTo(val); }

		public string GetTertiaryValue() { return __tertiaryvalue.AsString(); }
		public void SetTertiaryValue(string val) { __tertiaryvalue.SetTo(val); }

		public string GetSalt() { return __salt.AsString(); }
		public void SetSalt(string val) { __salt.SetTo(val); }

		public bool IsEnabled() { return __enabled; }
		public void SetEnabled(bool val) { __enabled = val; }

		public string GetIv() { return __iv.AsString(); }
		public void SetIv(string val) { __iv.SetTo(val); }

		public string GetKey() { return __key.AsString(); }
		public void SetKey(string val) { __key.SetTo(val); }

		public string GetSeed() { return __seed.AsString(); }
		public void SetSeed(string val) { __seed.SetTo(val); }

		/// <summary>
		/// Maps the algorithm number to one text field: 0 gives the password, 1 the tertiary value,
		/// 2 the fallback key; for example, after SetAlgorithm(1) and SetTertiaryValue("x") it
		/// returns "x". Any other number gives an empty string.
		/// </summary>
		public string GetSelectedValue()
		{
			switch (__algorithm)
			{
				case 0: return __password.AsString();
				case 1: return __tertiaryvalue.AsString();
				case 2: return __fallbackkey.AsString();
				default: return "";
			}
		}

		public int GetAlgorithm() { return __algorithm; }
		public void SetAlgorithm(int val) {
			// The check runs before the assignment, so a value of -1 or 3 throws CryptoException
			// with code 202 and leaves the previous algorithm in place.
			if (val < 0 || val >= 3) throw new CryptoException(202, "Invalid HashAlgorithm value.");
			__algorithm = val;
		}

		public string GetPrefix() { return __prefix.AsString(); }
		public void SetPrefix(string val) { __prefix.SetTo(val); }

		public string GetSuffix() { return __suffix.AsString(); }
		public void SetSuffix(string val) { __suffix.SetTo(val); }

		public string GetSignature() { return __signature.AsString(); }
		public void SetSignature(string val) { __signature.SetTo(val); }

		public string GetChecksum() { return __checksum.AsString(); }
		public void SetChecksum(string val) { __checksum.SetTo(val); }

		public string GetNonce() { return __nonce.AsString(); }
		public void SetNonce(string val) { __nonce.SetTo(val); }

		public string GetHashValue() { return __hashvalue.AsString(); }
		public void SetHashValue(string val) { __hashvalue.SetTo(val); }

		public string GetDigest() { return __digest.AsString(); }
		public void SetDigest(string val) { __digest.SetTo(val); }

		public string GetPassword() { return __password.AsString(); }
		public void SetPassword(string val) { __password.SetTo(val); }

		public string GetFallbackKey() { return __fallbackkey.AsString(); }
		public void SetFallbackKey(string val) { __fallbackkey.SetTo(val); }

		public long GetIterations() { return __iterations; }
		public void SetIterations(long val) { __iterations = val; }

		public int GetKeySize() { return __keysize; }
		public void SetKeySize(int val) { __keysize = val; }

		public string GetProvider() { return __provider.AsString(); }
		public void SetProvider(string val) { __provider.SetTo(val); }

		/// <summary>
		/// Shallow: the clone gets its own copies of the numbers and flag but the same seventeen
		/// TextBuffer objects as this instance.
		/// </summary>
		public virtual object Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Copies field by field through this object's setters, so the text arrives as strings and
		/// each instance keeps its own buffers.
		/// </summary>
		public void CopyFrom(ProtectionSettings src)
		{
			SetBlockSize(src.GetBlockSize());
			SetPrimaryValue(src.GetPrimaryValue());
			SetSecondaryValue(src.GetSecondaryValue());
			SetTertiaryValue(src.GetTertiaryValue());
			SetSalt(src.GetSalt());
			SetEnabled(src.IsEnabled());
			SetIv(src.GetIv());
			SetKey(src.GetKey());
			SetSeed(src.GetSeed());
			// Going through SetAlgorithm reruns the range check on the copied number; src's value
			// already passed that check, so the copy is accepted.
			SetAlgorithm(src.GetAlgorithm());
			SetPrefix(src.GetPrefix());
			SetSuffix(src.GetSuffix());
			SetSignature(src.GetSignature());
			SetChecksum(src.GetChecksum());
			SetNonce(src.GetNonce());
			SetHashValue(src.GetHashValue());
			SetDigest(src.GetDigest());
			SetPassword(src.GetPassword());
			SetFallbackKey(src.GetFallbackKey());
			SetIterations(src.GetIterations());
			SetKeySize(src.GetKeySize());
			SetProvider(src.GetProvider());
		}
	}

}
