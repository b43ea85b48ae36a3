/*
 * Builds the cell for one category: its title and a row of subcategory cells. At most one of those
 * cells is flagged selected, the one matching the subcategory passed in. When a subcategory cell
 * is tapped, ItemSelectedCommand hands that cell's model to the callback given by the creator.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;

namespace Solvonix.Core
{
    public class CompleteCareCategoriesCellViewModel : BaseCellViewModel
    {
        private Action<CompleteCareSubCategory> _subCategorySelectedAction;
        private string _categoryTitle;

        public string CategoryTitle
        {
            get { return _categoryTitle; }
            set { SetProperty(ref _categoryTitle, value); }
        }

        /// <summary>
        /// The backing store for SubCategoryItems, which raises its own change notice.
        /// </summary>
        private MvxObservableCollection<BaseCellViewModel> _subCategoryItems { get; set; }

        public virtual MvxObservableCollection<BaseCellViewModel> SubCategoryItems
        {
            get { return _subCategoryItems; }
            set
            {
                _subCategoryItems = value;
                // Raises a change on every assignment, even when the same collection is set again.
                RaisePropertyChanged(() => SubCategoryItems);
            }
        }

        public MvxCommand<BaseCellViewModel> ItemSelectedCommand { get; private set; }

        public CompleteCareCategoriesCellViewModel(CompleteCareCategory category,
            CompleteCareSubCategory selectedSubCategory, Action<CompleteCareSubCategory> subCategorySelected)
        {
            _subCategorySelectedAction = subCategorySelected;
            ItemSelectedCommand = new MvxCommand<BaseCellViewModel>(DoSelectSubcateogry);

            // A null category name becomes an empty title.
            CategoryTitle = category?.Name ?? string.Empty;
            SubCategoryItems = CreateSubCategoryCells(category.CompleteCareSubCategories, selectedSubCategory);
        }

        /// <summary>
        /// Taps on any cell other than a subcategory cell are ignored.
        /// </summary>
        private void DoSelectSubcateogry(BaseCellViewModel obj)
        {
            var item = obj as CompleteCareSubCategoryCellViewModel;
            if (item != null)
            {
                _subCategorySelectedAction?.Invoke(item.SubCategory);
            }
        }

        private MvxObservableCollection<BaseCellViewModel> CreateSubCategoryCells(List<CompleteCareSubCategory> completeCareSubCategories,
                        CompleteCareSubCategory selectedSubCategory)
        {
            var items = new List<BaseCellViewModel>();

            foreach (var subCategory in completeCareSubCategories)
            {
                // The cell is flagged selected when its subcategory == the one passed in. With a
                // null selection, no subcategory in the list matches.
                var isSelected = subCategory == selectedSubCategory;
                var cellModel = new CompleteCareSubCategoryCellViewModel(subCategory, isSelected);
                items.Add(cellModel);
            }

            return new MvxObservableCollection<BaseCellViewModel>(items);
        }
    }
}
