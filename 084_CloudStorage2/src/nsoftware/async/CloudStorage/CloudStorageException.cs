using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>An error of a component, with the engine's error code and message.</summary>
	public class CloudStorageException : Exception
	{
		private readonly int code;

		internal CloudStorageException(Exception inner, string component) : base(CryptoException.ExceptionMessage(inner), inner)
		{
			this.code = CryptoException.GetErrorCode(inner);
		}

		internal CloudStorageException(Exception inner) : this(inner, "")
		{
		}

		/// <summary>The error code.</summary>
		public int Code
		{
			get { return code; }
		}
	}
}
