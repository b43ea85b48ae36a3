namespace Solvonix.Core
{
    /// <summary>
    /// Store picker for a vet hospital visit: lists the stores with a hospital (Vetspire) and closes
    /// with the chosen one like the Zalrinix picker.
    /// </summary>
    public class HospitalStoreLocatorViewModel : ZalrinixStoreLocatorViewModel
    {
        public HospitalStoreLocatorViewModel(IAggregatedServices services) : base(services)
        {
            ViewTitle = "Find a Hospital";
        }

        public override bool IsZalrinixSearch => false;

        public override bool IsVetspireSearch => true;
    }
}
