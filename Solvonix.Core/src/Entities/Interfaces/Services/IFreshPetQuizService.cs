/*
 * Declares the quiz data calls: landing page content, a breed list, a bool-returning zip code
 * check, and recipe recommendations built from a request object.
 */
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IFreshPetQuizService {
        Task<FreshPetLandingPageContent> GetQuizDataAsync();
        Task<List<FreshPetBreed>> GetBreedListAsync();
        Task<bool> HasValidFreshPetZipCodeAsync(string zipcode);
        Task<RecommendedRecipeResponse> GetRecommendedRecipesAsync(FreshPetRecipesRequest recipesRequest);
    }
}
