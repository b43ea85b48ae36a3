/*
 * Builds the view for each FAQ entry on the quiz landing page: an expander whose header and body
 * show the entry's header and description, and whose expansion state and tap command bind to the
 * entry.
 */
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;


namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        /// <summary>
        /// The expression body returns a new DataTemplate on every read; its bindings give only
        /// paths, so they resolve against whatever item becomes each view's BindingContext.
        /// </summary>
        private DataTemplate FaqItemTemplate => new DataTemplate(() =>
        {
            var header = new Label();
            header.SetBinding(Label.TextProperty, nameof(FreshPetFAQItem.PrimaryHeader));
            // Screen readers announce ReaderText instead of the visible header text.
            header.SetBinding(AutomationProperties.NameProperty, nameof(FreshPetFAQItem.ReaderText));

            var description = new Label();
            description.SetBinding(Label.TextProperty, nameof(FreshPetFAQItem.Description));

            var expander = new Expander
            {
                Header = header,
                Content = description
            };
            // OneWay, so the expander starts in the item's state; a tap toggles the expander, and
            // HandleExpansion toggles the item and its reader text to match.
            expander.SetBinding(Expander.IsExpandedProperty, nameof(FreshPetFAQItem.IsExpanded), BindingMode.OneWay);
            // Tapping runs the entry's HandleExpansion.
            expander.SetBinding(Expander.CommandProperty, nameof(FreshPetFAQItem.HandleExpansion), BindingMode.OneWay);

            return expander;
        });
    }
}
