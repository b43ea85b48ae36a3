/*
 * One-way binding registered as "MvxTextColor" that applies a System.Drawing.Color from the view
 * model to a FontTextView's text color. Targets of any other type are ignored.
 */
using System;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Solvonix.Droid
{
    public class FontTextViewTextColorTargetBinding : MvxAndroidTargetBinding
    {
        public override Type TargetType => typeof(System.Drawing.Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        public FontTextViewTextColorTargetBinding(object target)
            : base(target)
        {
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<FontTextView>("MvxTextColor", target => new FontTextViewTextColorTargetBinding(target)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            var textView = target as FontTextView;
            if (textView == null)
            {
                return;
            }

            // Null and values of any other type fall through without changing the current color.
            if (value is System.Drawing.Color)
            {
                var drawingColor = (System.Drawing.Color)value;
                // The three-component Android color constructor sets alpha to 255, so the source
                // alpha is dropped: a half-transparent red (128, 255, 0, 0) is shown as opaque
                // red.
                textView.SetTextColor(new Android.Graphics.Color(drawingColor.R, drawingColor.G, drawingColor.B));
            }
        }
    }
}
