/*
 * Intro cell at the top of the whole health list. It holds the header, intro text and pet header
 * strings set by the constructor, each exposed through a property backed by SetProperty.
 */
namespace Solvonix.Core
{
    public class WholeHealthTitleCellViewModel : BaseCellViewModel
    {
        private string _title;
        private string _text;
        private string _petHeader;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public string PetHeader
        {
            get => _petHeader;
            set => SetProperty(ref _petHeader, value);
        }

        public WholeHealthTitleCellViewModel(string title, string text, string petHeader)
        {
            Title = title;
            Text = text;
            PetHeader = petHeader;
        }
    }
}
