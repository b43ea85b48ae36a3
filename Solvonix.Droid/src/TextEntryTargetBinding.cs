/*
 * Two-way binding registered as "TextEntry" for an EditText. From view to model, a weak
 * subscription to AfterTextChanged pushes the full text through FireValueChanged after every edit.
 * From model to view, SetValueImpl sets no text; it only moves the cursor to the end of the text
 * already present. Dispose releases the subscription.
 */
using System;
using Android.Text;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.WeakSubscription;

namespace Solvonix.Droid
{
    public class TextEntryTargetBinding : MvxConvertingTargetBinding
    {
        protected EditText EditTextControl => Target as EditText;
        /// <summary>
        /// Handle for the AfterTextChanged subscription, created in SubscribeToEvents and released
        /// in Dispose.
        /// </summary>
        private IDisposable _subscription;

        public TextEntryTargetBinding(EditText target)
            : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        public override MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get { return MvvmCross.Binding.MvxBindingMode.TwoWay; }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("TextEntry", editText => new TextEntryTargetBinding(editText)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Runs only for non-empty values and places the cursor after the last character: five
            // characters put it at index 5. A null Text counts as length 0.
            if (!string.IsNullOrEmpty(value?.ToString()))
                EditTextControl.SetSelection(EditTextControl.Text?.Length ?? 0);
        }

        public override void SubscribeToEvents()
        {
            var editText = EditTextControl;
            if (editText == null)
            {
                return;
            }

            // The weak subscription keeps the EditText's event from holding this binding alive
            // after it is no longer referenced.
            _subscription = editText
                .WeakSubscribe<TextView, AfterTextChangedEventArgs>(nameof(TextView.AfterTextChanged), EditTextOnAfterTextChanged);
        }

        private void EditTextOnAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // Sends the whole current text rather than just the change, and does so for edits made
            // by code as well as by the user.
            FireValueChanged(EditTextControl.Text);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _subscription?.Dispose();
                // Clearing the field makes a second Dispose call skip the unsubscribe.
                _subscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
