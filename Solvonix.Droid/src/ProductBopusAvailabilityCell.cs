/*
 * Gives a text cell a single spoken description built from its availability and pickup-store
 * properties, replacing what the text view would read.
 */
using Android.Content;
using Android.Util;
using Android.Views.Accessibility;
using Java.Lang;

namespace Solvonix.Droid
{
	public class ProductBopusAvailabilityCell : FontTextView
	{
		public string Availability { get; set; }
		public string BopusStoreTitle { get; set; }
		public string BopusDisplayAddress { get; set; }
		public string BopusCityStateZip { get; set; }
		public string BopusStorePhone { get; set; }

		public ProductBopusAvailabilityCell(Context context) : base(context) { }

		public ProductBopusAvailabilityCell(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public ProductBopusAvailabilityCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(
			context, attrs, defStyleAttr) { }

		public override void OnInitializeAccessibilityNodeInfo(AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo(info);

			info.ImportantForAccessibility = true;
			// Null properties join as empty strings, so availability "A", title "T", address "D",
			// city line "C" and phone "P" give "A T. D, C. Phone: P.".
			info.Text = Availability + " " + BopusStoreTitle + ". " + BopusDisplayAddress + ", " + BopusCityStateZip + ". Phone: " + BopusStorePhone + ".";
		}
	}
}
