/*
 * Check-box cell view model that keeps a title, a checked state and a screen-reader description,
 * and reports changes of the checked state to a callback given at construction. Toggling through
 * SelectionChangedCommand goes through the IsChecked setter, so the accessibility text and the
 * callback follow every toggle. RdCheckCellViewModel adds nothing and passes its arguments
 * straight through.
 */
using System;
using MvvmCross.Commands;
namespace Solvonix.Core
{
    public class RdCheckCellViewModel : CheckCellViewModel
    {
        public RdCheckCellViewModel(string title, bool isChecked, Action<bool> selectionChanged) : base(title, isChecked, selectionChanged)
        {
        }
    }
    
    public class CheckCellViewModel : BaseCellViewModel
    {
        string _title;
        Action<bool> _selectionChanged;
        bool _isChecked;
        string _checkCellAccessibilityText;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Is the control checked
        /// </summary>
        /// <value><c>true</c> if is checked; otherwise, <c>false</c>.</value>
        public bool IsChecked
        {
            get => _isChecked;
            // The callback runs on every assignment, even when the value is unchanged, because it
            // does not depend on what SetProperty returns.
            set
            {
                SetProperty(ref _isChecked, value);
                SetAccessibility();
                _selectionChanged?.Invoke(value);
            }
        }

        private IMvxCommand _selectionChangedCommand;

        /// <summary>
        /// Gets the selection changed command.
        /// </summary>
        /// <value>The selection changed command.</value>
        public IMvxCommand SelectionChangedCommand => _selectionChangedCommand ??
                                                      (_selectionChangedCommand = new MvxCommand(() =>
                                                      {
                                                          IsChecked = !IsChecked;
                                                      }));

        public string CheckCellAccessibilityText
        {
            get => _checkCellAccessibilityText;
            set => SetProperty(ref _checkCellAccessibilityText, value);
        }

        public CheckCellViewModel(string title, bool isChecked, Action<bool> selectionChanged)
        {
            Title = title;
            // IsChecked is assigned before _selectionChanged is stored, so the initial state never
            // reaches the callback.
            IsChecked = isChecked;
            _selectionChanged = selectionChanged;
            
            SetAccessibility();
        }

        private void SetAccessibility()
        {
            // For title "Email" in the checked state, this gives "Checked, , Email ,Tick box
            // ,Double tap to toggle".
            CheckCellAccessibilityText = $"{(IsChecked ? "Checked," : "Not Checked,")} , {Title} ,Tick box ,Double tap to toggle";
        }
    }

}
