/*
 * Lets a relative-layout cell stand for the repeat-delivery schedule to accessibility services: it
 * speaks "Delivery schedule:" followed by the selected frequency title and text, and it exposes a
 * single click action labelled "change".
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views.Accessibility;
using Android.Widget;
using Java.Lang;

namespace Solvonix.Droid
{
	public class ProductRepeatDeliveryScheduleCell : RelativeLayout
	{
		public string SelectedRepeatDeliveryFrequencyTitleText { get; set; }
		public string SelectedRepeatDeliveryFrequencyText { get; set; }

		public ProductRepeatDeliveryScheduleCell(Context context) : base(context) { }

		public ProductRepeatDeliveryScheduleCell(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public ProductRepeatDeliveryScheduleCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(
			context, attrs, defStyleAttr) { }

		public ProductRepeatDeliveryScheduleCell(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
			context, attrs, defStyleAttr, defStyleRes) { }

		private static readonly AccessibilityNodeInfo.AccessibilityAction _tapHint = new AccessibilityNodeInfo.AccessibilityAction(
			(int)Android.Views.Accessibility.Action.Click, new Java.Lang.String("change"));

		public override void OnInitializeAccessibilityNodeInfo(AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo(info);
			info.ImportantForAccessibility = true;
			// Nulls join as empty strings, so title "T" and text "X" give "Delivery schedule: T
			// X", while two nulls leave "Delivery schedule:" followed by two spaces.
			info.Text = "Delivery schedule: " + SelectedRepeatDeliveryFrequencyTitleText + " " + SelectedRepeatDeliveryFrequencyText;

			// Removing from the end keeps the remaining indices valid, so every earlier action is
			// dropped before the labelled click is added.
			for (int a = info.ActionList.Count - 1; a >= 0; a--)
			{
				info.ActionList.RemoveAt(a);
			}

			info.ActionList.Add(_tapHint);
		}
	}
}
