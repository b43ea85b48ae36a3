/*
 * Holds the title and body text of an invalid zip code message.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetInvalidZipcodeContent
    {
        public string Title { get; set; }

        public string Content { get; set; }
    }
}
