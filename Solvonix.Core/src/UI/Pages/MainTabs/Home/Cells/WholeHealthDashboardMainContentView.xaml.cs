/*
 * Draws two connector lines, LeftLine and RightLine, from a shared start point to a point beside
 * the circular bar on each side. Whenever the view is given a positive width, both lines are
 * recomputed from the current sizes of grids and bars named in the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthDashboardMainContentView : ContentView
    {
        public WholeHealthDashboardMainContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The end point is offset left of the start and lower by a fraction of the profile height
        /// plus half the bar grid. It is then adjusted by quarters of the bar size and stroke.
        /// </summary>
        private void CalculateLeftLinePoints()
        {
            // For example, a 300-wide PetSummaryGrid and a 90-high PetProfileGrid give a start of
            // (150, 30).
            var pointStart = new Point()
            {
                X = PetSummaryGrid.Width / 2,
                Y = PetProfileGrid.Height / 3
            };

            var pointEnd = new Point()
            {
                X = pointStart.X - PetProfileGrid.Width / 2 - LeftCircularBarGrid.Width / 2 + LeftCircularBar.Width / 4 + LeftCircularBar.StrokeWidth / 4,
                Y = pointStart.Y + PetProfileGrid.Height * 0.6666666865348816 + LeftCircularBarGrid.Height / 2 - LeftCircularBar.Height / 4
            };

            LeftLine.Points = new PointCollection { pointStart, pointEnd };

        }

        private void CalculateRightLinePoints()
        {
            var pointStart = new Point()
            {
                X = PetSummaryGrid.Width / 2,
                Y = PetProfileGrid.Height / 3
            };

            // This mirrors the left end point: the horizontal offsets flip sign and the vertical
            // formula is unchanged.
            var pointEnd = new Point()
            {
                X = pointStart.X + PetProfileGrid.Width / 2 + RightCircularBarGrid.Width / 2 - RightCircularBar.Width / 4 - RightCircularBar.StrokeWidth / 4,
                Y = pointStart.Y + PetProfileGrid.Height * 0.6666666865348816 + RightCircularBarGrid.Height / 2 - RightCircularBar.Height / 4
            };

            RightLine.Points = new PointCollection { pointStart, pointEnd };

        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // A zero or negative width skips the update and keeps the previous points.
            if (width > 0)
            {
                CalculateLeftLinePoints();
                CalculateRightLinePoints();
            }
            
        }
    }
}
