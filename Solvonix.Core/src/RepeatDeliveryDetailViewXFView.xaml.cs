/*
 * A Xamarin.Forms page bound to RepeatDeliveryDetailViewXFViewModel, which MvvmCross shows inside
 * a navigation page, with its XAML compiled ahead of time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class RepeatDeliveryDetailViewXFView : MvxContentPage<RepeatDeliveryDetailViewXFViewModel>
    {
        public RepeatDeliveryDetailViewXFView()
        {
            // Builds the layout from the XAML, so named controls stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
