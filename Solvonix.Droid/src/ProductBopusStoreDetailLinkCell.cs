/*
 * Makes a text cell read as "Store hours" to accessibility services and offer exactly one click
 * action, labelled for viewing store details.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Views.Accessibility;
using Java.Lang;

namespace Solvonix.Droid
{
	public class ProductBopusStoreDetailLinkCell : FontTextView
	{
		public ProductBopusStoreDetailLinkCell(Context context) : base(context) { }

		public ProductBopusStoreDetailLinkCell(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public ProductBopusStoreDetailLinkCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(
			context, attrs, defStyleAttr) { }

		/// <summary>
		/// Static, so all instances share one action object; it reuses the standard click id, so
		/// activating it performs the view's normal click.
		/// </summary>
		private static readonly AccessibilityNodeInfo.AccessibilityAction _tapHint = new AccessibilityNodeInfo.AccessibilityAction(
			(int)Android.Views.Accessibility.Action.Click, new Java.Lang.String("view store details"));

		public override void OnInitializeAccessibilityNodeInfo(AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo(info);
			info.ImportantForAccessibility = true;
			info.Text = "Store hours";

			// Walks from the end so each RemoveAt leaves the unvisited lower indices unchanged;
			// afterwards only the labelled click remains.
			for (int a = info.ActionList.Count - 1; a >= 0; a--)
			{
				info.ActionList.RemoveAt(a);
			}

			info.ActionList.Add(_tapHint);
		}
	}
}
