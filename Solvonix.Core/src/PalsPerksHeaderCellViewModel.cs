/*
 * List header row that holds only a title string, set at construction and bindable through Title.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class PalsPerksHeaderCellViewModel : BaseCellViewModel
    {
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        public PalsPerksHeaderCellViewModel(string title)
        {
            Title = title;
        }
    }
}
