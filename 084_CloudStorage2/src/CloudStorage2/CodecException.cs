/*
 * Wraps failures in an exception that carries an integer code, and maps any exception to a code
 * and a message. The constructors chain down to the (exception, code, text) one, which stores the
 * code. The single-exception constructor gets its text from ResolveText and its code from
 * ResolveCode. A code comes from a CodecException's GetCode, a SocketException's ErrorCode, or 700
 * otherwise.
 */
using CloudStorage2;

namespace CloudStorage2
{
    /// <summary>An exception class that represents an internal error with an error code.</summary>
    internal class CodecException : System.Exception
    {
        /// <summary>Returns a more complete message, including InnerException information, when 
        /// the input exception is a TypeInitializationException.</summary>
        /// <param name="e">The input exception.</param>
        static public string FormatMessage(System.Exception e)
        {
            // Adds the inner exception's message after a CRLF.
            if (e is System.TypeInitializationException)
                return e.Message + "\r\n" + e.InnerException.Message;
            else
                return e.Message;
        }
        static public int GetErrorCode(System.Exception ex)
        {
            return ResolveCode(ex);
        }
        private static int ResolveCode(System.Exception e)
        {
            if (e is CodecException) {
                // GetCode is virtual, so a subclass's override decides the code reported here.
                return ((CodecException) e).GetCode();
            } else if (e is System.Net.Sockets.SocketException) {
                return ((System.Net.Sockets.SocketException) e).ErrorCode;
            } else
                return 700;
        }
        private static string ResolveText(System.Exception e)
        {
            if (e is CodecException)
            {
                return ((CodecException) e).GetText();
            }
            else
                return "System error: " + FormatMessage(e);
        }
		/// <summary>
		/// Stays 0 when the string-only constructor is used.
		/// </summary>
		private int code=0;
        public CodecException(System.Exception e, int p, string s) : base(s, e)
        {
            code = p;
        }
        public CodecException(int pid, string s) : this(null, pid, s)
        {
        }
		public CodecException(string s) : this(0, s)
		{
		}
        public CodecException(System.Exception e, string s) : this(e, ResolveCode(e), s)
        {
        }
        /// <summary>
        /// For example, wrapping a SocketException takes its ErrorCode as the code and "System
        /// error: " plus its message as the text.
        /// </summary>
        public CodecException(System.Exception e) : this(e, ResolveText(e))
        {
        }
        public virtual int GetCode()
        {
            return code;
        }
        public virtual string GetText()
        {
            return Message;
        }
    }
}
