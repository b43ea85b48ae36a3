/*
 * Loads the XAML layout, then passes four of its named child views, in a fixed sequence, to
 * WholeHealthDashboardItemOrderView.ViewOrder.
 */
using System.Collections.Generic;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthDashboardItemContentView : ContentView
    {
        public WholeHealthDashboardItemContentView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which assigns the named views; before it, the
            // list would hold nulls.
            WholeHealthDashboardItemOrderView.ViewOrder =
                new List<View>() { CellDetailView, ActionLink, DismissActionView, UndoLink };
        }
    }
}
