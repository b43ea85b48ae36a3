/*
 * Lets the user choose a veterinarian at the clinic passed in and returns the choice to the
 * caller. Init fills in the clinic text and clears any selection. Only when the parameter says a
 * vet is required does it load the clinic's vets for the picker. The picker feeds SetVet, and the
 * SelectedVet setter updates the prompt text and IsSelected. Saving writes the vet into the same
 * parameter object, stores it on the account when a user is logged in, and closes with that
 * parameter as the result.
 */
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
	public class RxInfoVetSelectViewModel : BaseViewModel<RxInfoParameter,RxInfoParameter>
	{
		private VeterinarianClinic _clinic;
		public VeterinarianClinic Clinic
		{
			get { return _clinic; }
			set { SetProperty(ref _clinic, value); }
		}


		private string _clinicAddress;
		public string ClinicAddress
		{
			get { return _clinicAddress; }
			set { SetProperty(ref _clinicAddress, value); }
		}

		private string _clinicPhoneText;
		public string ClinicPhoneText
		{
			get { return _clinicPhoneText; }
			set { SetProperty(ref _clinicPhoneText, value); }
		}

		private IEnumerable<Veterinarian> _vets;
		public IEnumerable<Veterinarian> Vets
		{
			get { return _vets; }
			set { SetProperty(ref _vets, value); }
		}

		private Veterinarian _selectedVet;
		public Veterinarian SelectedVet
		{
			get { return _selectedVet; }
			set
			{
				SetProperty(ref _selectedVet, value);
				// Clearing the vet brings back the prompt text and sets IsSelected to false.
				SelectedVetText = value?.Name?.FullName ?? "Select Your Vet";
				IsSelected = value != null;
			}
		}


		private string _selectedVetText;
		public string SelectedVetText
		{
			get { return _selectedVetText; }
			set { SetProperty(ref _selectedVetText, value); }
		}


		private bool _isSelected;
		public bool IsSelected
		{
			get { return _isSelected; }
			set { SetProperty(ref _isSelected, value); }
		}


		private IMvxCommand _selectVetCommand;
		public IMvxCommand SelectVetCommand => _selectVetCommand
																?? (_selectVetCommand = new MvxCommand(ShowVetPicker));

		private IMvxCommand _saveVetCommand;
		public IMvxCommand SaveVetCommand => _saveVetCommand
																?? (_saveVetCommand = new MvxAsyncCommand(SaveVetAsync));

		public RxInfoVetSelectViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			ViewTitle = "Vet Information";
		}

		private bool _veterinarianRequired;
		public bool VeterinarianRequired
		{
			get { return _veterinarianRequired; }
			set { SetProperty(ref _veterinarianRequired, value); }
		}


		protected override async Task Init(RxInfoParameter parameter)
		{
			// Clinic must not be null, because its address and phone are read straight away.
			Clinic = parameter.Clinic;

			ClinicAddress = Clinic.FullAddress.GetStreetCityStateZip();
			ClinicPhoneText = "Phone Number: " + Clinic.Phone;

			SelectedVet = null;
			// This runs after SelectedVet = null has set IsSelected to false, so a screen that
			// needs no vet starts out selected.
			IsSelected = !parameter.VeterinarianRequired;

			VeterinarianRequired = parameter.VeterinarianRequired;
			if (VeterinarianRequired)
			{
				await GetFromApi(async () =>
				{
					Vets = (await VeterinarianService.GetClinicVetsAsync(Clinic.Id)).Items;
				});
			}
		}

		private void ShowVetPicker()
		{
			// When no vet is required, Vets was never loaded and is still null here.
			DialogUtility.ShowItemsSelector<Veterinarian>(SetVet, Vets, v => v.Name.FullName);
		}

		private void SetVet(Veterinarian vet)
		{
			SelectedVet = vet;
		}

		private async Task SaveVetAsync()
		{
			Parameter.Veterinarian = SelectedVet;
			if (AccountService.IsUserLoggedIn)
			{
				await GetFromApi(async () =>
				{
					// With no vet chosen, an empty id is sent along with the clinic id.
					await AccountService.SaveVetAsync(SelectedVet?.Id ?? string.Empty, Parameter.Clinic.Id.ToString());
				});
			}

			await NavigationService.Close(this, Parameter);
		}
	}
}
