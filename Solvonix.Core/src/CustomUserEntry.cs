/*
 * Extends the Xamarin.Forms Entry with two string settings and two command slots, each stored as a
 * bindable property. Every CLR property only reads or writes its BindableProperty through GetValue
 * and SetValue, so values from bindings and from code land in the same store. The class itself
 * never reads these values or executes the commands.
 */
using Xamarin.Forms;
using System.Windows.Input;

namespace Solvonix.Core
{
    public class CustomUserEntry : Entry
    {
        /// <summary>
        /// Two-way binding with an empty-string default, so the getter returns null only if null is
        /// set explicitly.
        /// </summary>
        public static readonly BindableProperty KeyboardTypeProperty =
           BindableProperty.Create(
               propertyName: nameof(KeyboardType),
               returnType: typeof(string),
               declaringType: typeof(CustomUserEntry),
               defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ActionTypeProperty =
        BindableProperty.Create(
            propertyName: nameof(ActionType),
            returnType: typeof(string),
            declaringType: typeof(CustomUserEntry),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Commands default to null and bind one way, from source to control, so any code that
        /// executes them has to check for null first.
        /// </summary>
        public static readonly BindableProperty EditingStartedCommandProperty =
        BindableProperty.Create(
            propertyName: nameof(EditingStartedCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(CustomUserEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty EditingEndedCommandProperty =
        BindableProperty.Create(
             propertyName: nameof(EditingEndedCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(CustomUserEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public CustomUserEntry()
        {
           
        }

        public string KeyboardType
        {
            get { return (string)GetValue(KeyboardTypeProperty); }
            set { SetValue(KeyboardTypeProperty, value); }
        }

        public string ActionType
        {
            get { return (string)GetValue(ActionTypeProperty); }
            set { SetValue(ActionTypeProperty, value); }
        }

        public ICommand EditingStartedCommand
        {
            get { return (ICommand)GetValue(EditingStartedCommandProperty); }
            set { SetValue(EditingStartedCommandProperty, value); }
        }

        public ICommand EditingEndedCommand
        {
            get { return (ICommand)GetValue(EditingEndedCommandProperty); }
            set { SetValue(EditingEndedCommandProperty, value); }
        }
    }
}
