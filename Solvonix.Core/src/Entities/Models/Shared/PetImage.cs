/*
 * Wraps a single pet image value held as a string.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
    public class PetImage
    {
        public string Image { get; set; }
    }
}
