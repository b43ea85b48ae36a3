/*
 * One-way binding registered as "TopMargin" that sets a bound int as a view's top margin in
 * pixels. It works on any View whose layout params support margins, and logs a warning otherwise.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class ViewTopMarginTargetBinding : MvxAndroidTargetBinding
    {
        public override Type TargetType => typeof(int);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        public ViewTopMarginTargetBinding(object target) : base(target)
        {
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("TopMargin", target => new ViewTopMarginTargetBinding(target)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            var view = target as View;
            if (view == null)
            {
                return;
            }

            // Layout params without margins, or null params, fail this pattern test and leave the
            // view unchanged apart from the warning.
            if (view.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams)
            {
                // The value is applied as raw pixels with no dp conversion, and a null or non-int
                // value throws on unboxing.
                layoutParams.TopMargin = (int)value;
                // Reassigning the same params object makes the view request a new layout; without
                // it, the margin would wait for some later layout pass.
                view.LayoutParameters = layoutParams;
            }
            else
            {
                MvxLoggerWrapper.Warning("Unable to bind top margin in ViewTopMarginTargetBinding");
            }
        }
    }
}
