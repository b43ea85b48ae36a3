/*
 * Provides a dialog fragment with month and year number wheels for choosing an expiration month.
 * On creation it inflates the layout, starts at Date or the current time, limits months to 1–12
 * and years to the current year through ten years ahead, and writes each wheel value into the
 * shared ExpirationPickerCellViewModel as it changes. Done checks the view model's value with
 * IsPastExpirationDate; a past date shows an alert and keeps the dialog open, otherwise
 * OnDateTimeChanged is raised with day 1 of the chosen month and the dialog is dismissed. Cancel
 * raises OnClosed with the starting date. The listener classes also update the view model and make
 * an accessibility announcement once a wheel settles.
 */
using System;
using Android.Runtime;
using Acr.UserDialogs;
using AndroidX.Fragment.App;
using Java.Lang;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.App;
using Button = Android.Widget.Button;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using MvvmCross;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Droid
{
    public class MonthYearPickerDialog : DialogFragment
    {
        /// <summary>
        /// Every date this dialog reports falls on the first day of its month.
        /// </summary>
        const int DefaultDay = 1;
        const int MinNumberOfMonths = 1;
        const int MaxNumberOfMonths = 12;

        NumberPicker _monthPicker;
        NumberPicker _yearPicker;
        Button _pickerDoneButton;
        Button _pickerCancelButton;
        /// <summary>
        /// Holds the starting date until Done replaces it, so Cancel reports the date the dialog
        /// opened with.
        /// </summary>
        DateTime selectedDate;
        View dialog;

        public event EventHandler<DateTime> OnDateTimeChanged;
        public event EventHandler<DateTime> OnClosed;

        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }
        public DateTime? Date { get; set; }
        public bool InfiniteScroll { get; set; }
        /// <summary>
        /// Must be set before the dialog is shown, because the wheel setup writes to it directly.
        /// </summary>
        public ExpirationPickerCellViewModel oExpirationCellViewModel { get; set; }

        public void Hide()
        {
            // Hides the dialog window without dismissing the fragment.
            Dialog?.Hide();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(Activity);
            LayoutInflater layoutInflater = Activity.LayoutInflater;
            // The inflated view is kept in dialog and passed as the sender of both events instead
            // of the fragment.
            selectedDate = GetSelectedDate();
            dialog = layoutInflater.Inflate(Resource.Layout.datetimepicker_monthyear_button, null);
            _monthPicker = dialog.FindViewById<NumberPicker>(Resource.Id.monthPicker);
            _yearPicker = dialog.FindViewById<NumberPicker>(Resource.Id.yearPicker);
            _pickerDoneButton = dialog.FindViewById<Button>(Resource.Id.datetimepicker_button_done);
            _pickerCancelButton = dialog.FindViewById<Button>(Resource.Id.datetimepicker_button_cancel);

            _pickerCancelButton.Click += delegate (object sender, EventArgs e)
            {
                Dialog.Cancel();
                OnClosed?.Invoke(dialog, selectedDate);
            };
            _pickerDoneButton.Click += _pickerDoneButton_Click;

            // The month wheel is set up before the year wheel, and each pushes its starting value
            // into the view model.
            InitializeMonthPicker(selectedDate.Month);
            InitializeYearPicker(selectedDate.Year);

            dialogBuilder.SetView(dialog);
            return dialogBuilder.Create();
        }

        private async void _pickerDoneButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The check reads the view model's Value, which the wheels have been updating, not
                // the wheel values; if parsing fails, DateTime.MinValue is checked.
                DateTime.TryParse(oExpirationCellViewModel.Value, out DateTime expirationDate);
                if (expirationDate.IsPastExpirationDate())
                {
                    await UserDialogs.Instance.AlertAsync(strings.Please_enter_a_future_date, strings.Expiration_Date_Invalid);
                    return;
                }

                // A month wheel at 4 gives day 1 of month 4 in the year shown on the year wheel.
                selectedDate = new DateTime(_yearPicker.Value, _monthPicker.Value, DefaultDay);
                OnDateTimeChanged?.Invoke(dialog, selectedDate);
                Dialog.Dismiss();
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_yearPicker != null)
            {
                // Both wheels are released and their fields set to null before the base Dispose
                // runs.
                _yearPicker.Dispose();
                _yearPicker = null;
            }

            if (_monthPicker != null)
            {
                _monthPicker?.Dispose();
                _monthPicker = null;
            }

            base.Dispose(disposing);
        }

        DateTime GetSelectedDate()
        {
            DateTime? selectedDate = Date;
            if (selectedDate == null)
            {
                // A null Date makes the dialog open at the current time.
                return DateTime.Now;
            }

            return selectedDate.GetValueOrDefault();
        }

        void InitializeYearPicker(int year)
        {
            // The range runs from the current year to ten years later, eleven values in all.
            _yearPicker.MinValue = DateTime.Now.Year;
            _yearPicker.MaxValue = DateTime.Now.Year + 10;
            _yearPicker.Value = year;
            _yearPicker.ValueChanged += _yearPicker_ValueChanged;
            _yearPicker.SetOnScrollListener(new YearPickerListener(WalletDatePicker.Year, oExpirationCellViewModel));
            _yearPicker.SetOnValueChangedListener(new YearPickerListener(WalletDatePicker.Year, oExpirationCellViewModel));
            // The view model gets the starting year at once, before the user moves the wheel.
            oExpirationCellViewModel.SetYear(_yearPicker.Value);

            if (!InfiniteScroll)
            {
                // With InfiniteScroll off, the wheel stops at its ends and its inner text field
                // cannot take focus, so values cannot be typed.
                _yearPicker.WrapSelectorWheel = false;
                _yearPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            }
        }

        void InitializeMonthPicker(int month)
        {
            _monthPicker.MinValue = MinNumberOfMonths;
            _monthPicker.MaxValue = MaxNumberOfMonths;
            _monthPicker.ValueChanged += _monthPicker_ValueChanged;
            _monthPicker.SetOnScrollListener(new MonthPickerListener(WalletDatePicker.Month, oExpirationCellViewModel));
            _monthPicker.SetOnValueChangedListener(new MonthPickerListener(WalletDatePicker.Month, oExpirationCellViewModel));
            // Twelve labels match the twelve values from MinNumberOfMonths to MaxNumberOfMonths.
            _monthPicker.SetDisplayedValues(new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            _monthPicker.Value = month;
            oExpirationCellViewModel.SetMonth(month);

            if (!InfiniteScroll)
            {
                _monthPicker.WrapSelectorWheel = false;
                _monthPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            }
        }

        private void _monthPicker_ValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            oExpirationCellViewModel.SetMonth(e.NewVal);
        }

        private void _yearPicker_ValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            oExpirationCellViewModel.SetYear(e.NewVal);
        }
    }

    public class YearPickerListener : WalletDatePickerListener
    {
        public YearPickerListener(WalletDatePicker picker, ExpirationPickerCellViewModel vm) : base(picker, vm) { }
    }
    public class MonthPickerListener : WalletDatePickerListener
    {
        public MonthPickerListener(WalletDatePicker picker, ExpirationPickerCellViewModel vm) : base(picker, vm) { }
    }

    public class WalletDatePickerListener : Java.Lang.Object, NumberPicker.IOnScrollListener, NumberPicker.IOnValueChangeListener
    {
        private ExpirationPickerCellViewModel oExpirationCellViewModel { get; set; }

        public WalletDatePicker PickerType { get; set; }
        /// <summary>
        /// Stays -1, which matches no scroll state, until the first scroll callback sets it.
        /// </summary>
        public int ScrollState { get; set; } = -1;

        public WalletDatePickerListener(WalletDatePicker picker, ExpirationPickerCellViewModel vm) : base()
        {
            PickerType = picker;
            oExpirationCellViewModel = vm;
        }

        public void OnScrollStateChange(Android.Widget.NumberPicker view, [GeneratedEnum] Android.Widget.NumberPickerScrollState scrollState)
        {
            ScrollState = (int)scrollState;

            // Once scrolling stops, the wheel's current value is announced after 500 ms.
            if (scrollState == Android.Widget.NumberPickerScrollState.Idle)
                view.PostDelayed(() => Update(view.Value, PickerType), 500);
        }

        public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
        {

            if(PickerType == WalletDatePicker.Month)
                oExpirationCellViewModel.SetMonth(newVal);

            else
                oExpirationCellViewModel.SetYear(newVal);

            // A value change is announced immediately only when the wheel is not being scrolled.
            if (ScrollState == (int)NumberPickerScrollState.Idle)
                Update(newVal, PickerType);
        }

        private void Update(int Value, WalletDatePicker type)
        {
            var value = Value;
            // Month 5 gives the announcement "Month Selected :5"; any other picker type is
            // announced as a year.
            var announcement = type == WalletDatePicker.Month ? "Month Selected" : "Year Selected";
            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement(string.Format("{0} :{1}", announcement, value));
        }
    }
}
