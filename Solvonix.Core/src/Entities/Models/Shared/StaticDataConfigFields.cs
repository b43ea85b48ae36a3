using System;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.Shared
{
    /// <summary>
    /// The web addresses the app reads from the static data config fields.
    /// </summary>
    public class StaticDataConfigFields : ICachedEntity
    {
        /// <summary>Kept in the local cache under one fixed key.</summary>
        public string CacheKey => "StaticDataConfigField";

        public DateTime DateLastCached { get; set; }

        public string DogTrainingUrl { get; set; }

        public string FoodCoachUrl { get; set; }

        public string MembershipBenefitsUrl { get; set; }

        public string MembershipUrl { get; set; }

        public string VetOnlineBookingUrl { get; set; }

        public string WcsGroomingUrl { get; set; }

        public string WcsManageGroomingUrl { get; set; }
    }
}
