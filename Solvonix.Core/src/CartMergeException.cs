/*
 * Wraps an inner exception under its own message and adds no members.
 */
using System;

namespace Solvonix.Core
{
    public class CartMergeException : Exception
    {
        public CartMergeException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
