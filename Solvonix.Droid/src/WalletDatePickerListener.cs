/*
 * Listens to a month or year NumberPicker and copies each new value into the matching Month or
 * Year property of the expiration picker element.
 */
using Android.Widget;
using Android.Views;
using Android.Runtime;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.Entities.Enums.Payment;

public class WalletDatePickerListener : Java.Lang.Object, NumberPicker.IOnScrollListener, NumberPicker.IOnValueChangeListener
{
     ExpirationMonthYearPicker _parentView;
     WalletPickerType _pickerType;
    /// <summary>
    /// Starts at -1, which matches no scroll state, so value changes before the first scroll event
    /// skip Update.
    /// </summary>
    int _scrollState = -1;

    protected WalletDatePickerListener(WalletPickerType pickerType, ExpirationMonthYearPicker parentView)
    {
        _pickerType = pickerType;
        _parentView = parentView;
    }


    public void OnScrollStateChange(NumberPicker view, [GeneratedEnum] NumberPickerScrollState scrollState)
    {
        _scrollState = (int)scrollState;

        if (scrollState == NumberPickerScrollState.Idle)
        {
            // After scrolling settles, the picker's value is read again half a second later and
            // passed to Update.
            view.PostDelayed(() =>
            {
                Update(view.Value, _pickerType);
            }, 500);
        }
    }

    public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
    {
        if (_pickerType == WalletPickerType.Month)
        {
            _parentView.Month = newVal;

        }
        else
        {
            _parentView.Year = newVal;
        }

        if (_scrollState == (int)NumberPickerScrollState.Idle)
            Update(newVal, _pickerType);
    }

    void Update(int value, WalletPickerType type) { }
}
