/*
 * Builds the per-item template for the pet list page, which shows each pet as a horizontal row of
 * its image and name and gives the row an accessibility name.
 */
namespace Solvonix.Core.UI.Pages.Shared.Pets
{
	using Xamarin.Forms;

	using Solvonix.Core.UI.Entities.Models.Pets;
    using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;

    /// <summary>
    /// The page for the PetList.
    /// </summary>
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
		#region Methods

        /// <summary>
        /// Builds the template that shows one pet of the list.
        /// </summary>
        private static DataTemplate CreatePetItemTemplate()
        {
            // The lambda is a factory, so each list item gets its own new views; the bindings
            // resolve against that item's binding context.
            return new DataTemplate(() =>
            {
                var petImage = new Image();
                petImage.SetBinding(Image.SourceProperty, nameof(PetListDisplayModel.ImageUrl));

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, nameof(PetListDisplayModel.Name));

                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { petImage, nameLabel }
                };
                // Screen readers take the row's name from the item's accessibility text.
                layout.SetBinding(AutomationProperties.NameProperty, nameof(PetListDisplayModel.AccessibilityText));

                return layout;
            });
        }
        #endregion
	}
}
