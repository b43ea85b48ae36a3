using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// First row of a product list: the "in store pickup only" switch and the pickup store, which
    /// opens the store finder. The owner reads IsInStoreOnly when ToggleStorePickupCommand runs.
    /// </summary>
    public class InStorePickupFilterCellViewModel : BaseCellViewModel
    {
        bool _isInStoreOnly;
        string _storeBtnText;
        string _storeLinkAccessibilityLabel;
        string _inStorePickupAccessibilityText;

        public InStorePickupFilterCellViewModel(IMvxCommand findStoreCommand, IMvxCommand toggleStorePickupCommand, string storeBtnText)
        {
            FindStoreCommand = findStoreCommand;
            ToggleStorePickupCommand = toggleStorePickupCommand;
            StoreBtnText = storeBtnText;
            UpdateInStorePickupAccessibilityTexts(string.Empty);
        }

        public IMvxCommand FindStoreCommand { get; }

        public IMvxCommand ToggleStorePickupCommand { get; }

        public bool IsInStoreOnly
        {
            get => _isInStoreOnly;
            set => SetProperty(ref _isInStoreOnly, value);
        }

        public string StoreBtnText
        {
            get => _storeBtnText;
            set => SetProperty(ref _storeBtnText, value);
        }

        public string StoreLinkAccessibilityLabel
        {
            get => _storeLinkAccessibilityLabel;
            set => SetProperty(ref _storeLinkAccessibilityLabel, value);
        }

        public string InStorePickupAccessibilityText
        {
            get => _inStorePickupAccessibilityText;
            set => SetProperty(ref _inStorePickupAccessibilityText, value);
        }

        /// <summary>
        /// state is what the switch just became ("Checked", "Unchecked") or empty to only name it.
        /// </summary>
        public void UpdateInStorePickupAccessibilityTexts(string state)
        {
            InStorePickupAccessibilityText = $"In store pickup only. {state}".Trim();
        }
    }
}
