/*
 * Builds this view from its XAML markup at runtime and binds the named elements of that markup to
 * fields, while keeping two templates that produce category and dismissed section views.
 */
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthDashboardMainContentView : global::Xamarin.Forms.ContentView
    {
        /// <summary>
        /// Static, so one template is shared by every instance of this view; each time the template
        /// is used, its factory builds a fresh category section view.
        /// </summary>
        private static readonly DataTemplate CategorySectionTemplate =
            new DataTemplate(() => new WholeHealthDashboardCategorySectionContentView());

        private static readonly DataTemplate DismissedSectionTemplate =
            new DataTemplate(() => new WholeHealthDashboardDismissedSectionContentView());

        /// <summary>
        /// Must run before any of the fields below are read, since it is what assigns them.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // Loading comes first because FindByName searches the name scope that loading the
            // markup creates.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(WholeHealthDashboardMainContentView));
            // Each string must match an x:Name in the markup.
            this.PetSummaryGrid = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Grid>(this, "PetSummaryGrid");
            this.LeftLine = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Shapes.Polyline>(this, "LeftLine");
            this.RightLine = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Shapes.Polyline>(this, "RightLine");
            this.PetProfileGrid = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Grid>(this, "PetProfileGrid");
            this.LeftCircularBarGrid = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Grid>(this, "LeftCircularBarGrid");
            this.LeftCircularBar = Xamarin.Forms.NameScopeExtensions.FindByName<CircularProgressBar>(this, "LeftCircularBar");
            this.RightCircularBarGrid = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Grid>(this, "RightCircularBarGrid");
            this.RightCircularBar = Xamarin.Forms.NameScopeExtensions.FindByName<CircularProgressBar>(this, "RightCircularBar");
        }
    }
}
