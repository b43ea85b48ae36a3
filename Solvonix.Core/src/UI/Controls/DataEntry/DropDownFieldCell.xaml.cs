/*
 * Declares a Xamarin.Forms content view for a drop-down style data-entry row whose state lives
 * entirely in seven bindable properties. Each CLR property only forwards to GetValue or SetValue
 * on its static BindableProperty, so values set from code, styles or data bindings all land in the
 * same store and raise the usual property-change notifications. The constructor loads the
 * XAML-compiled layout, and no code in this class reacts to a property change.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Resources = Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Controls.DataEntry
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropDownFieldCell : ContentView
    {
        #region Statics
        /// <summary>
        /// Registering with nameof keeps the property name equal to its CLR wrapper, which bindings
        /// that use the name depend on.
        /// </summary>
        public static readonly BindableProperty PromptLabelTextProperty =
            BindableProperty.Create(
                nameof(PromptLabelText),
                typeof(string),
                typeof(DropDownFieldCell),
                default(string));

        public static readonly BindableProperty ValueTextProperty =
            BindableProperty.Create(
                nameof(ValueText),
                typeof(string),
                typeof(DropDownFieldCell),
                default(string));

        public static readonly BindableProperty ValueLabelAccessibilityTextProperty =
            BindableProperty.Create(
                nameof(ValueLabelAccessibilityText),
                typeof(string),
                typeof(DropDownFieldCell),
                default(string));

        public static readonly BindableProperty AccessibilityLabelTextProperty =
            BindableProperty.Create(
                nameof(AccessibilityLabelText),
                typeof(string),
                typeof(DropDownFieldCell),
                default(string));

        /// <summary>
        /// No default value is passed, so this bool property reads as false until something sets
        /// it.
        /// </summary>
        public static readonly BindableProperty IsInlineProperty =
            BindableProperty.Create(
                nameof(IsInline),
                typeof(bool),
                typeof(DropDownFieldCell));

        /// <summary>
        /// Defaults to null, and this class never checks CanExecute or calls Execute itself.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                nameof(Command),
                typeof(ICommand),
                typeof(DropDownFieldCell));

        /// <summary>
        /// Without an explicit default, this enum property falls back to its zero value.
        /// </summary>
        public static readonly BindableProperty LineBreakModeProperty =
            BindableProperty.Create(
                nameof(LineBreakMode),
                typeof(LineBreakMode),
                typeof(DropDownFieldCell));
        #endregion

        #region Constructors
        public DropDownFieldCell()
        {
            // Builds the view tree from the compiled XAML, so it must run before any named child
            // element is used.
            InitializeComponent();
        }
        #endregion

        #region Properties
        public string PromptLabelText
        {
            // The cast holds because the property was registered with type string, so SetValue
            // rejects values of other types.
            get => (string)GetValue(PromptLabelTextProperty);
            set => SetValue(PromptLabelTextProperty, value);
        }

        public string ValueText
        {
            get => (string)GetValue(ValueTextProperty);
            set => SetValue(ValueTextProperty, value);
        }

        public string ValueLabelAccessibilityText
        {
            get => (string)GetValue(ValueLabelAccessibilityTextProperty);
            set => SetValue(ValueLabelAccessibilityTextProperty, value);
        }

        public string AccessibilityLabelText
        {
            get => (string)GetValue(AccessibilityLabelTextProperty);
            set => SetValue(AccessibilityLabelTextProperty, value);
        }

        public bool IsInline
        {
            get => (bool)GetValue(IsInlineProperty);
            set => SetValue(IsInlineProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public LineBreakMode LineBreakMode
        {
            get => (LineBreakMode)GetValue(LineBreakModeProperty);
            set => SetValue(LineBreakModeProperty, value);
        }
        #endregion
    }
}
