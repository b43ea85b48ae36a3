using System;

using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Viewed listings count as equal when their family ids match ignoring case, or when one
    /// contains the other (case-sensitive).
    /// </summary>
    public class ViewedProductListing : ProductListing, ICachedEntity<string>, IEquatable<ViewedProductListing>
    {
        public bool Equals(ViewedProductListing other)
        {
            // For example, "123" and "1234" compare equal by containment. A null other throws.
            var contains = ProductFamilyId.Contains(other.ProductFamilyId);
            if (!contains)
            {
                contains = other.ProductFamilyId.Contains(ProductFamilyId);
            }
            return ProductFamilyId.Equals(other.ProductFamilyId, StringComparison.CurrentCultureIgnoreCase) || contains;
        }

        public override bool Equals(object obj)
        {    
            if (!(obj is ViewedProductListing))
            {
                return false;
            }

            return Equals(obj as ViewedProductListing);
        }
    }
}
