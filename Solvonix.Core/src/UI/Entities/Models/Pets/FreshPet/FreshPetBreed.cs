/*
 * Pairs a breed name with a size, both plain strings.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetBreed
    {
        public string Breed { get; set; }

        public string Size { get; set; }
    }
}
