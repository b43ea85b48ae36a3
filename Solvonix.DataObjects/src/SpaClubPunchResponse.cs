using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Spa club enrollment flag with current punches and earlier coupons.
    /// </summary>
    public class SpaClubPunchResponse
    {
        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool Enrolled { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<SpaClubPunch> Punches { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<SpaClubPunch> PreviousCoupons { get; set; }
    }
}
