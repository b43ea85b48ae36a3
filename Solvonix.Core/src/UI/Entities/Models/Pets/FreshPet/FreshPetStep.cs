/*
 * Content for one instructional step: a title, body text and an image.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetStep
    {
        public string StepBody { get; set; }
        public string StepTitle { get; set; }
        public string ImageUrl { get; set; }
    }
}
