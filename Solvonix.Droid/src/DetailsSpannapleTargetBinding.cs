/*
 * Custom binding named "DetailsLink" that writes the bound value's text followed by " Details"
 * into a TextView, colouring only the word Details.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;

using Java.Lang;

using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Target;

using Solvonix.Core;

using System;

using TwoDPoint = System.Drawing.Point;

namespace Solvonix.Droid
{
    public class DetailsSpannapleTargetBinding : MvxConvertingTargetBinding
    {
        public override Type TargetType => typeof(string);

        public DetailsSpannapleTargetBinding(TextView target) : base(target)
        {
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                        new MvxCustomBindingFactory<TextView>(
                            "DetailsLink",
                            (textView) => new DetailsSpannapleTargetBinding(textView)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            TextView textView = (TextView)target;

            if (textView == null)
                return;

            // A null value leaves the existing text in place.
            if (value == null)
                return;

            string brand = value.ToString();

            var newText = new SpannableStringBuilder(brand + " Details");

            var blueColor = textView.Resources.GetColor(Resource.Color.pco_dull_blue);
            // The span starts after the separating space and runs over the seven letters of
            // Details. Example: "Acme" gives "Acme Details" with the colour span from 5 to 12.
            newText.SetSpan(new ForegroundColorSpan(blueColor), brand.Length + 1, brand.Length + "Details".Length + 1, SpanTypes.ExclusiveExclusive);

            textView.TextFormatted = newText;
        }
    }
}
