/*
 * Bindable list cell for one recommended recipe. The constructor copies the recipe's fields into a
 * new RecommendedRecipe and derives the title, price subtitle, bullet text and cups per day from
 * the source item. Tapping the checkbox runs CheckBoxSelected, which passes this cell to
 * OnCellSelected so the owner can react.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class RecommendationsDisplayModel : ObservableObject
    {
        public int OrderId { get; set; }
        public RecommendedRecipe RecommendedRecipe { get; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string ImageUrl { get; set; }
        public string BulletPoints { get; set; }
        public string CupsPerDay { get; set; }
        private bool _isChecked;

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        private Color _checkboxColor;
        public string AccessibilityHelpText { get; set; }
        public ICommand CheckBoxSelected { get; }

        public Action<RecommendationsDisplayModel> OnCellSelected { get; set; }

        public RecommendationsDisplayModel(RecommendedRecipe item)
        {
            // PricePerDay is carried over, so ActualPrice and PricePerDayValue still work on the
            // copy; Benefits and Subscription are the same references as the source's, not copies.
            RecommendedRecipe = new RecommendedRecipe
            {
                Id = item.Id,
                ImageUrl = item.ImageUrl,
                ProductId = item.ProductId,
                ProductName = item.ProductName,
                ProductSku = item.ProductSku,
                PricePerDay = item.PricePerDay,
                Benefits = item.Benefits,
                Subscription = item.Subscription
            };

            Title = item?.ProductName;
            // Example: a PricePerDay of "1.5" formats as currency with two decimals, so the
            // subtitle is "- " followed by that amount and " per day"; unparseable text gives "-
            // Price not found per day".
            Subtitle = "- " + item?.ActualPrice + " per day";
            ImageUrl = item.ImageUrl;
            // item.Subscription must be non-null here, or this line and the next throw.
            var builder = item.Subscription.RecipeValue;
            BulletPoints = builder;
            CupsPerDay = item.Subscription.FoodCupsPerDay;
            CheckBoxSelected = new Command(HandleCheckBoxSelection);
        }
        
        private void HandleCheckBoxSelection()
        {
            OnCellSelected?.Invoke(this);
        }
    }
}
