/*
 * Registers ExpirationMonthYearPickerRenderer as the Xamarin.Forms Android renderer for
 * ExpirationMonthYearPicker, and declares two listener subclasses that add nothing to
 * WalletDatePickerListener beyond passing their picker type and parent view to the base
 * constructor.
 */
using Android.App;
using Android.Content;
using Newtonsoft.Json;
using Java.Util;
using Android.Widget;
using Solvonix.Core.Entities.Enums.Payment;
using Solvonix.Core.Interfaces;
using Solvonix.Core.UI.Controls;
using Solvonix.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Button = Android.Widget.Button;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(ExpirationMonthYearPicker),
typeof(ExpirationMonthYearPickerRenderer))]
namespace Solvonix.Droid

{
	public class YearPickerListener : WalletDatePickerListener
	{
		public YearPickerListener(WalletPickerType pickerType, ExpirationMonthYearPicker parentView) : base(pickerType, parentView)
		{
		}
	}

	public class MonthPickerListener : WalletDatePickerListener
	{
		/// <summary>
		/// Shaped like YearPickerListener; the class name does not fix the picker type, because the
		/// caller supplies it.
		/// </summary>
		public MonthPickerListener(WalletPickerType pickerType, ExpirationMonthYearPicker parentView) : base(pickerType, parentView)
		{
		}
	}

}
