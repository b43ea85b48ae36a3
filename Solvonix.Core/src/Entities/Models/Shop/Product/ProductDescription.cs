/*
 * Holds a product's description text with bullet points and related links for ProductDetails.
 */
using Solvonix.Core.Entities.Models.Shared;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class ProductDescription
    {
        public string Description { get; set; }
        public List<string> BulletList { get; set; }
        public List<Link> Links { get; set; }
    }
}
