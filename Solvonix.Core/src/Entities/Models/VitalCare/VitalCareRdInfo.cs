/*
 * The same shape as VitalCareItem with the properties in a different order: a title, link text, an
 * action type and an action id, with no logic.
 */
using Solvonix.Core.Entities.Enums.CompleteCare;

namespace Solvonix.Core.Entities.Models.VitalCare
{
    public class VitalCareRdInfo
    {
        public string Title { get; set; }
        public string LinkText { get; set; }
        public CompleteCareButtonActionTypes LinkActionType { get; set; }
        public string LinkActionId { get; set; }
    }
}
