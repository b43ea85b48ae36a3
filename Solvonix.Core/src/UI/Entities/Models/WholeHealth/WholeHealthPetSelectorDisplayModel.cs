/*
 * Describes one pet button in a whole-health pet selector, or the add-pet button when IsAddPet is
 * set. None of its properties raise change notifications.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using static Solvonix.Core.Entities.Extensions.ObjectExtensions;
using static Solvonix.Core.UI.Resources.Strings.AppResources;


namespace Solvonix.Core.UI.Entities.Models.WholeHealth
{
    public class WholeHealthPetSelectorDisplayModel : ObservableObject
    {
        public string PetReltioMasterId { get; set; }

        public string PetId { get; set; }

        public string PetButtonAccessibilityText
        {
            get
            {
                // Rebuilt on every read. For the add-pet button the middle part is empty, so the
                // name is followed by ", , ".
                return $"{Name}, " + $"{(IsAddPet ? string.Empty : WholeHealthText + " " + UnselectedText)}, " + $"{ButtonText}, " + $"{DoubleTapToSelectText}";
            }
        }

        public bool IsAddPet { get; set; }

        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public bool HasImage { get; set; }

        public string PetType { get; set; }
    }
}
