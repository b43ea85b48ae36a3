/*
 * Builds a compact, selectable pet row from an RxInfoParameter: name, image source, a radio image
 * showing selection, and an edit command. The image flags follow the same opposite-pair rule as
 * the larger pet cell, so exactly one source is active after setup. When the row is selected, the
 * pet's prescription validity decides between a filled radio and an error icon.
 */
using MvvmCross.Base;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using System;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class RxSmallPetInfoCellViewModel : BaseCellViewModel
    {
        public RxInfoParameter Parameter { get; private set; }

        private byte[] _RawPetImageData;
        public byte[] RawPetImageData
        {
            get => _RawPetImageData;
            set => SetProperty(ref _RawPetImageData, value);
        }

        private bool _IsUsingDataBoundPetImage;
        /// <summary>
        /// Setting either image flag writes the other flag's backing field to the opposite value
        /// and raises its change, so the two never agree.
        /// </summary>
        public bool IsUsingDataBoundPetImage
        {
            get => _IsUsingDataBoundPetImage;
            set
            {
                SetProperty(ref _IsUsingDataBoundPetImage, value);
                _IsUsingUrlBoundPetImage = !value;
                RaisePropertyChanged(nameof(IsUsingUrlBoundPetImage));
            }
        }

        private bool _IsUsingUrlBoundPetImage;
        public bool IsUsingUrlBoundPetImage
        {
            get => _IsUsingUrlBoundPetImage;
            set
            {
                SetProperty(ref _IsUsingUrlBoundPetImage, value);
                _IsUsingDataBoundPetImage = !value;
                RaisePropertyChanged(nameof(IsUsingDataBoundPetImage));
            }
        }

        private string _imagePath;
        public string ImagePath
        {
            get => _imagePath;
            set => SetProperty(ref _imagePath, value);
        }

        private string _name;
        public string Name { get => _name; set { _name = value; RaisePropertyChanged(() => Name); } }

        private string _radioImage;
        public string RadioImage { get => _radioImage; set { _radioImage = value; RaisePropertyChanged(() => RadioImage); } }

        private bool _isSelected;
        public bool IsSelected { get => _isSelected; set { _isSelected = value; RaisePropertyChanged(() => IsSelected); } }

        private Func<Task> _editAction;
        public IMvxCommand EditCommand { get; private set; }

        public RxSmallPetInfoCellViewModel(RxInfoParameter parameter, Func<Task> edit, bool isSelected)
        {
            Parameter = parameter;
            _editAction = edit;
            SetupCell(parameter, isSelected);
        }

        private void SetupCell(RxInfoParameter parameter, bool isSelected)
        {
            var pet = parameter.Pet;
            ImagePath = string.IsNullOrEmpty(pet?.ImageUrl) ? ImageStrings.img_no_image : pet.ImageUrl;
            RawPetImageData = parameter.Pet.PetRawImage;
            // If the raw bytes are non-null, the data flag becomes true; if they are null, the
            // setter still runs, and the URL flag ends up true.
            IsUsingDataBoundPetImage |= RawPetImageData != null;
            Name = pet.Name;

            // The lambda reads _editAction when the command runs, not when it is built. The
            // constructor stores the action before calling SetupCell.
            EditCommand = new MvxAsyncCommand(() => _editAction?.Invoke());

            // An unselected row always gets the empty radio, whatever the pet's validity. A
            // selected row gets the filled blue radio when IsValidRx passes, otherwise the error
            // icon.
            RadioImage = isSelected ? GetSelectedImage(parameter.Pet) : ImageStrings.btn_radio_empty;
            IsSelected = isSelected;
        }
        
        private string GetSelectedImage(Pet pet)
        {
            if (pet.IsValidRx())
            {
                return ImageStrings.btn_radio_filled_blue;
            }

            return ImageStrings.ic_error;
        }
    }
}
