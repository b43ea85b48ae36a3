/*
 * A cell view model holding one title, set in the constructor; assigning Title always raises a
 * change notification, even for an unchanged value.
 */
namespace Solvonix.Core
{
    public class StoreEventsCellViewModel : BaseCellViewModel
    {
        #region Properties

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        #endregion

        public StoreEventsCellViewModel(string title)
        {
            Title = title;

        }
    }
}
