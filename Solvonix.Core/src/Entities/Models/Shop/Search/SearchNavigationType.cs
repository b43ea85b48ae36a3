/*
 * Search navigation targets, each carrying an uppercase Description string.
 */
using System.ComponentModel;

namespace Solvonix.Core.Entities.Models.Shop.Search
{
    public enum SearchNavigationType
    {
        [Description("VITAL_CARE")]
        VitalCare,
        [Description("GROOMING")]
        Grooming,
    }
}
