/*
 * Pairs a partner id string with a numeric store id.
 */
namespace Solvonix.Core
{
    public class StoreInfo
    {
        public string PartnerId { get; set; }

        public int StoreId { get; set; }
    }
}
