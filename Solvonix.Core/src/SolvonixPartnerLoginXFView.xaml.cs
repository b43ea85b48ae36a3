using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class SolvonixPartnerLoginXFView : MvxContentPage<SolvonixPartnerLoginXFViewModel>
    {
        /// <summary>
        /// The login panel comes from fragment_solvonix_partner_login, and the title is bound to
        /// ViewTitle.
        /// </summary>
        public SolvonixPartnerLoginXFView()
        {
            InitializeComponent();
        }
    }
}
