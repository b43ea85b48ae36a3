using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The spa club punch card was reloaded; carries the previous rewards.
    /// </summary>
    public class SpaClubPunchChangedMessage : BaseMvxMessage<List<SpaClubPunch>>
    {
        public SpaClubPunchChangedMessage(object sender, List<SpaClubPunch> previousAwards) : base(sender, previousAwards)
        {
        }
    }
}
