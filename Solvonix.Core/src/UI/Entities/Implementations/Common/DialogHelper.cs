/*
 * Wraps the Acr.UserDialogs singleton so callers get action sheets, alerts, confirmations, text
 * prompts and date prompts, with localized Ok and Cancel defaults. The awaitable methods await the
 * library's dialog and return null when the user dismisses a prompt. The two action-sheet methods
 * return at once after building an ActionSheetConfig, and its option callbacks later pass the
 * chosen item to the caller's action.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Shared;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Entities.Implementations.Common
{
    public class DialogHelper : IDialogHelper
    {
        private readonly IUserDialogs _dialog;

        public DialogHelper()
        {
            // The shared library instance is captured once, so every dialog from this helper goes
            // through the same service.
            _dialog = UserDialogs.Instance;
        }

        /// <summary>
        /// These are read from the resource class on each access, so the text follows the current
        /// resource culture.
        /// </summary>
        private static string Cancel => AppResources.CancelText;
        private static string Ok => AppResources.OkText;

        public async Task<string> DisplayActionSheet(string title, params string[] options)
        {
            // Resolves to the text of the button the user picks. The two nulls mean no destructive
            // button and no cancellation token.
            return await _dialog.ActionSheetAsync(title, Cancel, null, null, options);
        }

        public async Task ShowMessage(string title, string message, string confirmationButtonText = null)
        {
            // The library takes the message before the title, the reverse of this method's
            // parameter order.
            await _dialog.AlertAsync(message, title, confirmationButtonText ?? Ok);
        }

        public async Task<bool> ConfirmAsync(string title, string message, string confirmationButtonText,
            string cancelText)
        {
            return await _dialog.ConfirmAsync(message, title, confirmationButtonText, cancelText);
        }

        public async Task<string> PromptAsync(string title, string message, string placeHolder = null,
            string okText = null,
            string cancelText = null)
        {
            var config = new PromptConfig
            {
                Title = title,
                Message = message,
                Placeholder = placeHolder,
                OkText = okText ?? Ok,
                CancelText = cancelText ?? Cancel
            };

            var result = await _dialog.PromptAsync(config);

            // Null means the prompt was cancelled. An accepted empty entry returns "" instead.
            return result.Ok ? result.Text : null;
        }

        public async Task<DateTime?> DatePromptAsync(string title, DateTime? selectedDate = null,
            DateTime? minDate = null,
            DateTime? maxDate = null)
        {
            // By default the selection starts today and the allowed range runs from today up to
            // one day short of a year ahead.
            var config = new DatePromptConfig
            {
                SelectedDate = selectedDate ?? DateTime.Today,
                MaximumDate = maxDate ?? DateTime.Today.AddYears(1).AddDays(-1),
                MinimumDate = minDate ?? DateTime.Today,
                Title = title,
                iOSPickerStyle = iOSPickerStyle.Wheels
            };

            var result = await _dialog.DatePromptAsync(config);

            return result.Ok ? result.SelectedDate : null;
        }

        public void ConfirmDateFilterRangeSelectAction(string title, List<CustomDateRangeFilterOptionModel> dateRangeOptions,
            string cancelText, Action<CustomDateRangeFilterOptionModel> confirmAction, Action cancelAction)
        {
            try
            {
                var config = new ActionSheetConfig
                {
                    Title = title
                };

                // The cancel button runs cancelAction.
                config.SetCancel(cancelText, cancelAction);

                foreach (var option in dateRangeOptions)
                {
                    // Each C# foreach iteration has its own variable, so each button's lambda
                    // passes the option it was created for.
                    config.Add(option.Text, () =>
                    {
                        confirmAction.Invoke(option);
                    });
                }

                // Shows the sheet without waiting, so confirmAction runs later, when an option is
                // tapped.
                _dialog.ActionSheet(config);
            }
            catch (ArgumentException) //exception is raised when trying to navigate to a page while another one is in the process
            {
                // do nothing
            }
        }

        public void DisplayActionSheetWithCustomAction<T1, T2>(Dictionary<T1, string> optionsDictionary, T2 parameter,
            string cancelText, Action<T1, T2> confirmAction, string title = "", string message = "")
        {
            try
            {
                var config = new ActionSheetConfig();

                // A blank title or message is left unset, so the sheet shows no header text.
                if (title.IsPopulated())
                    config.Title = title;

                if (message.IsPopulated())
                    config.Message = message;

                // This cancel button has no callback, so cancelling does nothing.
                config.SetCancel(cancelText);

                foreach (var option in optionsDictionary)
                {
                    config.Add(option.Value, () =>
                    {
                        confirmAction.Invoke(option.Key, parameter);
                    });
                }

                _dialog.ActionSheet(config);
            }
            catch (ArgumentException) //exception is raised when trying to navigate to a page while another one is in the process
            {
                // do nothing
            }
        }
    }
}
