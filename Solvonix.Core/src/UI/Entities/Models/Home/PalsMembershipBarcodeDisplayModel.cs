/*
 * Plain data holder for the loyalty barcode card: the reward number and its screen-reader form,
 * the membership name, the member-since text and a Vital Care flag.
 */
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Home
{
    public class PalsMembershipBarcodeDisplayModel : ObservableObject
    {
        public string PalsRewardNumber { get; set; }
        public string PalsRewardNumberAccessibility { get; set; }
        public string MembershipName { get; set; }
        public string MemberSince { get; set; }
        public bool IsVitalCareMember { get; set; }
    }
}
