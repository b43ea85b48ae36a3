/*
 * Builds a titled slider cell whose ListItems holds one child cell view model per category, in
 * input order. Each child copies the category's image URL unchanged and a title-cased name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ShopFeaturedCategorySliderCellViewModel : BaseSliderCellViewModel
    {
        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        #region Properties
        /// <summary>
        /// Computed on each read and has no setter, so it raises no change notification.
        /// </summary>
        public Color TitleColor => Colors.Blue;
        #endregion

        public ShopFeaturedCategorySliderCellViewModel(string title, IEnumerable<Category> categories)
        {
            Title = title;
            // The collection is filled here, enumerating the categories once, and a null sequence
            // throws.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(categories.Select(p => new FeaturedCateogryCollectionViewCellViewModel(p)));
        }

        public class FeaturedCateogryCollectionViewCellViewModel : BaseCellViewModel
        {
            private string _cateogryName;
            private string _imageUrl;

            #region Properties
            public string CategoryName
            {
                get { return _cateogryName; }
                set { SetProperty(ref _cateogryName, value); }
            }
            public string ImageUrl
            {
                get { return _imageUrl; }
                set { SetProperty(ref _imageUrl, value); }
            }
            #endregion

            public FeaturedCateogryCollectionViewCellViewModel(Category category)
            {
                ImageUrl = category.ImageUrl;
                // A null title leaves CategoryName null instead of empty, and ToTitleCase is
                // skipped.
                CategoryName = category.Title?.ToTitleCase();
            }
        }
    }
}
