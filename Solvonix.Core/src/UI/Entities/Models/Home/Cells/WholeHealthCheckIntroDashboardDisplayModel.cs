/*
 * Fills the shared whole-health dashboard fields from an intro item and wires its action link to a
 * handler supplied by the caller. The title, second line and third line are all marked visible
 * even when their text is null.
 */
using System;
using Solvonix.Core.Entities.Enums.CompleteCare;
using Solvonix.Core.Entities.Models.WholeHealth;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class WholeHealthCheckIntroDashboardDisplayModel : WholeHealthDashboardBaseDisplayModel
    {
        public WholeHealthCheckIntroDashboardDisplayModel(WholeHealthDashboardItem dashboardItem, Action<CompleteCareButtonActionTypes, string, string, string, string, string> buttonAction) : base(dashboardItem)
        {
            ImageUrl = dashboardItem?.ThumbnailUrl;

            Title = dashboardItem?.TitleText;
            IsTitleVisible = true;

            Line2 = dashboardItem?.Line2Text;
            IsLine2Visible = true;

            Line3 = dashboardItem?.Line3Text;
            IsLine3Visible = true;

            ActionLinkText = dashboardItem?.ActionLinkText;

            // The lambda reads the item when the link is tapped. The handler gets the item's
            // action type, id and title, the link text, an empty string and "WHD".
            ActionCommand = new Command(() =>
            {
                buttonAction?.Invoke(dashboardItem.ActionLinkActionType, dashboardItem.ActionLinkId, dashboardItem.TitleText, ActionLinkText, "", "WHD");
            });
        }
    }
}
