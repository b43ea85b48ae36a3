using System.Runtime.CompilerServices;
using System.Windows.Input;
using Solvonix.Core.UI.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.Views
{
    /// <summary>
    /// A one-line menu row: its title, an optional right arrow, and a tap that runs
    /// MenuItemTappedCommand with MenuItemTappedCommandParameter. The row is read as one element
    /// with AccessibilityText.
    /// </summary>
    public class OneRowMenuItemView : ContentView
    {
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(OneRowMenuItemView));
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(Style), typeof(OneRowMenuItemView));
        public static readonly BindableProperty BackgroundViewColorProperty = BindableProperty.Create(nameof(BackgroundViewColor), typeof(Color), typeof(OneRowMenuItemView), Color.Default);
        public static readonly BindableProperty IsRightArrowVisibleProperty = BindableProperty.Create(nameof(IsRightArrowVisible), typeof(bool), typeof(OneRowMenuItemView), false);
        public static readonly BindableProperty MenuItemTappedCommandProperty = BindableProperty.Create(nameof(MenuItemTappedCommand), typeof(ICommand), typeof(OneRowMenuItemView));
        public static readonly BindableProperty MenuItemTappedCommandParameterProperty = BindableProperty.Create(nameof(MenuItemTappedCommandParameter), typeof(object), typeof(OneRowMenuItemView));
        public static readonly BindableProperty AccessibilityTextProperty = BindableProperty.Create(nameof(AccessibilityText), typeof(string), typeof(OneRowMenuItemView));

        private readonly Label _title = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
        private readonly Image _arrow = new Image { IsVisible = false, HorizontalOptions = LayoutOptions.End };
        private readonly TapGestureRecognizer _tap = new TapGestureRecognizer();

        public OneRowMenuItemView()
        {
            // The arrow image is fixed at construction and cannot be bound.
            _arrow.Source = (ImageSource)new StringToSvgImageUrlConverter().Convert("RightArrowIcon", null, null, null);
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(16), Children = { _title, _arrow } };
            // The tap is on the whole view, so a tap anywhere on the row, padding included, runs
            // the command.
            GestureRecognizers.Add(_tap);
            // The row is one element in the accessibility tree, named by AccessibilityText on
            // every property change.
            AutomationProperties.SetIsInAccessibleTree(this, true);
        }

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public Style TextStyle { get => (Style)GetValue(TextStyleProperty); set => SetValue(TextStyleProperty, value); }
        public Color BackgroundViewColor { get => (Color)GetValue(BackgroundViewColorProperty); set => SetValue(BackgroundViewColorProperty, value); }
        public bool IsRightArrowVisible { get => (bool)GetValue(IsRightArrowVisibleProperty); set => SetValue(IsRightArrowVisibleProperty, value); }
        public ICommand MenuItemTappedCommand { get => (ICommand)GetValue(MenuItemTappedCommandProperty); set => SetValue(MenuItemTappedCommandProperty, value); }
        public object MenuItemTappedCommandParameter { get => GetValue(MenuItemTappedCommandParameterProperty); set => SetValue(MenuItemTappedCommandParameterProperty, value); }
        public string AccessibilityText { get => (string)GetValue(AccessibilityTextProperty); set => SetValue(AccessibilityTextProperty, value); }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            _title.Text = TitleText;
            // A null TextStyle leaves the label's previous style, so clearing TextStyle does not
            // reset it.
            if (TextStyle != null)
                _title.Style = TextStyle;
            // The color goes on the inner layout, not on this view.
            Content.BackgroundColor = BackgroundViewColor;
            _arrow.IsVisible = IsRightArrowVisible;
            _tap.Command = MenuItemTappedCommand;
            // The command and its parameter are copied together on every change, so the tap always
            // uses the current pair.
            _tap.CommandParameter = MenuItemTappedCommandParameter;
            AutomationProperties.SetName(this, AccessibilityText);
        }
    }
}
