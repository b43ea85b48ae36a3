/*
 * Lets the user edit the brand, color and style of the vehicle for a curbside order and send them
 * to the account service. The constructor builds three required entry cells, and Init fills them
 * from the CurbsideStatus passed in. SaveCommand checks all three entries first. If any entry
 * fails, it shows one alert listing the problems and stops. Otherwise it sends a CurbsideUpdate
 * inside GetFromApi, then closes the screen and publishes CurbsideDetailsUpdatedMessage.
 */
using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class EditCurbsideDetailsViewModel : BaseViewModel<CurbsideStatus>
    {
        public EntryCellViewModel BrandEntry { get; set; }
        public EntryCellViewModel ColorEntry { get; set; }
        public EntryCellViewModel StyleEntry { get; set; }

        public EditCurbsideDetailsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Curbside Vehicle";
            // Each entry gets a label ending in "*", a sample value string and
            // FieldValidation.NotNullRule. ValidationFailureText is the line used when that entry
            // fails.
            BrandEntry = new EntryCellViewModel("BRAND*", "Toyota", FieldValidation.NotNullRule)
            {
                ValidationFailureText = "Please enter your vehicle's brand",
                Required = true,
                AccessibilityOverride = "Vehicle Brand"
            };

            StyleEntry = new EntryCellViewModel("STYLE*", "Sedan", FieldValidation.NotNullRule)
            {
                ValidationFailureText = "Please enter your vehicle's style",
                Required = true,
                AccessibilityOverride = "Vehicle Style"
            };

            ColorEntry = new EntryCellViewModel("COLOR*", "White", FieldValidation.NotNullRule)
            {
                ValidationFailureText = "Please enter your vehicle's color",
                Required = true,
                AccessibilityOverride = "Vehicle Color"
            };
        }

        /// <summary>
        /// A new MvxAsyncCommand is created on every read of this property, so separate reads
        /// return separate command instances.
        /// </summary>
        public IMvxCommand SaveCommand => new MvxAsyncCommand(DoSave);

        protected override Task Init(CurbsideStatus parameter)
        {
            // With a null parameter the entries keep whatever Value they already hold.
            if (parameter != null)
            {
                BrandEntry.Value = parameter.CarBrand;
                ColorEntry.Value = parameter.CarColor;
                StyleEntry.Value = parameter.CarStyle;
            }

            // Task.Delay(0) returns an already completed task, so Init finishes synchronously.
            return Task.Delay(0);
        }

        private async Task DoSave()
        {
            var entryFieldsToValidate = new List<EntryCellViewModel>
            {
                BrandEntry,
                ColorEntry,
                StyleEntry
            };

            // On failure the method returns before any API call, so nothing is sent or published.
            if (!entryFieldsToValidate.IsListValid())
            {
                await ShowInvalidEntriesAlert(entryFieldsToValidate.GetValidationMessage("One or more of your entries appear to be invalid:", string.Empty));

                return;
            }

            await GetFromApi(async () =>
            {
                // Parameter.OrderNumber is the order that Init received. CurbsideBopusOrder is
                // always sent as true.
                await AccountService.UpdateCurbsideDetails(Parameter.OrderNumber, new CurbsideUpdate
                {
                    CarBrand = BrandEntry.Value,
                    CarColor = ColorEntry.Value,
                    CarStyle = StyleEntry.Value,
                    CurbsideBopusOrder = true
                });

                // This runs only after UpdateCurbsideDetails has completed without throwing,
                // because the update is awaited first.
                CloseAndPublish(new CurbsideDetailsUpdatedMessage(this, true));
            });
        }

        /// <summary>
        /// Together the three checks reject null, "" and whitespace-only input such as "   ".
        /// </summary>
        private IRuleBuilder<EntryCellViewModel,string> NotNullRule(IRuleBuilder<EntryCellViewModel,string> arg)
        {
            return arg.NotNull()
                .NotEmpty()
                .Must(s => !string.IsNullOrWhiteSpace(s));
        }
    }
}
