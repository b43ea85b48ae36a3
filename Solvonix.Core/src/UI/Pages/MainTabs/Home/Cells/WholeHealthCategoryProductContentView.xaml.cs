/*
 * Builds a XAML-defined content view and gives WholeHealthCategoryView.ViewOrder its product
 * container and two links, in that order.
 */
using Solvonix.Core.UI.Entities.Models.WholeHealth.Cells;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WholeHealthCategoryProductContentView : ContentView
    {
        public WholeHealthCategoryProductContentView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates these named elements; before that
            // call they are null, so the list would hold nulls.
            WholeHealthCategoryView.ViewOrder = new List<View>()
            {
                ProductContainer,
                ViewAllLink,
                ShopNowLink
            };
        }
    }
}
