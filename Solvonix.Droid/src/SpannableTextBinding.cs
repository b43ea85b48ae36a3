/*
 * Binding registered as "StyledText" that parses a bound string as HTML and shows the result in a
 * TextView as spannable text.
 */
using System;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

using Android.Widget;
using Android.Text;

namespace Solvonix.Droid
{
    public class SpannableTextBinding : MvxConvertingTargetBinding
    {
        public SpannableTextBinding(TextView target) : base(target)
        {
        }

        public override Type TargetType { get { return typeof(string); } }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("StyledText", textView => new SpannableTextBinding(textView)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            var textView = target as TextView;
            if (textView != null)
            {
                var text = (string)value;
                // Null becomes an empty string so Html.FromHtml always gets input, and a null
                // value clears the view.
                if (text == null)
                {
                    text = "";
                }

                // Tags such as <b> become spans in the displayed text, and the Spannable buffer
                // type lets spans on that text be changed later.
                textView.SetText(Html.FromHtml(text), TextView.BufferType.Spannable);
            }
        }
    }
}
