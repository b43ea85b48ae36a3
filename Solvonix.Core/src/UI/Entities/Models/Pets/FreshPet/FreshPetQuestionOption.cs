/*
 * Plain data for one answer choice of a quiz question: its display text, image, hint, popup title
 * and text, ordering, and an optional associated Pet.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetQuestionOption
    {
        public string ImageUrl { get; set; }
        public int OrderId { get; set; }
        public string Text { get; set; }
        public string HintText { get; set; }
        public int OptionId { get; set; }
        public string PopupTextTitle { get; set; }
        public string PopupText { get; set; }
        public Solvonix.Core.Entities.Models.Shared.Pet Pet { get; set; }
    }
}
