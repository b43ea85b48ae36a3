/*
 * Backs the header row of the punch list, holding one title that notifies bindings when set.
 */
namespace Solvonix.Core
{
    public class SpaClubPunchHeaderCellViewModel : BaseCellViewModel
    {
        private string _Title;

        public string Title
        {
            get => _Title;
            set => SetProperty(ref _Title, value);
        }

        public SpaClubPunchHeaderCellViewModel(string title)
        {
            Title = title;
        }
    }
}
