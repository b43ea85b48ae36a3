/*
 * Returns the source string unchanged as its identifier, including null or empty input.
 */
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class PhotoIdentifierExtractionService : IPhotoIdentifierExtractionService
    {
        public string ExtractIdentifier(string sourceString)
        {
            return sourceString;
        }
    }
}
