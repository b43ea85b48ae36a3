/*
 * A titled link whose action is described by a CompleteCare action type plus an id string. It
 * holds no logic.
 */
using Solvonix.Core.Entities.Enums.CompleteCare;

namespace Solvonix.Core.Entities.Models.VitalCare
{
    public class VitalCareItem
    {
        public string Title { get; set; }
        public string LinkText { get; set; }
        public string LinkActionId { get; set; }
        public CompleteCareButtonActionTypes LinkActionType { get; set; }
    }
}
