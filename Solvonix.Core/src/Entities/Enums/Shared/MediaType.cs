/*
 * Lists media kinds, photo or file; Photo is the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
    public enum MediaType
    {
        Photo,
        File
    }
}
