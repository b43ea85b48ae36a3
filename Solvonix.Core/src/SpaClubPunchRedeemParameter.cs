/*
 * Wraps a spa club punch with two flags telling where redemption started.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class SpaClubPunchRedeemParameter
	{
		public bool IsFromPunchCard { get; set; }
		public bool IsFromPreviousRewards { get; set; }
		public SpaClubPunch PunchItem { get; set; }

		/// <summary>
		/// The flags are always set as opposites, and the default marks punch-card origin.
		/// </summary>
		public SpaClubPunchRedeemParameter(SpaClubPunch punch, bool isFromPunchCard = true)
		{
			PunchItem = punch;
			IsFromPunchCard = isFromPunchCard;
			IsFromPreviousRewards = !isFromPunchCard;
		}
	}


}
