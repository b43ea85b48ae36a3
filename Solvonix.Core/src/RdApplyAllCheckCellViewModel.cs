/*
 * Shows two checkboxes in one cell that choose which rewards apply to the next repeat delivery.
 * Each box has a bool, a command that flips it, an accessibility text and an owner callback.
 * Setting either bool rebuilds both accessibility texts and then passes the new value to that
 * box's callback. The constructor writes the backing fields directly, so the callbacks are not
 * called for the starting values.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;

namespace Solvonix.Core
{
    public class RdApplyAllCheckCellViewModel : BaseCellViewModel
    {
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        private string _palsLabel;
        public string PalsLabel
        {
            get => _palsLabel;
            set => SetProperty(ref _palsLabel, value);
        }

        private string _nutritionLabel;
        public string NutrtionLabel
        {
            get => _nutritionLabel;
            set => SetProperty(ref _nutritionLabel, value);
        }

        /// <summary>
        /// May be null; receives the new state after each set of IsPalsChecked.
        /// </summary>
        private Action<bool> _palsSelectionChanged;

        private bool _isPalsChecked;
        public bool IsPalsChecked
        {
            get => _isPalsChecked;
            set
            {
                // SetProperty's result is ignored, so the accessibility refresh and the callback
                // run on every set, even when the value is unchanged.
                SetProperty(ref _isPalsChecked, value);
                SetAccessibility();
                _palsSelectionChanged?.Invoke(value);
            }
        }

        private string _palsAccessibilityText;
        public string PalsAccessibilityText
        {
            get => _palsAccessibilityText;
            set => SetProperty(ref _palsAccessibilityText, value);
        }
        private string _nutritionAccessibilityText;
        public string NutritionAccessibilityText
        {
            get => _nutritionAccessibilityText;
            set => SetProperty(ref _nutritionAccessibilityText, value);
        }

        private IMvxCommand _palsSelectionChangedCommand;
        /// <summary>
        /// Toggles through the property rather than the field, so the accessibility update and the
        /// callback both run.
        /// </summary>
        public IMvxCommand PalsSelectionChangedCommand => _palsSelectionChangedCommand ?? (_palsSelectionChangedCommand = new MvxCommand(() => IsPalsChecked = !IsPalsChecked));

        private Action<bool> _nutritionSelectionChanged;

        private bool _isNutritionChecked;
        public bool IsNutritionChecked
        {
            get => _isNutritionChecked;
            set
            {
                SetProperty(ref _isNutritionChecked, value);
                SetAccessibility();
                _nutritionSelectionChanged?.Invoke(value);
            }
        }

        private IMvxCommand _nutritionSelectionChangedCommand;
        public IMvxCommand NutritionSelectionChangedCommand => _nutritionSelectionChangedCommand ?? (_nutritionSelectionChangedCommand = new MvxCommand(() => IsNutritionChecked = !IsNutritionChecked));

        public RdApplyAllCheckCellViewModel(bool isPalsChecked, bool isNutritionChecked, Action<bool> palsSelectionChanged, Action<bool> nutrtionSelectionChanged)
        {
            // Writing fields instead of properties keeps the callbacks from firing during
            // construction.
            _isPalsChecked = isPalsChecked;
            _isNutritionChecked = isNutritionChecked;
            _palsSelectionChanged = palsSelectionChanged;
            _nutritionSelectionChanged = nutrtionSelectionChanged;
            Title = "Apply all available rewards on my next Repeat Delivery";
            PalsLabel = "Pals Rewards";
            NutrtionLabel = "Nutrition Perk";
            // Needed because the field writes above skip the setters that would otherwise build
            // the accessibility texts.
            SetAccessibility();
        }

        private void SetAccessibility()
        {
            // With Pals checked this gives "Checked, , Pals Rewards ,Tick box ,Double tap to
            // toggle".
            PalsAccessibilityText = (IsPalsChecked ? "Checked," : "Not Checked,") + " , " + PalsLabel + " ,Tick box ,Double tap to toggle";
            NutritionAccessibilityText = (IsNutritionChecked ? "Checked," : "Not Checked,") + " , " + NutrtionLabel + " ,Tick box ,Double tap to toggle";
        }
    }
}
