using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Wraps one subcategory model for display: its name lines, thumbnail and repeat-delivery flag,
    /// at a fixed size of 82 by 146. Exactly one status is derived from the model's flags in the
    /// constructor. IsSelected drives the highlight and notifies on every assignment.
    /// MarkItemSelected asks the view through an interaction request and leaves the property as it
    /// is.
    /// </summary>
    public class CompleteCareSubCategoryCellViewModel : BaseCellViewModel
    {
        private string _categoryTitle;
        private string _title;
        private string _subtitle;
        private string _imageUrl;
        private bool _isSelected;
        private bool _hasRd;
        private SubCategoryCellStatus _cellStatus;

        public string CategoryTitle
        {
            get => _categoryTitle;
            set => SetProperty(ref _categoryTitle, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Subtitle
        {
            get => _subtitle;
            set => SetProperty(ref _subtitle, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        /// <summary>
        /// Unlike the other properties, this raises a change on every assignment, even when the
        /// value is the same.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public bool HasRd
        {
            get => _hasRd;
            set => SetProperty(ref _hasRd, value);
        }

        public SubCategoryCellStatus CellStatus
        {
            get => _cellStatus;
            set => SetProperty(ref _cellStatus, value);
        }

        public string CategoryGroup { get; set; }

        public CompleteCareSubCategory SubCategory { get; private set; }

        /// <summary>
        /// 0 when there is no subcategory or no item list.
        /// </summary>
        public int ItemsCount => SubCategory?.CompleteCareItems?.Count ?? 0;

        /// <summary>
        /// The subcategory must not be null, because its members are read right away.
        /// </summary>
        public CompleteCareSubCategoryCellViewModel(CompleteCareSubCategory subCategory, bool isSelected = false, string category = null)
        {
            SubCategory = subCategory;
            CategoryGroup = category;
            Title = subCategory.Name;
            Subtitle = subCategory.NameLine2;

            ImageUrl = subCategory.ThumbnailUrl;
            IsSelected = isSelected;
            HasRd = subCategory.HasRepeatDelivery;
            CellHeightTarget = 146;
            CellWidthTarget = 82;

            // Subtitle was already copied above, so it keeps the original empty or null value.
            // Only the shared model's NameLine2 becomes a single space.
            if (string.IsNullOrEmpty(subCategory.NameLine2))
            {
                subCategory.NameLine2 = " ";
            }

            // An alert takes priority over the background flag. HasAlert true with
            // ThumbnailHasBackground true still gives Alert.
            if (subCategory.HasAlert)
            {
                CellStatus = SubCategoryCellStatus.Alert;
            }
            else if (subCategory.ThumbnailHasBackground)
            {
                CellStatus = SubCategoryCellStatus.Active;
            }
            else
            {
                CellStatus = SubCategoryCellStatus.Inactive;
            }
        }

        public void MarkItemSelected()
        {
            // Sends an "IsSelected" = true request to the view; the IsSelected property itself is
            // not changed.
            RaiseViewInteractionRequest("IsSelected", true);
        }
    }
}
