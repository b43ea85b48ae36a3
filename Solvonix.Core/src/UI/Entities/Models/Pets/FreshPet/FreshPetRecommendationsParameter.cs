/*
 * Bundles what the recommendations screen receives after the quiz: the zip code, background image,
 * raw answers, current pet and the recommended recipe response.
 */
using System.Collections.Generic;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{

    public class FreshPetRecommendationsParameter
    {
        public bool HasAnotherPet { get; set; }
        public string ZipCode { get; set; }
        public string PrimaryBackgroundImageUrl { get; set; }
        public List<FreshPetQuizAnswer> Answers { get; set; }
        public Solvonix.Core.Entities.Models.Shared.Pet CurrentPet { get; set; }
        public RecommendedRecipeResponse RecommendedRecipeResponse { get; set; }
    }
}
