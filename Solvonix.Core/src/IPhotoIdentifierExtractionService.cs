/*
 * Declares one contract that pulls an identifier string out of a source string.
 */
namespace Solvonix.Core
{
    public interface IPhotoIdentifierExtractionService
    {
        string ExtractIdentifier(string sourceString);
    }
}
