/*
 * Represents one pet row in the edit list, where the pet can be opened for detail or deleted. The
 * owning list supplies two actions already bound to this pet, and they are wrapped in the commands
 * exposed as ShowCommand and DeleteCommand. The current-pet flag compares the pet's Id with
 * Settings.CurrentPetId each time it is read. It therefore reflects the setting at bind time, not
 * at construction.
 */
using FFImageLoading.Work;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using FFImageLoading.Transformations;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PetSelectorEditCellViewModel : BaseCellViewModel
    {
        #region Fields

        private MvxCommand _doDeletePetCommand;
        private MvxCommand _doShowPetDetailCommand;
        private List<ITransformation> _circleTransform;
        private Pet _pet;
        private string _name;
        private string _imageUrl;

        #endregion

        #region Properties

        public bool ShouldNavigate => true;
        public Type ViewModelDestination => typeof(PetSelectorListViewModel);
        public object ParameterValue => _pet;

        public MvxCommand ShowCommand
        {
            get { return _doShowPetDetailCommand; }
        }

        public MvxCommand DeleteCommand
        {
            get { return _doDeletePetCommand; }
        }

        public List<ITransformation> CircleTransform
        {
            get { return _circleTransform; }
            set { SetProperty(ref _circleTransform, value); }
        }
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { SetProperty(ref _imageUrl, value); }
        }

        /// <summary>
        /// Unlike the selector cell, this flag has no switch to turn it off, so the row whose pet
        /// Id matches the setting is always marked current.
        /// </summary>
        public bool IsCurrentPet
        {
            get
            {
                //current pet id utilizes local settings file rather than making db call to save times
                return (_pet?.Id == Settings.CurrentPetId);
            }
        }

        public bool IsNotCurrentPet
        {
            get
            {
                return !IsCurrentPet;
            }
        }

        #endregion

        public PetSelectorEditCellViewModel(Pet pet, Action delPetAction, Action showPetAction)
        {
            // The border colour as hex digits without "#" (RRGGBB).
            string borderColor = Colors.LightGray.ToHexString().Substring(1); 
            int imageBorderSize = 24;

            _circleTransform = new List<ITransformation>
            {
                new CircleTransformation(imageBorderSize, borderColor)
            };

            // _pet must be assigned before Name and ImageUrl, which read from it; a null pet
            // throws at the Name line.
            _pet = pet;
            // The actions take no arguments, so the view fires the commands without passing the
            // pet; the pet is captured inside each action.
            _doDeletePetCommand = new MvxCommand(delPetAction);
            _doShowPetDetailCommand = new MvxCommand(showPetAction);
            Name = _pet.Name;
            ImageUrl = !string.IsNullOrEmpty(_pet.ImageUrl) ? _pet.ImageUrl : ImageStrings.img_no_image;
        }
    }
}
