/*
 * Code-behind for a Xamarin.Forms page bound to ServicesSupportXFViewModel; the presentation
 * attribute wraps it in a navigation page, and its XAML is compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.Pages.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class ServicesSupportXFView : MvxContentPage<ServicesSupportXFViewModel>
    {
        public ServicesSupportXFView()
        {
            InitializeComponent();
        }
    }
}
