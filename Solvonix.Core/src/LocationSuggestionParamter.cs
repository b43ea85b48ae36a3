/*
 * Carries location suggestion strings, matching shipping addresses, and the source that produced
 * them.
 */
using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class LocationSuggestionParamter
    {
        public List<string> Suggestions { get; set; }

        public List<ShippingAddrress> ShippingAddrressList { get; set; } 

        public LocationSuggestionSource Source { get; set; }
    }
}
