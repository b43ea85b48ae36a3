/*
 * Binding registered as "HintText" that copies a bound string into a FontEditText's hint. Register
 * has to run on the binding registry before layouts use that name.
 */
using System;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Solvonix.Droid
{
    public class FontEditTextHintTargetBinding : MvxAndroidTargetBinding
    {
        public FontEditTextHintTargetBinding(object target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            // The direct cast throws InvalidCastException for a target that is not a FontEditText;
            // a null target returns without doing anything.
            var textField = (FontEditText)target;
            if (textField == null)
            {
                return;
            }

            // A null value sets a null hint, which clears any hint already shown.
            var text = (string)value;
            textField.Hint = text;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<FontEditText>("HintText", textField => new FontEditTextHintTargetBinding(textField)));
        }
    }
}
