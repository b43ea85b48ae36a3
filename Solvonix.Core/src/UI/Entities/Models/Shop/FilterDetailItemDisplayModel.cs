/*
 * Represents one selectable option under a search filter and keeps its screen-reader label in step
 * with its state. Each setter other than AccessibilityLabel's stores its value through SetProperty
 * and then rebuilds the label. The label is built from the title, the control kind, the selection
 * and the row's position. Changing IsSelected on a row that is not a rating row also announces the
 * new label through the platform service, on Android only. The filter and bucket passed in stay in
 * read-only fields, so callers can tell which choice the row stands for.
 */
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Models.Shop.Search;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using CategoryBucket = Solvonix.DataObjects.CategoryBucket;
using CategoryFilter = Solvonix.DataObjects.CategoryFilter;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public sealed class FilterDetailItemDisplayModel : ObservableObject
	{
        private bool _isSelected;
        private string _title;
        private bool _isRadioVisible;
        private bool _isCheckBoxVisible;
        private bool _isRatings;
        private double _rating;
        private string _filterCount;
        private string _accessibilityLabel;
        private readonly IPlatformService _platformService;

        /// <summary>
        /// Both are assigned once, in the constructor, and never change afterwards.
        /// </summary>
        public readonly CategoryBucket BucketValue;
        public readonly CategoryFilter CategoryFilter;
        /// <summary>
        /// These fill the "out of" phrase in radio and checkbox labels. They are public and
        /// mutable, but changing them does not rebuild the label until another setter or
        /// UpdateAccessibilityLabel runs.
        /// </summary>
        public int index;
        public int totalFilterCount;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // SetProperty returns false when the value is unchanged, so setting the same value
                // again rebuilds the label but stays silent. The label is rebuilt before the
                // announcement so that the announcement speaks the new state.
                var changed = SetProperty(ref _isSelected, value);
                UpdateAccessibilityLabel();
                if (changed && !IsRatings)
                {
                    SpeakOutCheckBoxActions();
                }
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

        public bool IsRadioVisible
        {
            get => _isRadioVisible;
            set
            {
                SetProperty(ref _isRadioVisible, value);
                UpdateAccessibilityLabel();
            }
        }

        public bool IsCheckBoxVisible
        {
            get => _isCheckBoxVisible;
            set
            {
                SetProperty(ref _isCheckBoxVisible, value);
                UpdateAccessibilityLabel();
            }
        }

        public bool IsRatings
        {
            get => _isRatings;
            set
            {
                SetProperty(ref _isRatings, value);
                UpdateAccessibilityLabel();
            }
        }

        public double Rating
        {
            get => _rating;
            set
            {
                SetProperty(ref _rating, value);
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

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        public FilterDetailItemDisplayModel(CategoryFilter filter, CategoryBucket bucket, int index, int totalFilterCount, IPlatformService platformService)
        {
            BucketValue = bucket;
            CategoryFilter = filter;
            this.index = index;
            this.totalFilterCount = totalFilterCount;
            this._platformService = platformService;
            // The constructor builds the label before any flags are set, so the first label is the
            // title alone.
            UpdateAccessibilityLabel();

        }

        /// <summary>
        /// A visible radio takes precedence over a checkbox if both flags are set. With neither
        /// flag set, the control part is empty and the label is the title followed by a space.
        /// Example: title "Red", checkbox visible, unselected, index 2 of 5 gives "Red " +
        /// UncheckedText + "," + CheckBoxText + "," + the "out of" text formatted with 2 and 5 +
        /// "," + DoubleTapToCheckAccessibility.
        /// </summary>
        public void UpdateAccessibilityLabel()
        {

            var accessibiltiyTextSelected = string.Empty;

            if (IsRadioVisible)
            {
                // A selected radio row gives only its state and control kind. An unselected one
                // adds its position and a double-tap hint.
                accessibiltiyTextSelected =  (IsSelected) ? SelectedText + "," + RadioButtonText : NotSelectedText + "," + RadioButtonText + "," + string.Format(OutOfListItemsAccessibility, index, totalFilterCount) + "," + DoubleTapToSelectText;                
            }
            else if (IsCheckBoxVisible)
            {
                accessibiltiyTextSelected = IsSelected ? CheckedText + "," + CheckBoxText + "," + string.Format(OutOfListItemsAccessibility, index, totalFilterCount) + "," + DoubleTapToUncheckAccessibility :
                                                         UncheckedText + "," + CheckBoxText + "," + string.Format(OutOfListItemsAccessibility, index, totalFilterCount) + "," + DoubleTapToCheckAccessibility;
            }

            // Rating rows build their label without announcing it. Other rows announce on Android
            // only when their selection changes.
            if (IsRatings)
            {
                // Rating rows separate the title from the star text with ", " and still append any
                // radio or checkbox part.
                AccessibilityLabel = Title + ", " + StarRatingAccessibilityText + "," + accessibiltiyTextSelected;
            }
            else
            {
                AccessibilityLabel = Title + " " + accessibiltiyTextSelected;
            }
        }

        /// <summary>
        /// Speaks the label already built by UpdateAccessibilityLabel. On other platforms nothing
        /// is spoken here.
        /// </summary>
        private void SpeakOutCheckBoxActions()
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                _platformService.AccessibilityAnnouncement(AccessibilityLabel);
            }            
        }
    }
}
