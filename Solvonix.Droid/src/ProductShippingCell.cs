/*
 * Describes one shipping option to accessibility services, reporting its description, extra text,
 * price and selection state. ShippingOptionDescription can come from a layout attribute that Setup
 * reads in each constructor, or be set later like the other properties. The single click action is
 * labelled "select" or "keep selected", depending on IsSelected at the time the node is built.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views.Accessibility;
using Android.Widget;
using Java.Lang;

namespace Solvonix.Droid
{
	public class ProductShippingCell : LinearLayout
	{
		public bool IsSelected { get; set; }
		public string ShippingOptionDescription { get; set; }
		public string AdditionalDescription { get; set; }
		public string Price { get; set; }

		/// <summary>
		/// Chains with null attributes, so Setup returns at once and ShippingOptionDescription
		/// stays null until it is set.
		/// </summary>
		public ProductShippingCell(Context context) : this(context, null) { }

		public ProductShippingCell(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			this.Setup(attrs);
		}

		public ProductShippingCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(
			context, attrs, defStyleAttr)
		{
			this.Setup(attrs);
		}

		public ProductShippingCell(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
			context, attrs, defStyleAttr, defStyleRes)
		{
			this.Setup(attrs);
		}

		private void Setup(IAttributeSet attrs)
		{
			if (attrs == null)
			{
				return;
			}

			for (var i = 0; i < attrs.AttributeCount; i++)
			{
				// Names are lowercased, so shippingOptionDescription and ShippingOptionDescription
				// both match, and any other attribute is ignored.
				var attribute = attrs.GetAttributeName(i).ToLowerInvariant();
				switch (attribute)
				{
					case "shippingoptiondescription":
						ShippingOptionDescription = attrs.GetAttributeValue(i);
						break;
					default:
						break;
				}
			}
		}

        private static readonly AccessibilityNodeInfo.AccessibilityAction _tapHintUnselected = new AccessibilityNodeInfo.AccessibilityAction(
            (int)Android.Views.Accessibility.Action.Click, new Java.Lang.String("select"));
        private static readonly AccessibilityNodeInfo.AccessibilityAction _tapHintSelected = new AccessibilityNodeInfo.AccessibilityAction(
            (int)Android.Views.Accessibility.Action.Click, new Java.Lang.String("keep selected"));

		public override void OnInitializeAccessibilityNodeInfo(AccessibilityNodeInfo info)
		{
			base.OnInitializeAccessibilityNodeInfo(info);
			info.ImportantForAccessibility = true;
			// With description "S", extra "E" and price "P" this reads "S shipping option. E.
			// Price: P.", and null parts become empty.
			info.Text = ShippingOptionDescription + " shipping option. " + AdditionalDescription + ". Price: " + Price + ".";
			info.Selected = IsSelected;

            for (int a = info.ActionList.Count - 1; a >= 0; a--)
            {
                info.ActionList.RemoveAt(a);
            }

            info.ActionList.Add(IsSelected ? _tapHintSelected : _tapHintUnselected);
		}
	}
}
