/*
 * Holds the description text for a home-screen care cell; the constructor sets it once, and later
 * writes go through the base class's SetProperty.
 */
namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class CompleteCareDescriptionDisplayModel : HomePetsBaseDisplayModel
    {
        private string _description;

        public CompleteCareDescriptionDisplayModel(string description)
        {
            Description = description;
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }
    }
}
