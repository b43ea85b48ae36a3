using Solvonix.Core.Entities.Enums.PalsPerks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// Which perk's rewards to show, and for which Pals member.
    /// </summary>
    public class PalsPerksParameter
    {
        public PalsPerksParameter(PerkType perkType, string palsId)
        {
            PerkType = perkType;
            PalsId = palsId;
        }

        public PerkType PerkType { get; }

        public string PalsId { get; }
    }
}
