/*
 * Extends the Xamarin.Forms text entry with a bindable return-key type, defaulting to Done, and a
 * Completed event that is raised only when InvokeCompleted is called.
 */
using System;
using Solvonix.Core.UI.Controls.Enums;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.DataEntry
{
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty ReturnKeyTypeProperty = BindableProperty.Create(nameof(ReturnKeyType), typeof(CustomReturnKeyType), typeof(CustomEntry), CustomReturnKeyType.Done);

        public CustomReturnKeyType ReturnKeyType
        {
            get => (CustomReturnKeyType)GetValue(ReturnKeyTypeProperty);
            set => SetValue(ReturnKeyTypeProperty, value);
        }

        public event EventHandler Completed;
        
        public void InvokeCompleted()
        {
            // Handlers receive null rather than EventArgs, so they should not read the second
            // argument.
            Completed?.Invoke (this, null);
        }
    }
}
