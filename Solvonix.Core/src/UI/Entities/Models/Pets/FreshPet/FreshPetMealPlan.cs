/*
 * Describes a meal plan result: a pet image, a title, a background image, a warning text and the
 * recommended recipes. The recipes are held in an ObservableCollection, so a bound list follows
 * additions and removals.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetMealPlan
    {
        public string PetImageUrl { get; set; }

        public string Title { get; set; }

        public string MealPlanBackgroundImageUrl { get; set; }

        public ObservableCollection<RecommendedRecipe> RecommendedRecipes { get; set; }

        public string FreshFoodWarning { get; set; }
    }
}
