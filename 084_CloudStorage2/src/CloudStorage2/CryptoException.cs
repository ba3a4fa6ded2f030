using System;

namespace CloudStorage2
{
	/// <summary>An exception of the engine's older generation that carries an error code.</summary>
	internal class CryptoException : Exception
	{
		private int code = 0;

		public CryptoException() : this(0, "")
		{
		}

		public CryptoException(string message) : this(0, message)
		{
		}

		public CryptoException(int code, string message) : this(null, code, message)
		{
		}

		public CryptoException(Exception inner, int code, string message) : base(message, inner)
		{
			this.code = code;
		}

		/// <summary>The code and text are taken from the inner exception.</summary>
		public CryptoException(Exception inner) : this(inner, CodeOf(inner), ExceptionMessage(inner))
		{
		}

		public CryptoException(Exception inner, string message) : this(inner, CodeOf(inner), message)
		{
		}

		/// <summary>
		/// The error code of any exception: its own for this type and CodecException, the socket
		/// error for a socket exception, and 700 otherwise.
		/// </summary>
		public static int CodeOf(Exception e)
		{
			if (e is CryptoException) return ((CryptoException)e).code;
			if (e is CodecException) return ((CodecException)e).GetCode();
			if (e is System.Net.Sockets.SocketException) return ((System.Net.Sockets.SocketException)e).ErrorCode;
			return 700;
		}

		public static int GetErrorCode(Exception e)
		{
			return CodeOf(e);
		}

		/// <summary>
		/// The message of any exception, with "System error: " before it when it is not one of the
		/// engine's own.
		/// </summary>
		public static string ExceptionMessage(Exception e)
		{
			if (e == null) return "";
			if (e is CryptoException || e is CodecException) return e.Message;
			if (e is TypeInitializationException && e.InnerException != null) return "System error: " + e.Message + "\r\n" + e.InnerException.Message;
			return "System error: " + e.Message;
		}

		public int Code() { return code; }
		public virtual int GetCode() { return code; }
		public int GetErrorCode() { return code; }
		public string MessageText() { return Message; }
		public virtual string GetDescription() { return Message; }
		public string GetMessage() { return Message; }
	}
}
