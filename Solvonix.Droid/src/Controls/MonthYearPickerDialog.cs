/*
 * Shows a dialog fragment with month and year number pickers for choosing an expiration month.
 * OnCreateDialog inflates the layout, wires the cancel and done buttons, and seeds both pickers
 * from Date or the current time. Each picker change writes into ParentView's Month or Year, so
 * ParentView holds the live selection while the dialog is open. Done checks that selection before
 * raising OnDateTimeChanged with a first-of-month date, and cancel raises OnClosed with the
 * starting date. ParentView must be set before the dialog is created, because picker setup writes
 * to it.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Solvonix.Core.Entities.Constants.Data;
using Solvonix.Core.Entities.Enums.Payment;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Resources.Strings;
using System;
using Acr.UserDialogs;

namespace Solvonix.Droid.Controls
{
    public class MonthYearPickerDialog : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Every chosen date is built with day 1, so only month and year carry meaning.
        /// </summary>
        private const int DefaultDay = 1;

        private NumberPicker _monthPicker;
        private NumberPicker _yearPicker;
        /// <summary>
        /// Holds Date or the current time from creation, and is replaced only when Done passes the
        /// expiry check.
        /// </summary>
        private DateTime _selectedDate;
        private View _dialog;

        #region Properties

        public event EventHandler<DateTime> OnDateTimeChanged;
        public event EventHandler<DateTime> OnClosed;

        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }
        public DateTime? Date { get; set; }
        public bool InfiniteScroll { get; set; }
        public ExpirationMonthYearPicker ParentView { get; set; }

        #endregion Properties

        #region Events

        private async void PickerDoneButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Builds "MM/yyyy" from ParentView, e.g. month 3 and year 2027 give "03/2027". If
                // either is zero, the empty string fails to parse and parsedDate stays
                // DateTime.MinValue. Parsing follows the current culture.
                DateTime.TryParse(ParentView.Month != 0 && ParentView.Year != 0 ? $"{ParentView.Month:d2}/{ParentView.Year}" : string.Empty, out var parsedDate);
                if (parsedDate.IsPastExpirationDate())
                {
                    // On a past date the alert is shown and the dialog stays open without raising
                    // any event.
                    await UserDialogs.Instance.AlertAsync(AppResources.PleaseEnterFutureDateText, AppResources.ExpirationDateInvalidText);
                    return;
                }
                // The date comes from the pickers' own values, not from ParentView.
                _selectedDate = new DateTime(_yearPicker.Value, _monthPicker.Value, DefaultDay);
                OnDateTimeChanged?.Invoke(_dialog, _selectedDate);
                Dialog.Dismiss();
            }
            catch (Exception ex)
            {
                // Exceptions are only written to debug output and are not rethrown from this async
                // void handler.
                System.Diagnostics.Debug.WriteLine($@"****** {ex} ******");
            }
        }

        /// <summary>
        /// Marks EditText children as not focusable and gives Button children a spoken description.
        /// Only exact type matches count, so subclasses are skipped.
        /// </summary>
        private void EnableNumberPickerManualEditing(NumberPicker numPicker)
        {
            var count = numPicker.ChildCount;
            for (var i = 0; i < count; i++)
            {
                var child = numPicker.GetChildAt(i);
                if (child?.GetType() == typeof(EditText))
                {
                    child.SetFocusable(ViewFocusability.NotFocusable);
                }

                if (child?.GetType() == typeof(Button))
                {
                    var buttonChild = (Button)child;
                    // Uses the picker's value at setup time, e.g. value 5 yields "4" followed by
                    // the localized text. The description is not refreshed when the value later
                    // changes.
                    var tagId = numPicker.Value - 1;
                    buttonChild.ContentDescription = $"{tagId}" + AppResources.DoubleTapToSelectText;
                }
            }
        }

        private DateTime GetSelectedDate()
        {
            return Date ?? DateTime.Now;
        }

        private void InitializeYearPicker(int year)
        {
            // Years run from the current year to ten years ahead, e.g. 2025 through 2035. A
            // starting year outside this range is clamped by NumberPicker, and ParentView.Year
            // receives the clamped value.
            _yearPicker.MinValue = DateTime.Now.Year;
            _yearPicker.MaxValue = DateTime.Now.Year + 10;
            _yearPicker.Value = year;
            _yearPicker.ValueChanged += YearPickerValueChanged;
            _yearPicker.SetOnScrollListener(new YearPickerListener(WalletPickerType.YearPicker,ParentView));
            _yearPicker.SetOnValueChangedListener(new YearPickerListener(WalletPickerType.YearPicker,ParentView));
            // Reads the value back after it has been set, so ParentView gets the year the picker
            // actually holds.
            ParentView.Year = _yearPicker.Value;
            // Without infinite scroll the wheel stops at its ends, and focus on the inner children
            // is blocked.
            if (!InfiniteScroll)
            {
                _yearPicker.WrapSelectorWheel = false;
                _yearPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            }
            EnableNumberPickerManualEditing(_yearPicker);
        }

        private void InitializeMonthPicker(int month)
        {
            _monthPicker.MinValue = 1;
            _monthPicker.MaxValue = 12;
            _monthPicker.ValueChanged += MonthPickerValueChanged;
            _monthPicker.SetOnScrollListener(new MonthPickerListener(WalletPickerType.MonthPicker, ParentView));
            _monthPicker.SetOnValueChangedListener(new MonthPickerListener(WalletPickerType.MonthPicker,ParentView));
            // Shows month labels in place of 1 to 12, so MonthStrings.Months needs at least twelve
            // entries.
            _monthPicker.SetDisplayedValues(MonthStrings.Months);
            _monthPicker.Value = month;
            // Takes the argument directly rather than reading the picker back as the year setup
            // does.
            ParentView.Month = month;
            if (!InfiniteScroll)
            {
                _monthPicker.WrapSelectorWheel = false;
                _monthPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            }
            EnableNumberPickerManualEditing(_monthPicker);
        }

        private void MonthPickerValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            ParentView.Month = e.NewVal;
        }

        private void YearPickerValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            ParentView.Year = e.NewVal;
        }

        #endregion Events

        #region Public

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);
            var inflater = Activity.LayoutInflater;
            _dialog = inflater.Inflate(Resource.Layout.ExpirationDateControl, null);

            // If inflation yields null, no dialog is returned and no handlers are wired.
            if (_dialog.IsNull())
                return null;

            _monthPicker = (NumberPicker)_dialog?.FindViewById(Resource.Id.monthPicker);
            _yearPicker = (NumberPicker)_dialog?.FindViewById(Resource.Id.yearPicker);
            var doneButton = _dialog?.FindViewById<Button>(Resource.Id.PickerDoneButton);
            var cancelButton = _dialog?.FindViewById<Button>(Resource.Id.CancelButton);
            _selectedDate = GetSelectedDate();

            cancelButton.Click += (sender, e) =>
            {
                Dialog.Cancel();
                // Reports the starting date, not the scrolled one, even though ParentView already
                // holds the scrolled month and year.
                OnClosed?.Invoke(_dialog, _selectedDate);
            };

            doneButton.Click += PickerDoneButtonClicked;

            // Both setups write to ParentView, so it holds the starting selection before the
            // dialog is shown.
            InitializeMonthPicker(_selectedDate.Month);
            InitializeYearPicker(_selectedDate.Year);
            builder.SetView(_dialog);
            return builder.Create();
        }

        /// <summary>
        /// Disposes each picker and clears its field before base disposal. The IsAssigned checks
        /// skip pickers that were never set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_yearPicker.IsAssigned())
            {
                _yearPicker.Dispose();
                _yearPicker = null;
            }

            if (_monthPicker.IsAssigned())
            {
                _monthPicker?.Dispose();
                _monthPicker = null;
            }
            base.Dispose(disposing);
        }

        #endregion Public

    }
}
