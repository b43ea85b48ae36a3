/*
 * Names search targets. Each member carries an uppercase code string in its Description attribute.
 */
using System.ComponentModel;

namespace Solvonix.Core
{
    public enum SearchNavigationType
    {
        [Description("VITAL_CARE")] 
        VitalCare,
        [Description("GROOMING")] 
        Grooming
    }
}
