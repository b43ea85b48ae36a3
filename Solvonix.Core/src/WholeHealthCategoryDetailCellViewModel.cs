/*
 * Detail cell that holds a check's category, answer and description, all set once by the
 * constructor. Each setter goes through SetProperty so that bound views are told about changes.
 */
namespace Solvonix.Core
{
    public class WholeHealthCategoryDetailCellViewModel : BaseCellViewModel
    {
        private string _category;
        private string _answer;
        private string _description;
        public string Category
        {
            get => _category; set => SetProperty(ref _category, value);
        }

        public string Answer
        {
            get => _answer; set => SetProperty(ref _answer, value);
        }

        public string Description
        {
            get => _description; set => SetProperty(ref _description, value);
        }
        public WholeHealthCategoryDetailCellViewModel(string category, string answer, string description)
        {
            Category = category;
            Answer = answer;
            Description = description;
        }
    }
}
