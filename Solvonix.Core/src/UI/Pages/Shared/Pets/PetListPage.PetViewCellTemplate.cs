/*
 * Builds the pet list's row template: each row is a horizontal image and name label bound to a
 * PetListDisplayModel item.
 */
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
        private static DataTemplate CreatePetTemplate()
        {
            // The factory runs for each cell created, so every row gets its own views; bindings
            // resolve against that row's item.
            return new DataTemplate(() =>
            {
                var image = new Image();
                image.SetBinding(Image.SourceProperty, nameof(PetListDisplayModel.ImageUrl));

                var name = new Label();
                name.SetBinding(Label.TextProperty, nameof(PetListDisplayModel.Name));

                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { image, name }
                };
                // Gives the whole row an accessible name from AccessibilityText.
                layout.SetBinding(AutomationProperties.NameProperty, nameof(PetListDisplayModel.AccessibilityText));

                return new ViewCell { View = layout };
            });
        }
    }
}
