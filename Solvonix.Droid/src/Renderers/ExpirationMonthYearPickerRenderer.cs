/*
 * Renders an expiration month/year field as a read-only Android EditText that opens a month-year
 * dialog instead of a keyboard. Focusing the element, or setting its show-picker flag to true,
 * calls ShowDatePicker, which lazily builds one dialog and shows it through the current AppCompat
 * activity's fragment manager. A date chosen in the dialog is written back to the element's Month
 * and Year and shown as text, and closing or choosing clears focus and the flag. Month or Year
 * changes made elsewhere refresh the text, and Dispose detaches the event handlers.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Droid.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using String = System.String;

namespace Solvonix.Droid.Renderers
{
    public class ExpirationMonthYearPickerRenderer : ViewRenderer<ExpirationMonthYearPicker, EditText>
    {
        private readonly Context _context;
        /// <summary>
        /// Created on the first show and reused afterwards; set back to null in Dispose.
        /// </summary>
        private MonthYearPickerDialog _monthYearPickerDialog;

        private EditText _editText;

        public ExpirationMonthYearPickerRenderer(Context context) : base(context)
        {
            _context = context;
        }

        private void ShowDatePicker()
        {
            // Handlers are attached only when the dialog is created, so repeated shows do not
            // subscribe twice.
            if (_monthYearPickerDialog.IsNull())
            {
                _monthYearPickerDialog = new MonthYearPickerDialog();
                _monthYearPickerDialog.ParentView = Element;
                _monthYearPickerDialog.OnDateTimeChanged += OnDateTimeChanged;
                _monthYearPickerDialog.OnClosed += OnClosed;
            }

            // Each show resets the range: the dialog starts at the current date, cannot go into
            // the past and can go at most ten years ahead.
            _monthYearPickerDialog.Date = DateTime.Now;
            _monthYearPickerDialog.MinDate = DateTime.Now;
            _monthYearPickerDialog.MaxDate = DateTime.Now.AddYears(10);
            _monthYearPickerDialog.InfiniteScroll = true;

            // If the current activity is not an AppCompatActivity, the fragment manager is null
            // and the dialog is not shown.
            AndroidX.Fragment.App.FragmentManager fragmentManager = (Xamarin.Essentials.Platform.CurrentActivity as AppCompatActivity)?.SupportFragmentManager;
            if (fragmentManager != null)
            {
                _monthYearPickerDialog.Show(fragmentManager, nameof(MonthYearPickerDialog));
            }
        }

        /// <summary>
        /// Resets both the show flag and IsFocused, so the next tap or flag change opens the dialog
        /// again.
        /// </summary>
        private void ClearPickerFocus()
        {
            Element.IsShowExpirationPicker = false;
            ((IElementController)Element).SetValueFromRenderer(VisualElement.IsFocusedProperty, false);
            Control.ClearFocus();
        }

        private void CreateAndSetNativeControl()
        {
            _editText = new EditText(_context);
            _editText.SetTextSize(ComplexUnitType.Dip, 16);
            _editText.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.overlay_black)));
            _editText.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
            _editText.SetPadding(0, 0, 0, 0);
            // Zero Month or Year means no date yet, and the field stays empty; otherwise, for
            // example, Month 3 and Year 2027 show as 3/2027, with no zero padding.
            if (Element.Month != 0 && Element.Year != 0)
            {
                _editText.Text = String.Format("{0}/{1}", Element.Month, Element.Year);
            }
            _editText.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
            SetNativeControl(_editText);
        }

        private void ElementFocused(object sender, FocusEventArgs e)
        {
            if (e.IsFocused)
            {
                ShowDatePicker();
            }
        }

        private void OnClosed(object sender, DateTime e)
        {
            ClearPickerFocus();
        }

        private void OnDateTimeChanged(object sender, DateTime e)
        {
            Element.Month = e.Month;
            Element.Year = e.Year;

            Control.Text = String.Format("{0}/{1}", e.Month, e.Year);
            Control.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
            Control.SetPadding(0, 0, 0, 0);
            ClearPickerFocus();
        }

        private void SetExpiryText()
        {
            // Property changes can arrive before the native control exists or after the element is
            // gone.
            if (Control.IsNull() || Element.IsNull())
            {
                return;
            }
            if (Element.Month != 0 && Element.Year != 0)
            {
                Control.Text = String.Format("{0}/{1}", Element.Month, Element.Year);
                return;
            }
            Control.Text = String.Empty;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ExpirationMonthYearPicker> e)
        {
            base.OnElementChanged(e);
            CreateAndSetNativeControl();
            // Removing the key listener stops typing, so the value can only come from the dialog
            // that opens on focus.
            Control.KeyListener = null;
            Element.Focused += ElementFocused;
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // If the native control has been disposed, an ObjectDisposedException thrown here is
            // caught, and the property change is ignored.
            try
            {
                base.OnElementPropertyChanged(sender, e);

                if (e.PropertyName.Equals(ExpirationMonthYearPicker.IsShowExpirationPickerProperty.PropertyName))
                {
                    if (Element.IsShowExpirationPicker)
                    {
                        ShowDatePicker();
                    }
                }

                if (e.PropertyName.Equals(ExpirationMonthYearPicker.MonthProperty.PropertyName) ||
                    e.PropertyName.Equals(ExpirationMonthYearPicker.YearProperty.PropertyName))
                {
                    SetExpiryText();
                }
            }
            catch (ObjectDisposedException)
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (Control.IsNull()) return;

            if (Element.IsAssigned())
            {
                Element.Focused -= ElementFocused;
            }
            // Handlers are removed before the dialog is disposed, so it no longer calls back into
            // this renderer.
            if (_monthYearPickerDialog.IsAssigned())
            {
                _monthYearPickerDialog.OnDateTimeChanged -= OnDateTimeChanged;
                _monthYearPickerDialog.OnClosed -= OnClosed;
                _monthYearPickerDialog?.Dispose();
                _monthYearPickerDialog = null;
            }

            base.Dispose(disposing);
        }
    }
}
