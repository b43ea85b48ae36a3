/*
 * Spa club enrollment state, with current punches and previous coupons, plus two optional buttons,
 * each with a display flag, label and action type.
 */
using Solvonix.Core.Entities.Enums.Services;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Services
{
    public class SpaClubResponse
    {
        public bool Enrolled { get; set; }
        public List<SpaClubPunch> Punches { get; set; }
        public List<SpaClubPunch> PreviousCoupons { get; set; }
        public bool Button1Displayed { get; set; }
        public string Button1Text { get; set; }
        public GroomingPerkPunchCardButtonActionType Button1ActionType { get; set; }
        public bool Button2Displayed { get; set; }
        public string Button2Text { get; set; }
        public GroomingPerkPunchCardButtonActionType Button2ActionType { get; set; }
    }
}
