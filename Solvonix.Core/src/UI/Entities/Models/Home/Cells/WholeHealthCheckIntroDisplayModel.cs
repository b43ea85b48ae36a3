/*
 * Home-list cell that only carries a whole-health intro dashboard model, which is set once at
 * construction for the cell's content to bind.
 */
namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class WholeHealthCheckIntroDisplayModel : HomePetsBaseDisplayModel
    {
        public WholeHealthCheckIntroDisplayModel(WholeHealthCheckIntroDashboardDisplayModel contentModel)
        {
            ContentModel = contentModel;
        }

        public WholeHealthCheckIntroDashboardDisplayModel ContentModel { get; }
    }
}
