/*
 * Custom MvvmCross target binding that shows a BrandAndProductName on a TextView as the brand in
 * bold, followed by a space and the product name.
 */
using System;

using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;

using Java.Lang;

using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

using Solvonix.Core;

using TwoDPoint = System.Drawing.Point;

namespace Solvonix.Droid
{
    public class BrandAndProductTargetBinding : MvxAndroidTargetBinding
    {
        public BrandAndProductTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(BrandAndProductName);

        /// <summary>
        /// Registers the factory under the binding name "BrandAndProduct" for TextView targets, so
        /// layouts can bind to that name once registration has run.
        /// </summary>
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("BrandAndProduct", textField => new BrandAndProductTargetBinding(textField)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            TextView textView = (TextView)target;

            if (textView == null)
                return;

            // A null value leaves the current text unchanged.
            if (value == null)
                return;

            BrandAndProductName name = (BrandAndProductName)value;

            string brand = name.Brand;
            string productName = name.ProductName;

            var newText = new SpannableStringBuilder(brand + " " + productName);
            // Bold covers only the brand characters. Example: "Acme" and "Chew" give "Acme Chew"
            // with the bold span from 0 to 4.
            newText.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, brand.Length, SpanTypes.ExclusiveExclusive);

            textView.TextFormatted = newText;
        }
    }
}
