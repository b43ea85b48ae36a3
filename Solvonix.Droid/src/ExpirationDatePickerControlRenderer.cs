/*
 * Renders the expiration-date picker control as an Android EditText that the keyboard cannot edit
 * and that opens a month/year dialog when the element gains focus or its IsShowingExpirationPicker
 * flag turns true. The dialog is created on first use, reused for later openings and reset to the
 * current date each time it is shown. A confirmed choice is written to the element's Date string,
 * to the month and year of the shared ExpirationCellViewModel and to the EditText text. Both
 * confirming and cancelling finish by clearing the picker flag and the focus. Dispose unhooks the
 * focus and dialog handlers before releasing the dialog.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using MvvmCross;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;
using Solvonix.Droid;
using Acr.UserDialogs;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExpirationDatePickerControl), typeof(ExpirationDatePickerControlRenderer))]
namespace Solvonix.Droid
{
    public class ExpirationDatePickerControlRenderer : ViewRenderer<ExpirationDatePickerControl, EditText>
    {
        /// <summary>
        /// Kept so CreateAndSetNativeControl can build the EditText with the renderer's context.
        /// </summary>
        readonly Android.Content.Context _context;

        /// <summary>
        /// Created by the first ShowDatePicker and kept until Dispose, so its event handlers are
        /// attached only once.
        /// </summary>
        private MonthYearPickerDialog _monthYearPickerDialog;

        private EditText oEditText;

        public ExpirationDatePickerControlRenderer(Android.Content.Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ExpirationDatePickerControl> e)
        {
            base.OnElementChanged(e);
            // Runs after the base call because building the control reads
            // Element.ExpirationCellViewModel and Element.BackgroundColor from the new element.
            CreateAndSetNativeControl();
            // With no key listener, typing cannot change the text, so the value can only come from
            // the dialog.
            Control.KeyListener = null;
            Element.Focused += Element_Focused;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                base.OnElementPropertyChanged(sender, e);

                // Only a change to true opens the picker; ClearPickerFocus setting the flag back
                // to false raises this handler again without reopening it.
                if (e.PropertyName.Equals(nameof(ExpirationDatePickerControl.IsShowingExpirationPicker)) && Element.IsShowingExpirationPicker)
                {
                    ShowDatePicker();
                }

            }
            catch (ObjectDisposedException)
            {

            }

        }

        protected override void Dispose(bool disposing)
        {
            // With no native control, the method returns without unhooking handlers or calling the
            // base Dispose.
            if (Control == null)
            {
                return;
            }

            if (Element != null)
            {
                Element.Focused -= Element_Focused;
            }

            if (_monthYearPickerDialog != null)
            {
                // The handlers are detached before disposal so the dialog no longer calls
                // OnDateTimeChanged or OnClosed on this renderer.
                _monthYearPickerDialog.OnDateTimeChanged -= OnDateTimeChanged;
                _monthYearPickerDialog.OnClosed -= OnClosed;
                _monthYearPickerDialog?.Dispose();
                _monthYearPickerDialog = null;
            }

            base.Dispose(disposing);
        }

        private void ShowDatePicker()
        {
            if (_monthYearPickerDialog == null)
            {
                _monthYearPickerDialog = new MonthYearPickerDialog();
                _monthYearPickerDialog.oExpirationCellViewModel = Element.ExpirationCellViewModel;
                _monthYearPickerDialog.OnDateTimeChanged += OnDateTimeChanged;
                _monthYearPickerDialog.OnClosed += OnClosed;
            }

            // These are reset on every opening, so the dialog starts at the current month rather
            // than at the previous choice.
            _monthYearPickerDialog.Date = DateTime.Now;
            _monthYearPickerDialog.MinDate = DateTime.Now;
            _monthYearPickerDialog.MaxDate = DateTime.Now.AddYears(10);
            _monthYearPickerDialog.InfiniteScroll = Element.InfiniteScroll;
            // Showing the dialog needs the support FragmentManager of the current activity; if
            // there is none, nothing is shown and the flag stays true.
            AppCompatActivity appCompatActivity = Presenter.Current.CurrentActivity;
            AndroidX.Fragment.App.FragmentManager fragmentManager = appCompatActivity?.SupportFragmentManager;
            if (fragmentManager != null)
            {
                _monthYearPickerDialog.Show(fragmentManager, nameof(MonthYearPickerDialog));
            }
        }

        private void ClearPickerFocus()
        {
            // Resetting the flag lets a later change to true raise a property change again and
            // reopen the picker.
            Element.IsShowingExpirationPicker = false;
            // Sets IsFocused through the renderer path so the Forms element stops reporting focus.
            Element.SetValueFromRenderer(VisualElement.IsFocusedProperty, false);
            Control.ClearFocus();
        }

        private DateTime? FormatDateToMonthYear(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
            {
                return null;
            }

            // Drops the day and time, so a value on the 17th at 14:30 becomes midnight on the 1st
            // of the same month; null stays null.
            return new DateTime(dateTime.Value.Year, dateTime.Value.Month, 1);
        }

        private void CreateAndSetNativeControl()
        {
            oEditText = new EditText(_context);
            oEditText.SetTextSize(ComplexUnitType.Dip, 16f);
            oEditText.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.colorBlack)));
            oEditText.Typeface = Typeface.Create("primary", TypefaceStyle.Normal);
            oEditText.Gravity = GravityFlags.Start;
            oEditText.TextAlignment = Android.Views.TextAlignment.TextStart;
            // An existing value is shown only when both month and year are nonzero; month 3 is
            // written as "3/" and the year, with no zero padding.
            if (Element.ExpirationCellViewModel.MonthValue != 0 && Element.ExpirationCellViewModel.YearValue != 0)
            {
                oEditText.Text = string.Format("{0}/{1}", Element.ExpirationCellViewModel.MonthValue, Element.ExpirationCellViewModel.YearValue);
            }

            oEditText.Gravity = GravityFlags.Start;
            oEditText.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
            SetNativeControl(oEditText);
        }


        /// <summary>
        /// Only gaining focus opens the picker; losing focus does nothing.
        /// </summary>
        private void Element_Focused(object sender, FocusEventArgs e)
        {
            if(e.IsFocused)
                ShowDatePicker();
        }

        void OnClosed(object sender, DateTime e)
        {
            ClearPickerFocus();
        }

        void OnDateTimeChanged(object sender, DateTime e)
        {
            
            // The element's Date uses "month | year" form, while the text box below shows
            // "month/year".
            Element.Date = $"{e.Month} | {e.Year}";

            if (Element.ExpirationCellViewModel != null)
            {
                Element.ExpirationCellViewModel.SetMonth(e.Month);
                Element.ExpirationCellViewModel.SetYear(e.Year);
            }

            Control.Text =  string.Format("{0}/{1}", e.Month, e.Year);
            ClearPickerFocus();
        }
    }
}
