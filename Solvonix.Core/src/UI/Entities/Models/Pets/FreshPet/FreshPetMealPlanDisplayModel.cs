/*
 * Turns one RecommendedRecipe into a meal plan row by copying its id, image, price and name. Only
 * IsRemoved raises change notifications, which lets a bound row switch to the removed-item text.
 */
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetMealPlanDisplayModel : ObservableObject
    {
        private bool _isRemoved;

        public string ImageUrl { get; set; }

        public string ActualPrice { get; set; }

        public int Id { get; set; }

        public string ProductName { get; set; }

        public int ProductSku { get; set; }

        public bool IsRemoved
        {
            get => _isRemoved;
            set => SetProperty(ref _isRemoved, value);
        }

        public string ItemRemovedText => AppResources.FreshPetItemRemovedText;

        /// <summary>
        /// recipe must not be null, because Id is read from it without a null check. ProductSku is
        /// not copied here and stays 0.
        /// </summary>
        public FreshPetMealPlanDisplayModel(RecommendedRecipe recipe)
        {
            Id = recipe.Id;
            ImageUrl = recipe?.ImageUrl;
            ActualPrice = recipe?.ActualPrice;
            ProductName = recipe?.ProductName;
        }
    }
}
