/*
 * Lets the user enter a zip code, validates it, stores it in Settings.SameDayZipCode, then closes
 * the screen and publishes a SameDayZipCodeChangedMessage carrying the new value. The constructor
 * builds the single required entry cell with the zip rule, and DoSave checks that cell before
 * anything is written.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.SAL;
using FluentValidation;



namespace Solvonix.Core
{
    public class EditZipCodeViewModel : BaseViewModel
    {
        

        #region Properties
        /// <summary>
        /// The only input on this screen. Its Value is what DoSave stores and publishes once its
        /// validation rule passes.
        /// </summary>
        public EntryCellViewModel ZipCodeEntry { get; set; }

        #endregion

        #region Commands

        public IMvxCommand SaveCommand
        {
            get
            {
                return new MvxAsyncCommand(DoSave);
            }
        }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(Close);
            }
        }

        #endregion

        #region Constructor

        public EditZipCodeViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices)
        {
            ViewTitle = "Enter Location";

            ZipCodeEntry = new EntryCellViewModel("ZIP CODE*", "e.g. 90210",
                FieldValidation.ValidZipRule)
            {
                ValidationFailureText = "Please enter a valid zip code",
                Required = true,
                AccessibilityOverride = "Zip code",
                InputType = TextInputType.Zip
            };
        }

        #endregion

        #region Methods
        private async Task DoSave()
        {
            var entryList = new List<EntryCellViewModel>
            {
                ZipCodeEntry
            };

            // A one-item list lets the shared list validation and message helpers be reused. On
            // failure an alert is shown, nothing is saved and the screen stays open.
            if(!entryList.IsListValid())
            {
                await ShowInvalidEntriesAlert(entryList.GetValidationMessage("One or more of your entries appear to be invalid:", string.Empty));
                return;
            }

            Settings.SameDayZipCode = ZipCodeEntry.Value;
            await CloseAndPublish(new SameDayZipCodeChangedMessage(this, ZipCodeEntry.Value));
        }
        #endregion
    }
}
