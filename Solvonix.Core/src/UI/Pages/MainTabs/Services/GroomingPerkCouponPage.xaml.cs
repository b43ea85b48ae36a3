using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Solvonix.Core.UI.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
    /// <summary>
    /// Grooming perk coupon page
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroomingPerkCouponPage : BaseAppPage<GroomingPerkCouponPageViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroomingPerkCouponPage"/> class.
        /// </summary>
        public GroomingPerkCouponPage()
        {
            // Builds the compiled XAML tree; the page BindingContext binds by reference to this
            // page's Model, so bindings resolve against the view model.
            InitializeComponent();
        }
    }
}
