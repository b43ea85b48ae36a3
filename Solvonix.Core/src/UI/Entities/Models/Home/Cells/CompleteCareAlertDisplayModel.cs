/*
 * Holds the alert text for a home-screen care cell; the constructor sets it once, and later writes
 * go through the base class's SetProperty.
 */
namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class CompleteCareAlertDisplayModel : HomePetsBaseDisplayModel
    {
        private string _alertText;

        public CompleteCareAlertDisplayModel(string text)
        {
            AlertText = text;
        }

        public string AlertText
        {
            get => _alertText;
            set => SetProperty(ref _alertText, value);
        }
    }
}
