/*
 * Pairs a token with its card type.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class TokenModel 
    {
        public Token Token { get; set; }
        public CardType CardType { get; set; }
    }
}
