/*
 * Holds the image URL and accessibility text for a shop landing cell that shows only a category
 * picture, with no sub-category tiles or commands. Both values are set once in the constructor
 * from the given category's ImageUrl and Name.
 */
using Solvonix.DataObjects;



namespace Solvonix.Core
{
    public class ShopLandingCategoryImageCellViewModel : BaseCellViewModel
    {
        public const string CATEGORY_DOG = "dog";
        public const string CATEGORY_CAT = "cat";
        public const string CATEGORY_FISH = "fish";
        public const string CATEGORY_SMALL_ANIMAL = "small animal";
        public const string CATEGORY_REPTILE = "reptile";
        public const string CATEGORY_BIRD = "bird";
        public const string CATEGORY_SALE = "sale";

        private string _categoryImagePath;
        private string _categoryDescription;

        /// <summary>
        /// Kept so other code in the assembly can tell which category this cell was built from. The
        /// cell itself reads only its ImageUrl and Name.
        /// </summary>
        internal readonly HomeScreenCategory Category;

        public string CategoryImagePath
        {
            get => _categoryImagePath;
            set => SetProperty(ref _categoryImagePath, value);
        }

        public string CategoryDescription
        { 
            get => _categoryDescription; 
            set => SetProperty(ref _categoryDescription, value); 
        }

        public ShopLandingCategoryImageCellViewModel(HomeScreenCategory category)
        {
            Category = category;

            CategoryImagePath = Category.ImageUrl;

            // Accessibility text
            CategoryDescription = $"Shop: {category.Name}";
        }
    }
}
