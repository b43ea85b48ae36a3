/*
 * Holds one FAQ entry's header and description as plain text.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetFAQContent
    {
        public string PrimaryHeader { get; set; }

        public string Description { get; set; }
    }
}
