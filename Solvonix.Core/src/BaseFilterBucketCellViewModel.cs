/*
 * View model for one selectable bucket inside a category filter that keeps the filter and bucket
 * it stands for and derives its display state from its own properties. Setting IsSelected
 * recolours the text. Setting IsSelected, Title or FilterCount rebuilds the spoken accessibility
 * label, so the label follows the latest of those three values.
 */
using System.Drawing;
using Color = System.Drawing.Color;

namespace Solvonix.Core
{
    public class BaseFilterBucketCellViewModel : BaseCellViewModel
    {
        public readonly DataObjects.CategoryBucket BucketValue;
        public readonly DataObjects.CategoryFilter CategoryFilter;

        bool _isSelected;
        string _title;
        string _filterCount;
        Color _textColor;
        string _accessibilityLabel;
        
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
                UpdateTextColor(value);
                UpdateAccessibilityLabel();
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                SetProperty(ref _title, value);
                UpdateAccessibilityLabel();
            }
        }

        public string FilterCount
        {
            get => _filterCount;
            set
            {
                SetProperty(ref _filterCount, value);
                UpdateAccessibilityLabel();
            }
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        /// <summary>
        /// The parameter is ignored. The colour is read from IsSelected, which the setter has
        /// already stored before calling this.
        /// </summary>
        private void UpdateTextColor(bool value)
        {
            TextColor = IsSelected ? Colors.SolvonixNewBlue : Colors.SolvonixNewCharcoal;
        }

        /// <summary>
        /// Virtual, so subclasses can replace the wording. For Title "Red" and FilterCount "4",
        /// this gives "Red. 4 matching products."
        /// </summary>
        public virtual void UpdateAccessibilityLabel()
        {
            AccessibilityLabel = $"{Title}. {FilterCount} matching products.";
        }
        
        public BaseFilterBucketCellViewModel(
            DataObjects.CategoryFilter filter,
            DataObjects.CategoryBucket bucket)
            : base()
        {
            BucketValue = bucket;
            CategoryFilter = filter;
            // Title and FilterCount are still unset here, so the first label has an empty title
            // and an empty count until they are assigned.
            UpdateAccessibilityLabel();
        }
    }
}
