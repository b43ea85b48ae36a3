/*
 * Fills a pet prescription summary cell from a Pet once, in the constructor. It sets the title,
 * breed, weight, birthday, a short health summary and an image source. The image comes either from
 * raw bytes or from a path, chosen by two flags kept opposite to each other. Birthday and weight
 * get a red warning color when missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RxPetInfoCellViewModel : BaseCellViewModel
    {
        private List<StaticDataObject> _listOfPetTypes;

        private string _title;
        public string Title { get => _title; set { _title = value; RaisePropertyChanged(() => Title); } }

        private string _breed;
        public string Breed { get => _breed; set { _breed = value; RaisePropertyChanged(() => Breed); } }

        private string _birthday;
        public string Birthday { get => _birthday; set { _birthday = value; RaisePropertyChanged(() => Birthday); } }

        private string _weight;
        public string Weight { get => _weight; set { _weight = value; RaisePropertyChanged(() => Weight); } }

        private System.Drawing.Color _birthdayColor;
        public System.Drawing.Color BirthdayColor { get => _birthdayColor; set { _birthdayColor = value; RaisePropertyChanged(() => BirthdayColor); } }

        private System.Drawing.Color _weightColor;
        public System.Drawing.Color WeightColor { get => _weightColor; set { _weightColor = value; RaisePropertyChanged(() => WeightColor); } }

        private string _additionalInfo;
        public string AdditionalInfo { get => _additionalInfo; set { _additionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); } }

        private byte[] _RawPetImageData;
        public byte[] RawPetImageData
        {
            get => _RawPetImageData;
            set => SetProperty(ref _RawPetImageData, value);
        }

        private bool _IsUsingDataBoundPetImage;
        /// <summary>
        /// The setter keeps the two image flags opposite. It writes the other flag's backing field
        /// directly and raises its change, so neither setter calls the other.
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
        /// <summary>
        /// This mirrors IsUsingDataBoundPetImage and follows the same opposite-flag rule.
        /// </summary>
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

        public RxPetInfoCellViewModel(Pet pet, List<StaticDataObject> listOfPetTypes)
        {
            SetupCell(pet, listOfPetTypes);
        }

        private void SetupCell(Pet pet, List<StaticDataObject> listOfPetTypes)
        {
            // For example, a pet named Rex gives "Rex's Prescription".
            Title = $"{pet.Name}'s Prescription";
            Breed = pet.GetPetBreedName(listOfPetTypes);
            Weight = GetWeightString(pet, listOfPetTypes);
            Birthday = pet.Birthday.HasValue ? pet.Birthday.Value.ToPetBirthdayString() : string.Empty;
            AdditionalInfo = GetAdditionalInfo(pet);
            // A null or empty URL falls back to the no-image entry in ImageStrings.
            ImagePath = string.IsNullOrEmpty(pet?.ImageUrl) ? ImageStrings.img_no_image : pet.ImageUrl;

            RawPetImageData = pet.PetRawImage;
            // The |= reads the flag, which is false at construction, and always calls the setter.
            // If bytes are present, the data flag is true and the URL flag false. If bytes are
            // null, the data flag is false and the URL flag true, so exactly one source is active
            // after setup.
            IsUsingDataBoundPetImage |= RawPetImageData != null;
            // Red marks a birthday that has no value or equals DateTime.MinValue. A MinValue
            // birthday still gets a formatted string above while being shown in red.
            BirthdayColor = pet.Birthday.HasValue && (pet.Birthday.Value != System.DateTime.MinValue) ? Colors.DarkGray : Colors.Red;
            // Weight turns red when it is absent or not above zero, the same test GetWeightString
            // uses to return empty text.
            WeightColor = pet.WeightInLbs.HasValue && pet.WeightInLbs.Value > 0 ? Colors.DarkGray : Colors.Red;
        }

        private string GetAdditionalInfo(Pet pet)
        {
            var sb = new StringBuilder();
            // Null and empty collections are treated alike. For example, some allergies, an empty
            // medication list and null conditions give "Has Allergies, No Medications, No Medical
            // Conditions".
            if (pet.Allergies != null && pet.Allergies.Any())
            {
                sb.Append("Has Allergies, ");
            }
            else 
            {
                sb.Append("No Allergies, ");
            }
            if (pet.Medications != null && pet.Medications.Any())
            {
                sb.Append("Takes Medication, ");
            }
            else
            {
                sb.Append("No Medications, ");
            }
            if (pet.MedicalConditions != null && pet.MedicalConditions.Any())
            {
                sb.Append("Has Medical Conditions");
            }
            else
            {
                sb.Append("No Medical Conditions");
            }

            return sb.ToString();
        }

        private string GetWeightString(Pet pet, List<StaticDataObject> listOfPetTypes)
        {
            // For example, 12.5 gives "12.5 lbs.", while a null, zero or negative weight gives an
            // empty string. The listOfPetTypes argument is not read.
            if (pet.WeightInLbs.HasValue && pet.WeightInLbs.Value > 0)
            {
                return $"{pet.WeightInLbs.Value} lbs.";
            }
            return string.Empty;
        }
    }
}
