/*
 * Builds a carousel cell with a fixed size and a "My …'s Needs" title that uses either the word
 * Pet or the title-cased pet type. Two commands report "AddPetProfileCarousel" or
 * "AddPetProfileGuest" to the caller's callback. For a specific pet type, the constructor also
 * swaps in a type-specific default image.
 */
using System;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareSingleCellViewModel : BasePetCellViewModel
    {
        private string _addPetCallOut;

        public MvxCommand AddPetProfileGuestCommand { get; set; }

        public CompleteCareSingleCellViewModel(CompleteCarePet model, Action<string,string> commandAction, int itemIndex, bool showGenericPetType) : base(model, commandAction, itemIndex)
        {
            CellHeightTarget = 168;
            CellWidthTarget = 285;
            // With showGenericPetType true, the title is always "My Pet's Needs".
            PetCellTitle = "My " + (showGenericPetType ? "Pet" : model.PetType.ToTitleCase()) + "'s Needs";
            AddPetCallOut = "Add Pet Profile";
            
            AddPetCarouselCommand = new MvxCommand(() =>
            {
                commandAction.Invoke("AddPetProfileCarousel",null);
                return;
            });

            AddPetProfileGuestCommand = new MvxCommand(() =>
            {
                commandAction.Invoke("AddPetProfileGuest",null);
                return;
            });

            // Runs only for a specific type. A type the switch does not match yields null, which
            // still replaces the base default image name.
            if (!showGenericPetType)
            {
                DefaultPetImageName = GetDefaultImageForPetType(model.PetType);
            }
        }

        public string GetDefaultImageForPetType(string petType)
        {
            string imageName = null;
            // Matching ignores case through ToLower, and a null petType throws. Both "small
            // animal" and "small pet" map to the same image.
            switch (petType.ToLower())
            {
                case "dog":
                    imageName = ImageStrings.ic_ccare_pettype_dog;
                    break;
                case "cat":
                    imageName = ImageStrings.ic_ccare_pettype_cat;
                    break;
                case "fish":
                    imageName = ImageStrings.ic_ccare_pettype_fish;
                    break;
                case "bird":
                    imageName = ImageStrings.ic_ccare_pettype_bird;
                    break;
                case "reptile":
                    imageName = ImageStrings.ic_ccare_pettype_reptile;
                    break;
                case "small animal":
                    imageName = ImageStrings.ic_ccare_pettype_smallpet;
                    break;
                case "small pet":
                    imageName = ImageStrings.ic_ccare_pettype_smallpet;
                    break;
            }
            return imageName;
        }
    }
}
