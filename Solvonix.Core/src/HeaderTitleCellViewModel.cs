/*
 * Holds a header cell's title. The setter assigns the field and always raises a change
 * notification, even when the value is unchanged.
 */
using System.Linq.Expressions;
using Humanizer;

namespace Solvonix.Core
{
    public class HeaderTitleCellViewModel : BaseCellViewModel
    {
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

        public HeaderTitleCellViewModel(string title)
        {
            Title = title;
        }
    }
}
