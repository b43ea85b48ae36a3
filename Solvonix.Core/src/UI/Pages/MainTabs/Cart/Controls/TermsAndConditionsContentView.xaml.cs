/*
 * Code-behind for a XAML-defined content view, whose markup is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsAndConditionsContentView : ContentView
    {
        public TermsAndConditionsContentView()
        {
            // Builds the elements declared in the paired XAML; named children are null until this
            // runs.
            InitializeComponent();
        }
    }
}
