/*
 * Backs an expandable row. Its toggle command flips the expanded state, swaps the arrow image to
 * match, and reports the new state to the callback given at construction. Expanded and ArrowImage
 * raise change notifications on every set, even when the value is unchanged.
 */
using MvvmCross.Commands;
using System;

namespace Solvonix.Core
{
    public class RxAddEditPetCellViewModel : BaseCellViewModel
    {
       
        private bool _expanded;
        public bool Expanded { get => _expanded; set { _expanded = value; RaisePropertyChanged(() => Expanded); } }

        private string  _arrowImage;
        public string ArrowImage { get => _arrowImage; set { _arrowImage = value; RaisePropertyChanged(() => ArrowImage); } }

        public IMvxCommand ToggleCommand { get; private set; }

        public RxAddEditPetCellViewModel(Action<bool> toggleExpanded)
        {
            // Starts pointing down to match Expanded, which begins false. SetImage keeps the two
            // in step after each toggle.
            ArrowImage = ImageStrings.btn_arrow_down;

            ToggleCommand = new MvxCommand(() =>
            {
                // The state flips first, so the arrow and the callback both see the new value.
                Expanded = !Expanded;
                SetImage();
                toggleExpanded(Expanded);
            });
        }

        private void SetImage()
        {
            ArrowImage = Expanded ? ImageStrings.btn_arrow_up : ImageStrings.btn_arrow_down;
        }
    }
}
