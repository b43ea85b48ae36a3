using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.PalsRewards
{
    /// <summary>
    /// The supplies perk's learn-more copy: image, title, body lines and the offer's date range.
    /// </summary>
    public class LearnMoreSuppliesPerks
    {
        public string SpLearnMoreImageUrl { get; set; }
        public string SpPdpLearnMoreTitle { get; set; }
        public List<string> SpPdpLearnMoreBodyText1 { get; set; }
        public string SpPdpLearnMoreBodyText2 { get; set; }
        public string SpLearnMoreDateRange { get; set; }
    }
}
