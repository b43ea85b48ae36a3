using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// The pickup filter row with a second switch, "same day delivery only", where the store offers
    /// it.
    /// </summary>
    public class InStorePickupAndSameDayDeliveryFilterCellViewModel : InStorePickupFilterCellViewModel
    {
        bool _isSameDayDeliveryOnly;
        string _sameDayDeliveryAccessibilityText;

        public InStorePickupAndSameDayDeliveryFilterCellViewModel(IMvxCommand findStoreCommand, IMvxCommand toggleStorePickupCommand,
            IMvxCommand toggleSameDayDeliveryCommand, string storeBtnText)
            : base(findStoreCommand, toggleStorePickupCommand, storeBtnText)
        {
            ToggleSameDayDeliveryCommand = toggleSameDayDeliveryCommand;
            // Set here so the text is never null before the first state update. With no state it
            // reads "Same day delivery only."
            UpdateSameDayDeliveryAccessibilityTexts(string.Empty);
        }

        public IMvxCommand ToggleSameDayDeliveryCommand { get; }

        public bool IsSameDayDeliveryOnly
        {
            get => _isSameDayDeliveryOnly;
            set => SetProperty(ref _isSameDayDeliveryOnly, value);
        }

        public string SameDayDeliveryAccessibilityText
        {
            get => _sameDayDeliveryAccessibilityText;
            set => SetProperty(ref _sameDayDeliveryAccessibilityText, value);
        }

        public void UpdateSameDayDeliveryAccessibilityTexts(string state)
        {
            // Trim removes the trailing space when state is empty: "" gives "Same day delivery
            // only.", and "On" gives "Same day delivery only. On".
            SameDayDeliveryAccessibilityText = $"Same day delivery only. {state}".Trim();
        }
    }
}
