/*
 * Code-behind for a compiled Xamarin.Forms XAML page, which MvvmCross shows inside a navigation
 * page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Solvonix.SAL;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentationAttribute(WrapInNavigationPage = true)]
    public partial class OrderDetailXFView
    {
        public OrderDetailXFView()
        {
            // Builds the controls declared in the XAML, so it must run before any of them are
            // used.
            this.InitializeComponent();
        }
    }
}
