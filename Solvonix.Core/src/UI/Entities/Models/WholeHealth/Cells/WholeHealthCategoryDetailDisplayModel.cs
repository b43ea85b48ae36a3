/*
 * Holds what one recommendation row in a whole-health category shows. This covers the source
 * recommendation, its type and description, product details (category id, SKU, name and image
 * URL), a name, button text and screen-reader text. Every property is a plain backing field set
 * through SetProperty, so bindings are notified on each change. Nothing is derived here, and
 * callers fill every value, including the accessibility text.
 */
using Solvonix.Core.Entities.Models.WholeHealth;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.WholeHealth.Cells
{
    public class WholeHealthCategoryDetailDisplayModel: ObservableObject
    {
        private WholeHealthRecommendation _wholeHealthRecommendation;
        private string _accessibilityText;
        private string _recommendationType;
        private string _recommendationDescription;
        private string _productCategoryId;
        private string _productSku;
        private string _productName;
        private string _productImageUrl;
        private bool _isActionType;
        private bool _isProductType;

        private string _name;
        private string _buttonText;

        public WholeHealthRecommendation WholeHealthRecommendation { get => _wholeHealthRecommendation; set => SetProperty(ref _wholeHealthRecommendation, value); }
        public string AccessibilityText { get => _accessibilityText; set => SetProperty(ref _accessibilityText, value); }
        public string RecommendationType { get => _recommendationType; set => SetProperty(ref _recommendationType, value); }
        public string RecommendationDescription { get => _recommendationDescription; set => SetProperty(ref _recommendationDescription, value); }
        public string ProductCategoryId { get => _productCategoryId; set => SetProperty(ref _productCategoryId, value); }
        public string ProductSku { get => _productSku; set => SetProperty(ref _productSku, value); }
        public string ProductName { get => _productName; set => SetProperty(ref _productName, value); }
        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public string ButtonText { get => _buttonText; set => SetProperty(ref _buttonText, value); }
        public string ProductImageUrl { get => _productImageUrl; set => SetProperty(ref _productImageUrl, value); }
        /// <summary>
        /// The two flags are separate booleans, and this class does not keep them exclusive;
        /// callers decide which row layout applies.
        /// </summary>
        public bool IsActionType { get => _isActionType; set => SetProperty(ref _isActionType, value); }
        public bool IsProductType { get => _isProductType; set => SetProperty(ref _isProductType, value); }
    }
}
