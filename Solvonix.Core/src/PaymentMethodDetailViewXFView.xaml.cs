using MvvmCross;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    /// <summary>
    /// Xaml view for payment card details
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class PaymentMethodDetailViewXFView : MvxContentPage<PaymentMethodDetailXFViewModel>
    {
        /// <summary>
        /// Constructs the payment card details
        /// </summary>
        public PaymentMethodDetailViewXFView()
        {
            // Loads the compiled XAML, which only hosts fragment_payment_detail; that content and
            // this page are kept out of the accessibility tree, so screen readers rely on what the
            // fragment itself exposes.
            InitializeComponent();
        }
    }
}
