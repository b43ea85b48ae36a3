using System;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.CompleteCare
{
    /// <summary>
    /// The member's rewards progress: grooming and nutrition counts toward their rewards, the
    /// points still needed and the rewards available.
    /// </summary>
    public class CompleteCareMembership : ICachedEntity
    {
        /// <summary>Kept in the local cache under one fixed key.</summary>
        public string CacheKey => "MembershipData";

        public DateTime DateLastCached { get; set; }

        public bool IsVitalCareMember { get; set; }

        public int GroomingCompleted { get; set; }

        public int GroomingTarget { get; set; }

        public string GroomingReward { get; set; }

        public int NutritionCompleted { get; set; }

        public int NutritionTarget { get; set; }

        public string NutritionReward { get; set; }

        public double PercentToNextReward { get; set; }

        public int PointsToNextReward { get; set; }

        public decimal RewardsAvailable { get; set; }

        public string UpgradeLinkText { get; set; }
    }
}
