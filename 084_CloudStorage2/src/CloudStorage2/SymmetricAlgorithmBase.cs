/*
 * Base for the symmetric algorithms. It adds get and set methods over the standard
 * SymmetricAlgorithm properties and widens which cipher modes can be stored.
 */
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal abstract class SymmetricAlgorithmBase : SymmetricAlgorithm
	{
		public virtual int GetKeySize()
		{
			return this.KeySize;
		}
		
		public virtual void SetKeySize(int value)
		{
			this.KeySize = value;
		}
		
		public virtual int GetBlockSize()
		{
			return this.BlockSize;
		}
		
		public virtual void SetBlockSize(int value)
		{
			this.BlockSize = value;
		}
		
		public virtual int GetFeedbackSize()
		{
			return this.FeedbackSize;
		}
		
		public virtual void SetFeedbackSize(int value)
		{
			this.FeedbackSize = value;
		}
		
		public virtual byte[] GetIV()
		{
			return this.IV;
		}
		
		/// <summary>
		/// Stores a clone, so later changes to the caller's array do not reach the algorithm; a
		/// null value throws NullReferenceException.
		/// </summary>
		public virtual void SetIV(byte[] value)
		{
			this.IV = (byte[])value.Clone();
		}
		
		public virtual byte[] GetKey()
		{
			return this.Key;
		}
		
		public virtual void SetKey(byte[] value)
		{
			this.Key = (byte[])value.Clone();
		}
		
		/// <summary>
		/// The listed standard modes and the values 6 and 7 skip the base setter's validation and
		/// are written straight into ModeValue. Any other value goes through the base setter first,
		/// and if that setter throws, ModeValue stays unchanged.
		/// </summary>
		public override CipherMode Mode
		{
			get
			{
				return base.Mode;
			}
			set
			{
				if (value != CipherMode.CBC && value != CipherMode.CFB && value != CipherMode.CTS && value != CipherMode.ECB && value != CipherMode.OFB && (int)value != 6 && (int)value != 7)
				{
					base.Mode = value;
				}
				this.ModeValue = value;
			}
		}
	}
}
