/*
 * Holds the header row of the pet selector list: an Edit button and an Add button. Each button has
 * a caption, a command supplied by the owning list view model, and a spoken label. Commands and
 * captions are fixed at construction, and the command properties have no setters.
 */
using MvvmCross.Commands;
namespace Solvonix.Core
{
    public class PetSelectorControlsCellViewModel : BaseCellViewModel
    {
        #region Fields

        private IMvxCommand _editCommand;
        private IMvxCommand _addCommand;
        private string _editBtnText;
        private bool _editBtnVisible;
        private string _EditBtnAccessibilityText;
        private string _addBtnText;
        private string _AddBtnAccessibilityText;

        #endregion

        #region Properties

        public IMvxCommand EditCommand
        {
            get { return _editCommand; }
        }

        public IMvxCommand AddCommand
        {
            get { return _addCommand; }
        }

        public string EditBtnText
        {
            get { return _editBtnText; }
            set { SetProperty(ref _editBtnText, value); }
        }

        public bool EditBtnVisible
        {
            get { return _editBtnVisible; }
            set { SetProperty(ref _editBtnVisible, value); }
        }

        public string EditBtnAccessibilityText
        {
            get { return _EditBtnAccessibilityText; }
            set { SetProperty(ref _EditBtnAccessibilityText, value); }
        }

        public string AddBtnText
        {
            get { return _addBtnText; }
            set { SetProperty(ref _addBtnText, value); }
        }
        public string AddBtnAccessibilityText
        {
            get { return _AddBtnAccessibilityText; }
            set { SetProperty(ref _AddBtnAccessibilityText, value); }
        }
        #endregion

        public PetSelectorControlsCellViewModel(IMvxCommand editCommand, string editText, IMvxCommand addCommand, string addText)
        {
            // Commands and captions are assigned to the fields directly instead of through the
            // property setters.
            _editCommand = editCommand;
            _addCommand = addCommand;
            _editBtnText = editText;
            _addBtnText = addText;
            // The Edit button starts hidden; only a later write to EditBtnVisible shows it.
            EditBtnVisible = false;
            // Spoken labels add " Button" to the caption, so "Add Pet" becomes "Add Pet Button".
            // An empty or null caption gives an empty label rather than " Button".
            AddBtnAccessibilityText = !string.IsNullOrEmpty(addText) ? $"{addText} Button" : "";
            EditBtnAccessibilityText = !string.IsNullOrEmpty(editText) ? $"{editText} Button" : "";
        }
    }
}
