/*
 * Names a profile section to open, with an optional string parameter for it; TargetViewModel
 * defaults to None.
 */
namespace Solvonix.Core
{
    public class ProfileParameter
    {
        public enum Target
        {
            None,
            PalsRewards,
            LegalInfo,
            RepeatDelivery,
            VitalCare,
            Inbox
        }

        public Target TargetViewModel { get; set; }
        public string TargetViewModelParamter { get; set; }
    }
}
