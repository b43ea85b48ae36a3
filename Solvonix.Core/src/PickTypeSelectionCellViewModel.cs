/*
 * Models a two-option radio choice between curbside and in-store pickup. The constructor marks one
 * option as selected. Each command then sets both flags so exactly one is true, rebuilds the
 * spoken labels and reports the choice to the caller as a bool, where true means curbside.
 */
using System;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PickTypeSelectionCellViewModel : BaseCellViewModel
    {
        Action<bool> _selectionChangedAction;
        public IMvxCommand CurbsideSelectedCommand { get; private set; }
        public IMvxCommand StoreSelectedCommand { get; private set; }


        bool _pickupCurbSide;
        public bool PickupCurbSide
        {
            get => _pickupCurbSide;
            set => SetProperty(ref _pickupCurbSide, value);
        }

        bool _pickupInStore;
        public bool PickupInStore
        {
            get => _pickupInStore;
            set => SetProperty(ref _pickupInStore, value);
        }

        string _curbsideOptionAccessiblityLabel;
        public string CurbsideOptionAccessibilityLabel
        {
            get => _curbsideOptionAccessiblityLabel;
            set => this.SetProperty(ref _curbsideOptionAccessiblityLabel, value);
        }

        string _inStoreOptionAccessiblityLabel;
        public string InStoreOptionAccessibilityLabel
        {
            get => _inStoreOptionAccessiblityLabel;
            set => SetProperty(ref _inStoreOptionAccessiblityLabel, value);
        }

        public PickTypeSelectionCellViewModel(bool curbsideSelected, Action<bool> selectionChangedAction)
        {
            _selectionChangedAction = selectionChangedAction;

            // Only the chosen flag is set. The other keeps its default of false, so the two start
            // mutually exclusive.
            if (curbsideSelected)
            {
                PickupCurbSide = true;
            }
            else
            {
                PickupInStore = true;
            }
            SetAccessibilityLabels(curbsideSelected);

            CurbsideSelectedCommand = new MvxCommand(DoSelectCurbside);
            StoreSelectedCommand = new MvxCommand(DoSelectStore);
        }

        void SetAccessibilityLabels(bool curbsideSelected)
        {
            // Example: with curbside selected the labels are "Curbside pickup radio button.
            // Selected." and "In-store pickup radio button. ", which keeps its trailing space.
            CurbsideOptionAccessibilityLabel = "Curbside pickup radio button. " + (curbsideSelected ? "Selected." : "");
            InStoreOptionAccessibilityLabel = "In-store pickup radio button. " + (!curbsideSelected ? "Selected." : "");
        }

        void DoSelectStore()
        {
            PickupCurbSide = false;
            PickupInStore = true;
            SetAccessibilityLabels(false);
            // The callback fires on every tap, even when store pickup was already selected, with
            // false meaning in-store.
            _selectionChangedAction?.Invoke(false);
        }

        void DoSelectCurbside()
        {
            PickupCurbSide = true;
            PickupInStore = false;
            SetAccessibilityLabels(true);
            // Mirrors DoSelectStore and passes true for curbside.
            _selectionChangedAction?.Invoke(true);
        }
    }
}
