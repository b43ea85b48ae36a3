/*
 * Wraps the list of donation choices under the FieldOptions name.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class DonationOptions
    {
        public List<DonationOption> FieldOptions { get; set; }
    }
}
