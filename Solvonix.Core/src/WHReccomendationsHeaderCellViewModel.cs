/*
 * Header cell for a group of recommendations. The constructor sets Title to "RECOMMENDATION:", or
 * to "RECOMMENDATIONS:" when isPlural is true.
 */
namespace Solvonix.Core
{
    public class WHReccomendationsHeaderCellViewModel : BaseCellViewModel
    {
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        public WHReccomendationsHeaderCellViewModel(bool isPlural = false)
        {
            Title = "RECOMMENDATION" + (isPlural ? "S:" : ":");
        }
    }
}
