/*
 * Shows a pet's profile by copying fields of Parameter.Pet into bindable properties in
 * RefreshViewModel, after the base refresh has run. A PetProfileNeedsRefresh message swaps in the
 * message's pet and repeats that refresh. EditPetCommand opens the edit screen with the current
 * pet and the care-flow flags from Parameter.
 */
using FluentValidation;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using Polly;
using Solvonix.SAL;
using System;
using Migration.Core.Attributes;
using System.Threading.Tasks;

namespace Solvonix.Core
{
	public class PetDetailXFViewModel : BasePetProfileViewModel
	{
		private double _profileCompleteness;
		private string _profileCompletenessText;
		private string _vetName;
		private string _vetPhone;
		private string _petName;
		private string _weightLevelAccessibilityText;

		public double ProfileCompleteness
		{
			get => _profileCompleteness;
			set => SetProperty(ref _profileCompleteness, value);
		}

		public string ProfileCompletenessText
		{
			get => _profileCompletenessText;
			set => SetProperty(ref _profileCompletenessText, value);
		}

		public string VetName
		{
			get => _vetName;
			set => SetProperty(ref _vetName, value);
		}

		public string VetPhone
		{
			get => _vetPhone;
			set => SetProperty(ref _vetPhone, value);
		}

		public string PetName
		{
			get => _petName;
			set => SetProperty(ref _petName, value);
		}

		public string WeightLevelAccessibilityText
		{
			get => _weightLevelAccessibilityText;
			set => SetProperty(ref _weightLevelAccessibilityText, value);
		}

		private IMvxCommand _editPetCommand;

		public IMvxCommand EditPetCommand =>
			 _editPetCommand ?? (_editPetCommand = new MvxAsyncCommand(DoEditPet));

		public PetDetailXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			ViewTitle = strings.pet_profile.ToTitleCase();

			// Runs at construction with whatever WeightLevelText the base class holds at that
			// point; RefreshViewModel runs it again after loading.
			SetWeightLevelAccessibilityText(WeightLevelText);

			this.SubscribeForMessage<PetProfileNeedsRefresh>(OnPetProfileUpdated);
		}

		protected override async Task RefreshViewModel()
		{
			await base.RefreshViewModel();

			// The format gives the full month name and four-digit year; a null birthday yields an
			// empty string.
			BirthdayText = Parameter.Pet.Birthday != null ? "Birthdate: " + Parameter.Pet.Birthday.Value.ToString("MMMMM, yyyy") : string.Empty;
			VetName = Parameter.Pet.VetName;
			// VetPhone may be null, in which case no number is shown.
			VetPhone = Parameter.Pet.VetPhone?.Number;
			PetName = Parameter.Pet.Name;
			var completeness = Parameter.Pet.Status.Completeness;
			// Completeness is treated as a percentage: 75 becomes 0.75 for the progress value and
			// "75%" for the label, with F0 dropping decimals by rounding.
			ProfileCompleteness = completeness / 100D;
			ProfileCompletenessText = completeness.ToString("F0") + "%";
			ImagePath = Parameter.Pet.ImageUrl;

			// A secondary breed id of "0" counts as no secondary breed, as does an empty one.
			SecondaryBreedTypeVisible = !string.IsNullOrEmpty(Parameter.Pet.SecondaryBreedId) && Parameter.Pet.SecondaryBreedId != "0";

			WeightTextInputVisible = false;

			SetWeightLevelAccessibilityText(WeightLevelText);
		}

		void SetWeightLevelAccessibilityText(string input)
		{
			if (!string.IsNullOrEmpty(input))
			{
				// A range such as "10-20" is read out as "10 to 20"; empty input keeps the
				// previous text.
				WeightLevelAccessibilityText = input.Replace("-", " to ");
			}
		}

		async void OnPetProfileUpdated(PetProfileNeedsRefresh msg)
		{
			// A null message keeps the current pet but still refreshes the view.
			if (msg != null)
			{
				Parameter.Pet = msg.PetProfile;
			}

			await RefreshViewModel();
		}

		Task DoEditPet()
		{
			// IsOnBoarding is fixed to false; the remaining flags are passed on from this screen's
			// parameter.
			return NavigationService.Navigate<Solvonix.Core.EditPetProfileViewModel, PetParameter>(
				new PetParameter
				{
					Pet = Parameter.Pet,
					IsOnBoarding = false,
					IsCompleteCare = Parameter.IsCompleteCare,
					IsCompleteCarePawPlusButton = Parameter.IsCompleteCarePawPlusButton,
					IsCompleteCareGuestAddPetButton = Parameter.IsCompleteCareGuestAddPetButton,
					IsCompleteCareCarouselAddPetButton = Parameter.IsCompleteCareCarouselAddPetButton
				});
		}
	}
}
