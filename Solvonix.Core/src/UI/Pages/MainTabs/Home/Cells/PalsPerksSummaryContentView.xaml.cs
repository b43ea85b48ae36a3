/*
 * Loads this view's compiled XAML layout, then gives one of its elements a fixed order of four of
 * its labels.
 */
using System.Collections.Generic;
using Solvonix.Core.UI.Entities.Models.Home.Cells;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsPerksSummaryContentView
    {
        public PalsPerksSummaryContentView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the named XAML elements; before that
            // call these fields are still null.
            PalsPerksSummaryOrderView.ViewOrder = new List<Xamarin.Forms.View>
            {
                RewardsLabel,
                TitleLabel,
                SubtitleLabel,
                LinkLabel
            };
        }
    }
}
