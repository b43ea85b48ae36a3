/*
 * Marks a text cell as important for accessibility and replaces its actions with one click action
 * labelled for opening the store locator; the spoken text stays whatever the base text view
 * provides.
 */
using Android.Content;
using Android.Util;
using Android.Views.Accessibility;
using Java.Lang;

namespace Solvonix.Droid
{
	public class ProductBopusStoreLocatorCell : FontTextView
	{
		public ProductBopusStoreLocatorCell(Context context) : base(context) { }

		public ProductBopusStoreLocatorCell(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public ProductBopusStoreLocatorCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(
			context, attrs, defStyleAttr) { }

		private static readonly AccessibilityNodeInfo.AccessibilityAction _tapHint = new AccessibilityNodeInfo.AccessibilityAction(
			(int)Android.Views.Accessibility.Action.Click, new Java.Lang.String("open store locator"));

		public override void OnInitializeAccessibilityNodeInfo(AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo(info);

			info.ImportantForAccessibility = true;

			// Clearing from the last index keeps earlier positions valid during removal, so the
			// list ends with only _tapHint.
			for (int a = info.ActionList.Count - 1; a >= 0; a--)
			{
				info.ActionList.RemoveAt(a);
			}

			info.ActionList.Add(_tapHint);
		}
	}
}
