/*
 * Carries a zip code, quiz answers, the current pet, a flag for another pet and a meal plan
 * together in one object.
 */
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetMealPlanParam
    {
        public bool HasAnotherPet { get; set; }

        public string ZipCode { get; set; }

        public List<FreshPetQuizAnswer> Answers { get; set; }

        public Pet CurrentPet { get; set; }

        public FreshPetMealPlan MealPlan { get; set; }
    }
}
