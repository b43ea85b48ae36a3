/*
 * Holds a product or an in-cart product, together with the cart id, for personalization.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PersonalizationParameter
    {
        public Product Product { get; set; }

        public InCartProduct InCartProduct { get; set; }

        public string CartId { get; set; }
    }
}
