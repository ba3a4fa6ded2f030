using System;
using System.Runtime.Serialization;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// An error of the application whose message is meant for the user.
    /// </summary>
    [Serializable]
    public class CAppException : Exception
    {
        public CAppException(string message)
            : base(message)
        {
        }

        public CAppException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        protected CAppException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public static class ExceptionFactory
    {
        public static Exception Create(string message)
        {
            return new CAppException(message);
        }
    }

    public static class CExceptionUtil
    {
        /// <summary>
        /// Logs the exception under the message of the operation that failed; the caller rethrows.
        /// </summary>
        public static void RegenTraceExc(Exception ex, string message)
        {
            Log.Exception(ex, message);
        }

        /// <summary>
        /// The exception that caused the failure, without the wrappers of reflection and tasks.
        /// </summary>
        public static Exception GetRealException(Exception ex)
        {
            while ((ex is System.Reflection.TargetInvocationException || ex is AggregateException) && ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }
    }
}
