namespace Solvonix.Core
{
    /// <summary>
    /// The store locator of the Android screens (map and list of stores, search, service filters).
    /// Its logic is the one of its Forms twin StoreLocatorXFViewModel; the pickup, Zalrinix and
    /// hospital locators derive from it.
    /// </summary>
    public class StoreLocatorViewModel : StoreLocatorXFViewModel
    {
        public StoreLocatorViewModel(IAggregatedServices services) : base(services)
        {
        }
    }
}
