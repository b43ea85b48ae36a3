/*
 * Plain data holder for a pet card: the linked CompleteCarePet, two image paths with a
 * double-image flag, a fallback image, and description and profile texts. None of its properties
 * raise change notifications.
 */
using Solvonix.Core.Entities.Models.CompleteCare;
using Xamarin.CommunityToolkit.ObjectModel;
using CompleteCarePet = Solvonix.DataObjects.CompleteCarePet;

namespace Solvonix.Core.UI.Entities.Models.Home
{
    public class PetDisplayModel : ObservableObject
    {
        public CompleteCarePet CompleteCarePet { get; set; }

        public string PetImage1 { get; set; }
        public string PetImage2 { get; set; }
        public string Description { get; set; }
        public bool IsDoubleImageVisible { get; set; }
        public string PetProfileText { get; set; }
        public string FallbackImage { get; set; }
    }
}
