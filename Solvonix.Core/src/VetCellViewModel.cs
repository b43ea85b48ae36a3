/*
 * Shows one veterinarian and clinic as formatted display lines plus a single screen-reader string.
 * It also offers a remove command that hands the vet's id to a callback supplied by the owner.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class VetCellViewModel : BaseCellViewModel
    {
        public string VetName
        {
            get => _vetName;
            set => SetProperty(ref _vetName, value, nameof(VetName));
        }
        string _vetName;

        public string ClinicAddress
        {
            get => _clinicAddress;
            // Unlike the SetProperty setters, this raises a change notification on every
            // assignment, even of an equal value; CityStateZip, ClinicName and RemoveVisible
            // behave the same way.
            set
            {
                _clinicAddress = value;
                RaisePropertyChanged(() => ClinicAddress);
            }
        }
        string _clinicAddress;

        public string CityStateZip
        {
            get => _cityStateZip;
            set
            {
                _cityStateZip = value;
                RaisePropertyChanged(() => CityStateZip);
            }
        }
        string _cityStateZip;

        public string ClinicName
        {
            get => _clinicName;
            set
            {
                _clinicName = value;
                RaisePropertyChanged(() => ClinicName);
            }
        }
        string _clinicName;

        public string Number
        {
            get => _number;
            set => SetProperty(ref _number, value, nameof(Number));
        }
        string _number;

        public string VetSummaryAccessibilityText
        {
            get => _vetSummaryaccessibilityText;
            set => SetProperty(ref _vetSummaryaccessibilityText, value, nameof(VetSummaryAccessibilityText));
        }
        private string _vetSummaryaccessibilityText;

        /// <summary>
        /// Set only by the constructor; its Id is what removal passes on.
        /// </summary>
        public Solvonix.DataObjects.VetInfo VetInfo { get; private set; }

        public IMvxCommand RemoveCommand
        {
            // Created on first use and then reused.
            get => _removeCommand ??
                (_removeCommand = new MvxAsyncCommand(DoRemoveAsync));
        }
        IMvxCommand _removeCommand;

        public bool RemoveVisible
        {
            get => _removeVisible;
            set
            {
                _removeVisible = value;
                this.RaisePropertyChanged(() => RemoveVisible);
            }
        }
        bool _removeVisible;

        /// <summary>
        /// Callback function if the remove the vet button is clicked
        /// </summary>
        readonly System.Func<string, Task> _removeFunc;

        /// <summary>
        /// The vet, its Veterinarian and that object's Name, and its VeterinarianClinic must all be
        /// non-null, since each is dereferenced here.
        /// </summary>
        public VetCellViewModel(Solvonix.DataObjects.VetInfo vet, System.Func<string, Task> removeFunc, bool removeVisible)
        {
            VetInfo = vet;
            VetName = "Dr. " + vet.Veterinarian.FirstName + " " + vet.Veterinarian.Name.LastName;
            ClinicName = vet.VeterinarianClinic.Name;
            ClinicAddress = vet.VeterinarianClinic.StreetAddress ?? "";
            // A city of "Springfield", a state of "IL" and a zip of "62701" give "Springfield, IL
            // 62701".
            CityStateZip = vet.VeterinarianClinic.City + ", " + vet.VeterinarianClinic.State + " " + vet.VeterinarianClinic.ZipCode;
            // A null phone still leaves the prefix, since string concatenation treats null as
            // empty.
            Number = "Phone Number: " + vet.VeterinarianClinic.Phone;
            _removeFunc = removeFunc;
            RemoveVisible = removeVisible;
            // The description is built only once, here; later changes to the display properties or
            // to RemoveVisible do not rebuild it.
            SetAccessibility();
        }

        private void SetAccessibility()
        {
            // Blank parts become empty, but their commas remain; the activation hint is added only
            // while the remove button is hidden.
            VetSummaryAccessibilityText = (!string.IsNullOrWhiteSpace(ClinicName) ? ClinicName ?? "" : string.Empty) + " ," + (!string.IsNullOrWhiteSpace(ClinicAddress) ? ClinicAddress ?? "" : string.Empty) + " ," + (!string.IsNullOrWhiteSpace(CityStateZip) ? CityStateZip ?? "" : string.Empty) + "," + (!string.IsNullOrWhiteSpace(Number) ? Number ?? "" : string.Empty) + "," + (RemoveVisible ? string.Empty : "Double tap to activate");
        }
        Task DoRemoveAsync()
        {
            // Returns the callback's own task for the command to await.
            return _removeFunc(VetInfo.Id);
        }
    }
}
