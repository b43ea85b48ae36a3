/*
 * Pairs a brand with a product name; ToString joins them with one space.
 */
namespace Solvonix.Core
{
    public class BrandAndProductName
    {
        public string Brand { get; set; }
        public string ProductName { get; set; }

        public override string ToString()
        {
            // A null part becomes empty text, so a missing brand gives a leading space.
            return Brand + " " + ProductName;
        }
    }
}
