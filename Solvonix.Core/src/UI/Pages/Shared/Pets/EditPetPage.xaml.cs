/*
 * Code-behind for a pet edit page that sets the view order of the gender controls and re-validates
 * the name and exact weight fields whenever their entries change or lose focus.
 */
using System.Collections.Generic;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class EditPetPage : BaseAppPage<EditPetPageViewModel>
    {
        public EditPetPage()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates these three views.
            SemanticOrderViewRd.ViewOrder = new List<View> { GenderLabel, MaleRadioButton, FemaleRadioButton };
        }

        #region Events

        private void PetNameEntry_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Does nothing until Model and its PetName are set.
            Model?.PetName?.Validate();
        }

        private void PetNameEntry_OnUnfocused(object sender, FocusEventArgs e)
        {
            Model?.PetName?.Validate();
        }

        private void PetExactWeightEntry_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Weight is checked on every edit and again when the entry loses focus.
            Model?.ExactWeightInLbs?.Validate();
        }

        private void PetExactWeightEntry_OnUnfocused(object sender, FocusEventArgs e)
        {
            Model?.ExactWeightInLbs?.Validate();
        }

        #endregion
    }
}
