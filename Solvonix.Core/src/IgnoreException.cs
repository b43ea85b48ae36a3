/*
 * Declares an exception type with the standard Exception constructors and no added members or
 * behavior.
 */
using System;

namespace Solvonix.Core
{
    public class IgnoreException : Exception
    {
        public IgnoreException()
        {
        }

        public IgnoreException(string message) : base(message)
        {
        }

        public IgnoreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
