/*
 * Backing model for the row that shows the items of the subcategory currently selected. The
 * constructor takes the subcategory cell at selectedIndex and copies its id, name and alert flag.
 * It also takes the date of the item with the lowest SortOrder, the value the dismiss action
 * receives with the id. Selection taps go through DoSelectSubcateogry, which skips cells that are
 * already selected. InitSubCategory clears the flag first, so the callback still fires.
 * SetListItems and the ListItems setter both replace the whole collection, and each recomputes
 * IsEmpty.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core
{
    public class CompleteCareSubCatItemsCellViewModel : BaseCellViewModel
    {
        private string _id;
        private string _lastTransactionDate;
        private Action<CompleteCareSubCategory> _subCategorySelectedAction;
        private string _CurrentCategoryTitle;
        private string _CurrentSubCategoryTitle;
        private bool _dismissVisible;
        private string _PurchaseStatusImageName;
        private IMvxCommand _dismissCommand;
        /// <summary>
        /// Called by DoDismiss with the current Id and LastTransactionDate.
        /// </summary>
        private Action<string, string> DoDismissAction;

        public string Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public string LastTransactionDate
        {
            get { return _lastTransactionDate; }
            set { SetProperty(ref _lastTransactionDate, value); }
        }

        public string CurrentCategoryTitle
        {
            get { return _CurrentCategoryTitle; }
            set { SetProperty(ref _CurrentCategoryTitle, value); }
        }

        public string CurrentSubCategoryTitle
        {
            get { return _CurrentSubCategoryTitle; }
            set { SetProperty(ref _CurrentSubCategoryTitle, value); }
        }

        public bool DismissVisible
        {
            get { return _dismissVisible; }
            set
            {
                SetProperty(ref _dismissVisible, value);
            }
        }

        public string PurchaseStatusImageName
        {
            get { return _PurchaseStatusImageName; }
            set { SetProperty(ref _PurchaseStatusImageName, value); }
        }

        public MvxCommand<CompleteCareSubCategory> ItemSelectedCommand { get; private set; }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public IMvxCommand DismissCommand => _dismissCommand ?? (_dismissCommand = new MvxCommand(DoDismiss));

        private MvxObservableCollection<BaseCellViewModel> _listItems { get; set; }

        public virtual MvxObservableCollection<BaseCellViewModel> ListItems
        {
            get { return _listItems; }
            set
            {
                // The previous collection is emptied before it is swapped out, so anyone still
                // holding it sees it become empty.
                _listItems?.Clear();
                _listItems = value;
                RaisePropertyChanged(() => ListItems);
                // IsEmpty is true when the list is null or has no items.
                IsEmpty = _listItems == null || !_listItems.Any();
            }
        }

        /// <summary>
        /// Has no change notice of its own; views read it when ListItems is raised.
        /// </summary>
        public bool IsEmpty { get; private set; }

        public int SelectedSubcategoryIndex { get; set; }

        /// <summary>
        /// Whatever the flags, ListItems ends up as a copy of the list, or as an empty collection
        /// for null. The setter clears the collection built just above and raises ListItems once.
        /// </summary>
        public void SetListItems(IEnumerable<BaseCellViewModel> list, bool isInitialize = false, bool shouldRaiseChangeEvent = false)
        {
            if (list == null)
            {
                _listItems = new MvxObservableCollection<BaseCellViewModel>();
            }
            else
            {
                _listItems = new MvxObservableCollection<BaseCellViewModel>(list);
            }

            IsEmpty = _listItems == null || !_listItems.Any();
            ListItems = new MvxObservableCollection<BaseCellViewModel>(list ?? Enumerable.Empty<BaseCellViewModel>());

            // Raises a second notice unless isInitialize is true and shouldRaiseChangeEvent is
            // false. For example, (true, false) skips it, while (false, false) and (true, true)
            // raise it.
            if (!isInitialize || shouldRaiseChangeEvent)
            {
                RaisePropertyChanged(() => ListItems);
            }
        }

        public CompleteCareSubCatItemsCellViewModel(IList<BaseCellViewModel> listItems,
            Action<CompleteCareSubCategory> subCategorySelected, Action<string, string> doDismissAction, int selectedIndex)
        {
            _subCategorySelectedAction = subCategorySelected;
            // Goes through the setter, so IsEmpty is set here too.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);
            ItemSelectedCommand = new MvxCommand<CompleteCareSubCategory>(
                sc =>
                {
                    subCategorySelected.Invoke(sc);
                });
            CellHeightTarget = 193f;
			SelectedSubcategoryIndex = selectedIndex;
			// ElementAt throws ArgumentOutOfRangeException when selectedIndex is outside the list.
			// If the cell at that index is not a subcategory cell, selectedSubcat is null, Id and
			// the title become null, and DismissVisible is false.
			var selectedSubcat = (ListItems?.ElementAt(SelectedSubcategoryIndex) as CompleteCareSubCategoryCellViewModel)?.SubCategory;
            
            Id = selectedSubcat?.Id;
            CurrentSubCategoryTitle = selectedSubcat?.Name;
            DismissVisible = selectedSubcat?.HasAlert ?? false;

            // Items are sorted by ascending SortOrder and the first is taken. With orders 3, 1 and
            // 2, the item with SortOrder 1 wins. With no items the date is null.
            var lastItem = selectedSubcat?.CompleteCareItems?.OrderBy(i => i.SortOrder).FirstOrDefault();
            LastTransactionDate = lastItem?.Date;
            DoDismissAction = doDismissAction;

            this.Tag = "SubCategoryDependentItemTag";
        }

        /// <summary>
        /// Clearing IsSelected first lets the check in DoSelectSubcateogry pass, so the selection
        /// callback fires even for a cell that was already flagged.
        /// </summary>
        public void InitSubCategory(CompleteCareSubCategoryCellViewModel firstItem)
        {
            firstItem.IsSelected = false;
            DoSelectSubcateogry(firstItem);
        }

        /// <summary>
        /// Cells already selected are skipped, so tapping the current subcategory fires nothing.
        /// </summary>
        public void DoSelectSubcateogry(BaseCellViewModel cellModel)
        {
            if (cellModel is CompleteCareSubCategoryCellViewModel item && !item.IsSelected)
            {
                _subCategorySelectedAction.Invoke(item.SubCategory);
            }
        }

        /// <summary>
        /// Maps the cell's status to a colored icon; any other status gives null.
        /// </summary>
        public string GetPurchaseStatusImageName(CompleteCareSubCategoryCellViewModel cellModel)
        {
            string imageName = null;

            switch (cellModel.CellStatus)
            {
                case SubCategoryCellStatus.Active:
                    imageName = ImageStrings.ic_ccare_hz_green;
                    break;

                case SubCategoryCellStatus.Alert:
                    imageName = ImageStrings.ic_ccare_hz_red;
                    break;

                case SubCategoryCellStatus.Inactive:
                    imageName = ImageStrings.ic_ccare_hz_gray;
                    break;
            }

            return imageName;
        }

        private void DoDismiss()
        {
            DoDismissAction.Invoke(Id, LastTransactionDate);
        }
    }
}
