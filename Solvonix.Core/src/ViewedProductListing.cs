using System;

using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Viewed listings count as equal when their family ids match ignoring case.
    /// </summary>
    public class ViewedProductListing : ProductListing, ICachedEntity<string>, IEquatable<ViewedProductListing>
    {
        public bool Equals(ViewedProductListing other)
        {
            // A null other throws.
            return ProductFamilyId.Equals(other.ProductFamilyId, StringComparison.CurrentCultureIgnoreCase);
        }

        public override bool Equals(object obj)
        {    
            if (!(obj is ViewedProductListing))
            {
                return false;
            }

            return Equals(obj as ViewedProductListing);
        }

        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(ProductFamilyId ?? string.Empty);
        }
    }
}
