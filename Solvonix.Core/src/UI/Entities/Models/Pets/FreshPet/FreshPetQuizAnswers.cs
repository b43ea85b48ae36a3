/*
 * Typed set of quiz results (body condition, weight, sexual status, activity, breed, health goal,
 * allergies and age) sent inside FreshPetRecipesRequest.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetQuizAnswers
    {
        public string BodyCondition { get; set; }
        public double BodyWeight { get; set; }
        public string SexualStatus { get; set; }
        public string ActivityLevel { get; set; }
        public string BreedStatus { get; set; }
        public string HealthGoal { get; set; }
        public string Allergies { get; set; }
        public int Age { get; set; }
    }
}
