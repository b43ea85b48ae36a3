/*
 * Options for pet screens: the pet, new image bytes, and flags for the flow that opened the
 * screen. CameFromParameter turns three complete-care button flags into a source tag.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PetParameter
    {
        public Pet Pet { get; set; }

        public byte[] NewPetImageData { get; set; }

        public bool HasExactWeight { get; set; }

		public bool IsOnBoarding { get; set; }

        public bool IsPetSelector { get; set; }

        public bool IsCompleteCare { get; set; }

        public bool ShouldShowMainViewModel { get; set; }

        public bool IsPetProfile { get; set; }

        public bool IsPetProfileImage { get; set; }

        public bool IsUserSignup { get; set; }

		public bool IsRx { get; set; }

		public Product Product { get; set; }

        public bool IsCompleteCarePawPlusButton { get; set; }

        public bool IsCompleteCareCarouselAddPetButton { get; set; }

        public bool IsCompleteCareGuestAddPetButton { get; set; }

        public string CameFromParameter
        {
            get
            {
                // The checks run in order, so when several flags are set the paw-plus tag wins,
                // then carousel, then guest; with none set the result is null.
                if(IsCompleteCarePawPlusButton)
                {
                    return "cc-paw-plus";
                }
                else if (IsCompleteCareCarouselAddPetButton)
                {
                    return "cc-carousel-add-pet";
                }
                else if (IsCompleteCareGuestAddPetButton)
                {
                    return "cc-guest-add-pet";
                }
                return null;
            }
        }
    }
}
