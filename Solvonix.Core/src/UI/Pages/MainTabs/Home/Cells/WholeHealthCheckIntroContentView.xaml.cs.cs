/*
 * Unwraps a WholeHealthCheckIntroDisplayModel binding context to its ContentModel and, in that
 * case only, reveals the separator and title.
 */
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.Models.Home.Cells;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthCheckIntroContentView : ContentView
    {
        public WholeHealthCheckIntroContentView()
        {
            InitializeComponent ();
        }
        
        protected override void OnBindingContextChanged()
        {
            if (this.BindingContext is WholeHealthCheckIntroDisplayModel)
            {
                // Setting BindingContext here re-enters this override with the inner model, so the
                // bindings resolve against ContentModel.
                this.BindingContext = (this.BindingContext as WholeHealthCheckIntroDisplayModel).ContentModel;
                // Other binding contexts leave both views at their XAML visibility.
                TopSeparatorView.IsVisible = true;
                TitleLabel.IsVisible = true;
            }
            
            base.OnBindingContextChanged();
        }
    }
}
