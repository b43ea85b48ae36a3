/*
 * Code-behind for a pet-entry page that forwards control events to its view model. Name and weight
 * entries revalidate on every text change and on losing focus, while name and gender changes also
 * refresh button enablement. The back button cancels pending changes before default navigation.
 */
using System.CodeDom.Compiler;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPetPage : BaseAppPage<AddPetPageViewModel>
    {
        public AddPetPage()
        {
            InitializeComponent();
        }

        #region Hardware Events
        
        protected override bool OnBackButtonPressed()
        {
            // Cancel runs before the base handler, so edits are discarded before the page leaves.
            Model?.CancelChangesCommand.Execute(null);
            var returnValue =  base.OnBackButtonPressed();
            return returnValue;
        }

		#endregion

		#region Events

		private void PetNameEntry_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			Model?.PetName?.Validate();
			Model?.SetButtonsEnablers();
		}

        private void PetNameEntry_OnUnfocused(object sender, FocusEventArgs e)
		{
			Model?.PetName?.Validate();
			Model?.SetButtonsEnablers();
		}

		private void RadioButtons_OnCheckedChanged(System.Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
		{
			// Both radio buttons raise this event on a switch; only the newly checked one
			// continues, so gender is set once.
			if (!e.Value) return;

			Model.CurrentPet.Gender =
					Model.IsMalePetGenderChecked
						? Core.Entities.Enums.Shared.Gender.Male
						: Core.Entities.Enums.Shared.Gender.Female;
			Model.SetButtonsEnablers();
		}

		/// <summary>
		/// Weight changes only revalidate and leave button state untouched.
		/// </summary>
		private void PetExactWeightEntry_OnTextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
			=> Model?.ExactWeightInLbs?.Validate();

		private void PetExactWeightEntry_OnUnfocused(object sender, Xamarin.Forms.FocusEventArgs e)
			=> Model?.ExactWeightInLbs?.Validate();
		#endregion
	}
}
