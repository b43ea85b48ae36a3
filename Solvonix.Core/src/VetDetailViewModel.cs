/*
 * Edits or adds a veterinarian passed in as the navigation parameter. Init fills the name and
 * phone entries from the parameter and sets the title and delete button by whether the parameter
 * has an Id. SaveCommand validates the entries and then closes, publishing VetChangedMessage.
 * DeleteCommand deletes the vet through AccountService by Id and also closes with that message;
 * VetListViewModel subscribes to it and refreshes.
 */
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class VetDetailViewModel : BaseViewModel<Veterinarian>
	{
		private IMvxCommand _saveCommand;
		private IMvxCommand _deleteCommand;
		private IMvxCommand _canSaveDataChangedCommand;
		private bool _isDeleteVisible;

		public EntryCellViewModel FirstNameEntry { get; set; }
		public EntryCellViewModel LastNameEntry { get; set; }
		public EntryCellViewModel NumberEntry { get; set; }

		public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
		public IMvxCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(DoDeleteAsync));

		public IMvxCommand CanSaveDataChangedCommand => _canSaveDataChangedCommand
		    ?? (_canSaveDataChangedCommand = new MvxCommand(CanSaveDataChanged));

		public bool IsDeleteVisible
		{
			get => _isDeleteVisible;
			set => SetProperty(ref _isDeleteVisible, value);
		}

		public VetDetailViewModel(IAggregatedServices aggregatedService) : base(aggregatedService)
		{
			ViewTitle = strings.edit_veterinarian.ToTitleCase();

			// The name entries have no label and take CanSaveDataChangedCommand as their command;
			// the phone entry is built without a command.
			FirstNameEntry = new EntryCellViewModel(string.Empty, NotNullRule, CanSaveDataChangedCommand);
			LastNameEntry = new EntryCellViewModel(string.Empty, NotNullRule, CanSaveDataChangedCommand);
			NumberEntry = new EntryCellViewModel(strings.Phone.ToUpper(), strings.phone_hint, ValidNumberRule)
			{
				InputType = TextInputType.Phone
			};
		}

		private async Task DoSaveAsync()
		{
			if (!this.HasValidEntries())
			{
				await ShowInvalidEntriesAlert();
				return;
			}

			await GetFromApi(async () =>
			{
				await CloseAndPublish(new VetChangedMessage(this));
			}, DoSaveAsync);
		}

		private Veterinarian CreateVet()
		{
			var vet = Parameter;
			vet.FirstName = FirstNameEntry.Value;
			vet.LastName = LastNameEntry.Value;
			vet.Phone = NumberEntry.Value;
			return vet;
		}

		private Task DoDeleteAsync()
		{
			return GetFromApi(async () =>
			{
				// Uses the parameter's Id; the screen is closed only after the delete call
				// returns.
				await AccountService.DeleteVetAsync(Parameter.Id);
				await CloseAndPublish(new VetChangedMessage(this));
			}, DoDeleteAsync);
		}

		private IRuleBuilderOptions<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty();
		}

		private IRuleBuilderOptions<EntryCellViewModel, string> ValidNumberRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty();
		}

		protected override Task Init(Veterinarian parameter)
		{
			// A null or empty Id means a new vet, so the title switches from edit to add and the
			// delete button stays hidden.
			if (string.IsNullOrEmpty(parameter.Id))
			{
				ViewTitle = strings.add_veterinarian.ToTitleCase();
			}

			// The null-conditional reads leave an entry null when the parameter has no name or
			// phone number.
			FirstNameEntry.Value = parameter.Name?.FirstName;
			LastNameEntry.Value = parameter.Name?.LastName;
			NumberEntry.Value = parameter.PhoneNumber?.Number;
			IsDeleteVisible = !string.IsNullOrEmpty(parameter.Id);

			return Task.FromResult(0);
		}
	}
}
