using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    /// <summary>
    /// Check box paired with a text entry. Toggling the box always clears the entry.
    /// </summary>
    public class CheckBoxEntryCellViewModel :BaseCellViewModel
    {
        private bool _isChecked;

        /// <summary>
        /// is the control checked
        /// </summary>
        /// <value><c>true</c> if is checked; otherwise, <c>false</c>.</value>
        public bool IsChecked
        {
            get { return _isChecked;  }
            set
            {
				_isChecked = value;
				RaisePropertyChanged(() => IsChecked);
            }
        }
        
        /// <summary>
        /// A reference to the entry box because it's bound to the respond in CheckEntryBox.IsEnabled. Please don't remove.
        /// </summary>
        public EntryCellViewModel OtherEntry { get; set; }

        private IMvxCommand _selectionChangedCommand;
        
        /// <summary>
        /// Command when the switch changes
        /// </summary>
        /// <value>The selection changed command.</value>
        public IMvxCommand SelectionChangedCommand
        {
            get
            {
                // The command is created once and then cached.
                return _selectionChangedCommand ?? (_selectionChangedCommand = new MvxCommand(() =>
                {
                    IsChecked = !IsChecked;
                    // Clears the entry on every toggle, both when checking and when unchecking.
                    OtherEntry.Value = string.Empty;
                }));
            }
        }
        /// <summary>
        /// Starts checked exactly when the initial value is non-empty.
        /// </summary>
        public CheckBoxEntryCellViewModel(string value)
        {
            OtherEntry = new EntryCellViewModel(string.Empty)
            {
                Value = value
            };
            
            IsChecked = !string.IsNullOrEmpty(value);
            
        }
    }
}
