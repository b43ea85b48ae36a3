/*
 * Sets up the edit-pet page's controls and two-way bindings when it is built, and resets name
 * validation when it disappears. Tapping close rewrites accessibility names and text on the gender
 * controls, then clears them on entries and zero-size labels in the semantic order view, and
 * finally pops the modal page.
 */
using System;
using Solvonix.Core.UI.Controls.DataEntry;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class EditPetPage : BaseAppPage<EditPetPageViewModel>
    {
        public EditPetPage()
        {
            // Must run first, because every following line uses controls created from the XAML.
            InitializeComponent();

            Title = CommonLibrary.EditPetPageTitle;

            EditPetContentPage.AppHasRefreshingContent = true;

            PetNameEntry.AttemptedValidationIcon = ValidationIcon;

            PetWeightEntry.MaxCharacters = Constants.MaxPetWeightDigits;

            ApplyEntryBindings();
        }

        private void ApplyEntryBindings()
        {
            // The paths resolve against the page's BindingContext, and TwoWay makes typed text
            // flow back to the source.
            PetNameEntry.SetBinding(CustomEntry.TextProperty, new Binding("PetName.Value", BindingMode.TwoWay));

            PetWeightEntry.SetBinding(CustomEntry.TextProperty, new Binding("PetEdit.WeightText", BindingMode.TwoWay));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // If PetName is null, the null-conditional call does nothing.
            ViewModel.PetName?.ResetValidation();
        }

        protected async override void OnCloseButtonTapped()
        {
            if (GenderLabel != null)
            {
                var genderLabelText = GenderLabel.Text;
                // TrimEnd drops any trailing commas so the join below leaves no doubled separator.
                var genderAccessibilityText = MaleRadioButton?.AccessibilityText?.TrimEnd(',');

                // The label gets the combined name only when both parts exist; otherwise it keeps
                // its own text.
                if (genderLabelText != null && genderAccessibilityText != null)
                    genderLabelText = $"{genderLabelText},{genderAccessibilityText}";
                
                AutomationProperties.SetName(GenderLabel, genderLabelText);
            }

            if (FemaleRadioButton != null)
            {
                FemaleRadioButton.AccessibilityText = $"{FemaleRadioButton.Text}," +
                                                      $"{FemaleRadioButton.AccessibilityText}";
            }

            if (MaleRadioButton != null)
            {
                MaleRadioButton.AccessibilityText = $"{MaleRadioButton.Text}," +
                                                    $"{MaleRadioButton.AccessibilityText}";
            }

            if (SemanticOrderViewRd != null)
            {
                var semanticOrderView = SemanticOrderViewRd.ViewOrder;

                foreach (var item in semanticOrderView)
                {
                    // This is an exact type comparison, so subclasses of CustomEntry or Label are
                    // skipped.
                    if (item.GetType() == typeof(CustomEntry))
                    {
                        var entry = (CustomEntry)item;
                        entry.AccessibilityText = null;
                    }
                    if (item.GetType() == typeof(Label))
                    {
                        var label = (Label)item;
                        // Only labels with both size requests at zero lose their accessibility
                        // name.
                        if (label.HeightRequest == 0 && label.WidthRequest == 0)
                        {
                            AutomationProperties.SetName(label, null);
                        }
                    }
                }
            }

            await App.Current.MainPage.Navigation.PopModalAsync();
        }
    }
}
