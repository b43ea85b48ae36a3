/*
 * A reusable content view that exposes four bindable properties, so a host page can bind them to
 * its view model. Each CLR property only wraps GetValue and SetValue on its static
 * BindableProperty, so bindings and direct assignments share one stored value.
 */
using System.Windows.Input;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkExistingVitalCareView : ContentView
    {
        /// <summary>
        /// TwoWay means a value set on the view side is written back to the bound source. The value
        /// is a whole ValidatableObject&lt;string&gt; instance, not a bare string.
        /// </summary>
        public static readonly BindableProperty VitalCareNumberEntryTextProperty = BindableProperty.Create(
            nameof(VitalCareNumberEntryText),
            typeof(ValidatableObject<string>),
            typeof(LinkExistingVitalCareView),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// OneWay: values flow only from the bound source into the view.
        /// </summary>
        public static readonly BindableProperty VitalCareNumberAccessibilityProperty = BindableProperty.Create(
            nameof(VitalCareNumberAccessibility),
            typeof(string),
            typeof(LinkExistingVitalCareView),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty IsEntryValidProperty = BindableProperty.Create(
            nameof(IsEntryValid),
            typeof(bool),
            typeof(LinkExistingVitalCareView),
            null,
            BindingMode.OneWay);

        /// <summary>
        /// The view only holds the command; running it is left to whatever consumes this property.
        /// </summary>
        public static readonly BindableProperty ScanBarcodeCommandProperty = BindableProperty.Create(
            nameof(ScanBarcodeCommand),
            typeof(ICommand),
            typeof(LinkExistingVitalCareView),
            null,
            BindingMode.OneWay);

        public LinkExistingVitalCareView()
        {
            // Builds the children declared in the compiled XAML; they exist only after this call.
            InitializeComponent();
        }

        public ValidatableObject<string> VitalCareNumberEntryText
        {
            // The cast matches the property's declared type.
            get => (ValidatableObject<string>)GetValue(VitalCareNumberEntryTextProperty);
            set => SetValue(VitalCareNumberEntryTextProperty, value);
        }

        public string VitalCareNumberAccessibility
        {
            get => (string)GetValue(VitalCareNumberAccessibilityProperty);
            set => SetValue(VitalCareNumberAccessibilityProperty, value);
        }

        public bool IsEntryValid
        {
            get => (bool)GetValue(IsEntryValidProperty);
            set => SetValue(IsEntryValidProperty, value);
        }

        public ICommand ScanBarcodeCommand
        {
            get => (ICommand)GetValue(ScanBarcodeCommandProperty);
            set => SetValue(ScanBarcodeCommandProperty, value);
        }
    }
}
