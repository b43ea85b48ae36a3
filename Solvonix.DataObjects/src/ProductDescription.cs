/*
 * Product description text with a bullet list and related links.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class ProductDescription
    {
        public string Description { get; set; }
        public List<string> BulletList { get; set; }
        public List<Link> Links { get; set; }
    }
}
