/*
 * Drives a shop landing cell for one home screen category: a main image, accessibility text and up
 * to three sub-category tiles. The constructor keeps only the sub-categories flagged for home
 * screen display, sorts them by Order and stores them in VisibleSubCategories. The tiles are shown
 * and filled only when at least three remain. Each tile command passes a fixed index to
 * SubCategorySelected, which wraps that sub-category in a Category and awaits the callback
 * supplied by the owner.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;



namespace Solvonix.Core
{
    public class ShopLandingCategoryCellViewModel : BaseCellViewModel
    {
        public const string CATEGORY_DOG = "dog";
        public const string CATEGORY_CAT = "cat";
        public const string CATEGORY_FISH = "fish";
        public const string CATEGORY_SMALL_ANIMAL = "small animal";
        public const string CATEGORY_REPTILE = "reptile";
        public const string CATEGORY_BIRD = "bird";
        public const string CATEGORY_SALE = "sale";

        private IMvxCommand _subCategory1Selected;
        private IMvxCommand _subCategory2Selected;
        private IMvxCommand _subCategory3Selected;

        private string _categoryImagePath;
        private bool _showSubCategories;
        private string _subCategoryImage1Path;
        private string _subCategoryImage2Path;
        private string _subCategoryImage3Path;

        private string _categoryDescription;
        private string _subCategory1Description;
        private string _subCategory2Description;
        private string _subCategory3Description;

        /// <summary>
        /// The category given to the constructor. It supplies the image, the name used in every
        /// description and the sub-category list.
        /// </summary>
        public readonly HomeScreenCategory Category;
        /// <summary>
        /// The owner's callback, awaited with the chosen sub-category. The cell does no navigation
        /// of its own.
        /// </summary>
        private readonly Func<Category, Task> _onSubCategorySelected;

        /// <summary>
        /// Each command is created on first read and then cached. Tiles 1 to 3 map to indexes 0 to
        /// 2 of VisibleSubCategories.
        /// </summary>
        public IMvxCommand SubCategory1Selected
            => _subCategory1Selected ??
               (_subCategory1Selected = new MvxAsyncCommand(_ => SubCategorySelected(0)));

        public IMvxCommand SubCategory2Selected
            => _subCategory2Selected ??
               (_subCategory2Selected = new MvxAsyncCommand(_ => SubCategorySelected(1)));

        public IMvxCommand SubCategory3Selected
            => _subCategory3Selected ??
               (_subCategory3Selected = new MvxAsyncCommand(_ => SubCategorySelected(2)));

        public string CategoryImagePath
        {
            get => _categoryImagePath;
            set => SetProperty(ref _categoryImagePath, value);
        }

        public bool ShowSubCategories
        {
            get => _showSubCategories;
            set => SetProperty(ref _showSubCategories, value);
        }

        public string SubCategoryImage1Path
        {
            get => _subCategoryImage1Path;
            set => SetProperty(ref _subCategoryImage1Path, value);
        }

        public string SubCategoryImage2Path
        {
            get => _subCategoryImage2Path;
            set => SetProperty(ref _subCategoryImage2Path, value);
        }

        public string SubCategoryImage3Path
        {
            get => _subCategoryImage3Path;
            set => SetProperty(ref _subCategoryImage3Path, value);
        }

        public string CategoryDescription
        { 
            get => _categoryDescription; 
            set => SetProperty(ref _categoryDescription, value); 
        }

        public string SubCategory1Description 
        { 
            get => _subCategory1Description; 
            set => SetProperty(ref _subCategory1Description, value); 
        }

        public string SubCategory2Description 
        { 
            get => _subCategory2Description; 
            set => SetProperty(ref _subCategory2Description, value); 
        }

        public string SubCategory3Description 
        { 
            get => _subCategory3Description; 
            set => SetProperty(ref _subCategory3Description, value); 
        }

        public ShopLandingCategoryCellViewModel(HomeScreenCategory category, Func<Category, Task> onSubCategorySelected,
            string categoryAddendum = null)
        {
            Category = category;
            _onSubCategorySelected = onSubCategorySelected;

            CategoryImagePath = Category.ImageUrl;

            // Must run after Category is assigned, because it reads Category.SubCategories and
            // Category.Name.
            SetSubCategroy();

            // Accessibility Text
            CategoryDescription = $"Shop: {category.Name}";
        }

        private void SetSubCategroy()
        {
            // A null SubCategories list becomes an empty array, so the later Count and index
            // checks never see null. For example, four sub-categories with one not flagged for
            // display, ordered 3, 1, 2, leave three items sorted 1, 2, 3.
            VisibleSubCategories =
                Category.SubCategories?.Where(x => x.HomeScreenDisplay)
                    .OrderBy(x => x.Order)
                    .ToArray()
                ?? new HomeScreenCategory[0];

            // With fewer than three visible items, ShowSubCategories stays false and the tile
            // paths and descriptions stay null. Items beyond the third are never shown.
            if (VisibleSubCategories.Count() < 3)
                return;

            ShowSubCategories = true;

            SubCategoryImage1Path = VisibleSubCategories[0].ImageUrl;
            SubCategoryImage2Path = VisibleSubCategories[1].ImageUrl;
            SubCategoryImage3Path = VisibleSubCategories[2].ImageUrl;

            SubCategory1Description = GenerateSubCategoryDescription(0);
            SubCategory2Description = GenerateSubCategoryDescription(1);
            SubCategory3Description = GenerateSubCategoryDescription(2);
        }

        /// <summary>
        /// Builds the accessibility text for one tile. For example, category "Dog" with
        /// sub-category "Food" gives "Shop Dog Food".
        /// </summary>
        private string GenerateSubCategoryDescription(int subCategoryIndex) 
            => $"Shop {Category.Name} {VisibleSubCategories[subCategoryIndex].Name}";

        #region Footer Methods

        private HomeScreenCategory[] VisibleSubCategories;

        private async Task SubCategorySelected(int index)
        {
            // Catches an index past the visible list, which happens if a tile command runs when
            // fewer than three sub-categories were kept. For example, with two items, index 2 is
            // greater than 2 - 1 = 1. In that case an alert is shown and the callback is not
            // called.
            if (index > VisibleSubCategories.Count() - 1)
            {
                UserDialogs.Instance.Alert(strings.Error, "Server error, please try again later");
                return;
            }

            var subCategory = new Category(VisibleSubCategories[index]);

            await _onSubCategorySelected.Invoke(subCategory);
        }

        #endregion
    }
}
