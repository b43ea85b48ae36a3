using System;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    /// <summary>
    /// The edit pet Xaml file code behind file
    /// </summary>
    public partial class EditPetPage : BaseAppPage<EditPetPageViewModel>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        [Obsolete("This constructor is depracated, please use constructor with dependency injection")]
        public EditPetPage()
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="petsLogicManager">The pets logic manager dependency injection object</param>
        /// <param name="petDetailsLogicManager">The pet details logic manager</param>
        /// <param name="petEditLogicManager">The pet edit logic manager dependency injection object</param>
        public EditPetPage(IPetsLogicManager petsLogicManager, IPetDetailsLogicManager petDetailsLogicManager, IPetEditLogicManager petEditLogicManager)
        {
            InitializeComponent();
            // This hides the Shell navigation bar and tab bar for this page only. Other pages keep
            // their own settings.
            Shell.SetNavBarIsVisible(this, false);
            Shell.SetTabBarIsVisible(this, false);
            // This applies only on iOS: when the page is pushed modally it covers the whole
            // screen.
            On<Xamarin.Forms.PlatformConfiguration.iOS>()
                .SetModalPresentationStyle(UIModalPresentationStyle.FullScreen);
            // The view model starts with IsBusy set, so anything bound to it shows the busy state
            // from the first render. It is also given this page as its first argument.
            BindingContext = new EditPetPageViewModel(this, petsLogicManager, petDetailsLogicManager, petEditLogicManager) { IsBusy = true };
        }
    }
}
