/*
 * Exception that carries a reference name as its message. ReferenceName returns Message, so for
 * the single-string constructor it yields the text passed in. The protected serialization
 * constructor lets it be serialized like other Serializable exceptions.
 */
using System;

namespace HotFix
{
    [Serializable()]
    public class ReferenceException : System.Exception
    {
        private string strReferenceName;
        protected ReferenceException()
            : base()
        {
        }
        public ReferenceException(string message)
            : base(message)
        {
            this.strReferenceName = message;
        }

        public string ReferenceName
        {
            get
            {
                return Message;
            }
        }
        protected ReferenceException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ReferenceException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
