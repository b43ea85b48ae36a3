/*
 * Carries the chosen store's number and Vetspire location to a booking web view.
 */
namespace Solvonix.Core
{
    public class ZalrinixWebParameter
    {
        public int StoreNumber { get; set; }

        public string VetspireLocationType { get; set; }

        public int VetspireLocationId { get; set; }
    }
}
