/*
 * A MvvmCross Forms page bound to PalsRewardOfferListXFViewModel, shown inside a navigation page,
 * with its layout built from compiled XAML.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class PalsRewardOfferListXFView : MvxContentPage<PalsRewardOfferListXFViewModel>
    {
        public PalsRewardOfferListXFView()
        {
            // Builds the XAML-declared layout; named elements from the markup are null until this
            // call runs.
            InitializeComponent();
        }
    }
}
