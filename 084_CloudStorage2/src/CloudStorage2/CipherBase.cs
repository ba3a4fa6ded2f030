using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Base class of the library's own symmetric algorithms.
	/// </summary>
	internal abstract class CipherBase : SymmetricAlgorithm {
		#region pass through from SymmetricAlgorithm
		/// <summary>
		/// Get the key size in bits.
		/// </summary>
		public virtual int GetKeySize() {
			return this.KeySize;
		}

		/// <summary>
		/// Set the key size in bits.
		/// </summary>
		public virtual void SetKeySize(int b) {
			this.KeySize = (int) b;
		}

		/// <summary>
		/// Get the block size in bits.
		/// </summary>
		public virtual int GetBlockSize() {
			return this.BlockSize;
		}

		/// <summary>
		/// Set the block size in bits.
		/// </summary>
		public virtual void SetBlockSize(int b) {
			this.BlockSize = (int) b;
		}

		/// <summary>
		/// Get the feedback size in bits.
		/// </summary>
		public virtual int GetFeedbackSize() {
			return this.FeedbackSize;
		}

		/// <summary>
		/// Set the feedback size in bits.
		/// </summary>
		public virtual void SetFeedbackSize(int b) {
			this.FeedbackSize = (int) b;
		}

		/// <summary>
		/// Get the IV.
		/// </summary>
		public virtual byte[] GetIV() {
			return this.IV;
		}

		/// <summary>
		/// Set a copy of the IV.
		/// </summary>
		public virtual void SetIV(byte[] b) {
			// Both the IV and the key are stored as copies, so later changes to the caller's array
			// do not affect the cipher.
			this.IV = (byte[])b.Clone();
		}

		/// <summary>
		/// Get the key.
		/// </summary>
		public virtual byte[] GetKey() {
			return this.Key;
		}

		/// <summary>
		/// Set a copy of the key.
		/// </summary>
		public virtual void SetKey(byte[] b) {
			this.Key = (byte[])b.Clone();
		}

		#endregion // pass through from SymmetricAlgorithm

		#region Additional modes not supported by windows
		public override CipherMode Mode {
			get {
				return base.Mode;
			}
			set {
				//modes 1 to 7 are taken as they are, anything else is validated by the base class
				if(value < CipherMode.CBC || (int)value > 7) {
						base.Mode = value;
				}
				ModeValue = value;
			}
		}
		#endregion // Additional modes not supported by windows
	}
}
