namespace Solvonix.Core.Entities.Models.PalsRewards
{
    /// <summary>
    /// A perk's rewards reply; the supplies perk carries its learn-more copy.
    /// </summary>
    public class PerksResponse
    {
        public LearnMoreSuppliesPerks LearnMoreSuppliesPerk { get; set; }
    }
}
