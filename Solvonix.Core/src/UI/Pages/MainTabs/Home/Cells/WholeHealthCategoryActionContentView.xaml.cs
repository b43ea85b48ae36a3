/*
 * Loads this view's XAML, then gives WholeHealthCategoryView.ViewOrder a list holding
 * ActionContainer followed by ActionButton.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth;
using Solvonix.Core.UI.Entities.Models.WholeHealth.Cells;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthCategoryActionContentView : ContentView
    {
        public WholeHealthCategoryActionContentView()
        {
            // This must run before the list is built, because it loads the elements that the list
            // refers to.
            InitializeComponent();
            WholeHealthCategoryView.ViewOrder = new List<View> { ActionContainer, ActionButton };
        }
    }
}
