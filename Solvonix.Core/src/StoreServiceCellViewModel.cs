using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// One service of a store in the store's services section: its icon and title.
    /// </summary>
    public class StoreServiceCellViewModel : BaseCellViewModel
    {
        public StoreServiceCellViewModel(Properties service)
        {
            Service = service;
        }

        public Properties Service { get; }

        public string Title => Service?.Title;

        public string ImagePath => Service?.Asset?.ImageUrl;

        public string AccessibilityText { get; set; }
    }
}
