/*
 * Lists membership redirection targets; AboutYourVitalCarePlan is the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
    public enum MembershipRedirectionOption
    {
        AboutYourVitalCarePlan,
        UpdatePaymentMethod,
        ReactiveMembershipPlan
    }
}
