namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// An address as its row shows it: the name, the street line and city, state and zip.
    /// </summary>
    public class AddressInfoItemDisplayModel
    {
        public string NameText { get; set; }
        public string AddressLine1 { get; set; }
        public string CityStateZip { get; set; }
    }
}
