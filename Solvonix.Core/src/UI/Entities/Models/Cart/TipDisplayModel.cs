/*
 * Models one tip option button whose position in the row decides its spoken description: 0 is no
 * tip, 1 and 2 are preset amounts, and 3 is custom. AccessibilityText, BorderColor and BorderWidth
 * are computed on each read. For that reason, the setters of the values they depend on raise
 * change notifications for them by hand.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
    public class TipDisplayModel : ObservableObject
    {
        private const int NoTipIndex = 0;
        private const int TipOptionOneIndex = 1;
        private const int TipOptionTwoIndex = 2;
        private const int CustomTipIndex = 3;

        private string _tipDisplayText1;
        private bool _isSelected;
        private decimal _tipAmountValue;
        private int _currentItemIndex;
        private string _tipDisplayText2;
        
        public int CurrentItemIndex
        {
            get => _currentItemIndex;
            set
            {
                SetProperty(ref _currentItemIndex, value);
                // Raised on every set, even when SetProperty found no change, because it is called
                // unconditionally.
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public string TipDisplayText1
        {
            get => _tipDisplayText1;
            set
            {
                SetProperty(ref _tipDisplayText1, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public string TipDisplayText2
        {
            get => _tipDisplayText2;
            // Not part of the spoken text, so it raises no AccessibilityText change.
            set => SetProperty(ref _tipDisplayText2, value);
        }

        public decimal TipAmountValue
        {
            get => _tipAmountValue;
            set
            {
                SetProperty(ref _tipAmountValue, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }
        
        /// <summary>
        /// Looks up the colour resources on each read, so Application.Current must exist and hold
        /// both keys. A selected button uses the navy resource.
        /// </summary>
        public Color BorderColor => IsSelected ? (Color) Application.Current.Resources["SolvonixNavy"] : (Color) Application.Current.Resources["Steel"];
        
        public float BorderWidth => IsSelected ? 2 : 1;

        public string AccessibilityText => SetContentDescription();

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
                OnPropertyChanged(nameof(BorderColor));
                OnPropertyChanged(nameof(BorderWidth));
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }
        
        /// <summary>
        /// Despite its name, it only builds and returns the description; nothing is stored.
        /// </summary>
        private string SetContentDescription()
        {
            switch (CurrentItemIndex)
            {
                case NoTipIndex:
                    // For position 0, a selected button reads the no-tip text plus the button
                    // text; otherwise it reads the no-tip text plus the button action phrase.
                    var noTipText = IsSelected ? AppResources.NoTipText + " " + AppResources.ButtonText : AppResources.NoTipText + " " + AppResources.ButtonActionAccessibilityText;
                    return noTipText;
                case TipOptionOneIndex:
                    // Positions 1 and 2 format the same way: TipDisplayText1 fills the first
                    // placeholder and TipAmountValue the second, in the selected or unselected
                    // template.
                    var tipOptionOneText = string.Format(IsSelected ? AppResources.SelectedTipAccessibilityText : AppResources.TipButtonAccessibilityText, TipDisplayText1, TipAmountValue);
                    return tipOptionOneText;
                case TipOptionTwoIndex:
                    var tipOptionTwoText = string.Format(IsSelected ? AppResources.SelectedTipAccessibilityText : AppResources.TipButtonAccessibilityText, TipDisplayText1, TipAmountValue);
                    return tipOptionTwoText;
                case CustomTipIndex:
                    // Position 3 mirrors position 0, using the custom-tip text instead.
                    var customTipText = IsSelected ? AppResources.CustomTipText + " " + AppResources.ButtonText : AppResources.CustomTipText + " " + AppResources.ButtonActionAccessibilityText;
                    return customTipText;
                // Any position outside 0 to 3 gives an empty description.
                default:
                    return string.Empty;
            }
        }
    }
}
