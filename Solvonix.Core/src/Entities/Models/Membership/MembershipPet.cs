namespace Solvonix.Core.Entities.Models.Membership
{
    /// <summary>
    /// A pet as the membership service returns it, with the state of its Vital Care plan.
    /// </summary>
    public class MembershipPet
    {
        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public bool IsCompanionAnimal { get; set; }

        public bool HasVitalCare { get; set; }

        public bool HasVCPlanCanceled { get; set; }

        public bool HasVCPlanExpired { get; set; }

        public bool PreAuthFailed { get; set; }
    }
}
