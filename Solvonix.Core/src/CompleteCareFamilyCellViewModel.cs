/*
 * Builds the carousel cell for a pet type that has one or more pets. The constructor sets a fixed
 * size and a blue-to-green gradient, and routes both the select and add-pet commands to the
 * caller's callback with the key "ManagePetsKey". It then picks either a family layout with two
 * images or a single-pet layout with one image. The chosen layout decides which image properties
 * and which title are filled in.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareFamilyCellViewModel : BasePetCellViewModel
    {
        public CompleteCareFamilyCellViewModel(CompleteCarePet model, Action<string,string> commandAction, int itemIndex) : base(model, commandAction, itemIndex)
        {
            CellHeightTarget = 168;
            CellWidthTarget = 285;
            GradientColors = new System.Collections.Generic.List<System.Drawing.Color>{ Colors.BlueGradient, Colors.GreenGradient};

            // Both commands run the callback synchronously and return an already completed task.
            SelectCellCommand = new MvxAsyncCommand(() => {
                commandAction.Invoke("ManagePetsKey",null);
                return Task.FromResult(0);
            });

            AddPetCarouselCommand = new MvxAsyncCommand(() =>
            {
                commandAction.Invoke("ManagePetsKey",null);
                return Task.FromResult(0);
            });

            // With two or more pets, only the first two images are used. A missing image URL falls
            // back to DefaultPetImageName.
            if(model.Pets.Count > 1)
            {
                IsFamilyView = true;
                FirstPetImageUrl = string.IsNullOrEmpty(model.Pets[0].ImageUrl) ? DefaultPetImageName : model.Pets[0].ImageUrl;
                SecondPetImageUrl = string.IsNullOrEmpty(model.Pets[1].ImageUrl) ? DefaultPetImageName : model.Pets[1].ImageUrl;
                PetCellTitle = "My " + model.PetType.ToTitleCase() + " Family";
            }
            else
            {
                // This branch reads Pets[0], so the model is expected to hold at least one pet.
                IsFamilyView = false;
                PetImageUrl = string.IsNullOrEmpty(model.Pets[0].ImageUrl) ? DefaultPetImageName : model.Pets[0].ImageUrl;
                // An unnamed single pet gets a generic title built from the title-cased pet type
                // instead of a name.
                if(string.IsNullOrEmpty(model.Pets[0].Name))
                {
                    PetCellTitle = "My " + model.PetType.ToTitleCase() + "'s Needs";
                }
                else
                {
                    PetCellTitle = model.Pets[0].Name ?? "";
                }
            }

            AddPetCallOut = "Edit Pet Profile";
        }

        private string _secondPetImageUrl;
        private string _firstPetImageUrl;
    
        private bool _isFamilyView;


        public string FirstPetImageUrl
        {
            get => _firstPetImageUrl;
            set => SetProperty(ref _firstPetImageUrl, value);
        }
        public string SecondPetImageUrl
        {
            get => _secondPetImageUrl;
            set => SetProperty(ref _secondPetImageUrl, value);
        }
        public bool IsFamilyView
        {
            get => _isFamilyView;
            set => SetProperty(ref _isFamilyView, value);
        }

        public MvxAsyncCommand SelectCellCommand { get; set; }
    }
}
