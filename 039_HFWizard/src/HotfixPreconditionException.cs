/*
 * Defines an exception type that carries only a message and derives from ApplicationException.
 */
using System;

namespace HFWizard
{
    internal class HotfixPreconditionException : ApplicationException
    {
        public HotfixPreconditionException(string message)
            : base(message)
        {
        }
    }
}
