using Solvonix.Core.UI.Entities.Models.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core.UI.Entities.Interfaces.Common
{
    public interface IDialogHelper
    {
        /// <summary>
        /// displays a text input.
        /// </summary>
        /// <param name="title">can be null to avoid showing a title on the display.</param>
        /// <param name="message">cannot be null and should be meaningful.</param>
        /// <returns>Entered Value.</returns>
        Task<string> PromptAsync(string title, string message, string placeHolder = null, string okText = null, string cancelText = null);

        /// <summary>
        /// All dates are optional. minDate and maxDate limit what can be picked, and null means the
        /// prompt was cancelled.
        /// </summary>
        Task<DateTime?> DatePromptAsync(string title, DateTime? selectedDate = null, DateTime? minDate = null, DateTime? maxDate = null);

        /// <summary>
        /// Returns the text of the option the user chose.
        /// </summary>
        Task<string> DisplayActionSheet(string title, params string[] options);

        /// <summary>
        /// pop-up text shows.
        /// </summary>
        /// <param name="title">can be null to avoid showing a title on the display.</param>
        /// <param name="message">cannot be null and should be meaningful.</param>
        Task ShowMessage(string title, string message, string confirmationButtonText = null);

        /// <summary>
        /// Returns true when the confirmation button is tapped.
        /// </summary>
        Task<bool> ConfirmAsync(string title, string message, string confirmationButtonText, string cancelText);

        void ConfirmDateFilterRangeSelectAction(string title, List<CustomDateRangeFilterOptionModel> dateRangeOptions, string cancelText, Action<CustomDateRangeFilterOptionModel> confirmAction, Action cancelAction);
             
        /// <summary>
        /// Maps each option key to its label. The chosen key and the parameter are passed to
        /// confirmAction. Title and message default to empty strings.
        /// </summary>
        void DisplayActionSheetWithCustomAction<T1, T2>(Dictionary<T1, string> optionsDictionary, T2 parameter, string cancelText, Action<T1, T2> confirmAction, string title = "", string message = "");
    }
}
