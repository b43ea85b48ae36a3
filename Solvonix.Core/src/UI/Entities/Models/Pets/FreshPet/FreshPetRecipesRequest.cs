/*
 * Request body naming a pet and a zip code together with its quiz answers, for fetching recipes.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetRecipesRequest
    {
        public string PetId { get; set; }
        public string ZipCode { get; set; }
        public FreshPetQuizAnswers QuizAnswers { get; set; }
    }
}
