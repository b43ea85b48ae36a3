/*
 * A list cell that holds only a bindable header title, set in the constructor and changeable
 * later.
 */
namespace Solvonix.Core
{
    public class SectionHeaderCellViewModel : BaseCellViewModel
    {
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public SectionHeaderCellViewModel(string title)
        {
            Title = title;
        }
    }
}
