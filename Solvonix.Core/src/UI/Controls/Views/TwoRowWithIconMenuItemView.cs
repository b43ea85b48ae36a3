using System.Runtime.CompilerServices;
using System.Windows.Input;
using Solvonix.Core.UI.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.Views
{
    /// <summary>
    /// A menu row with an icon, a title and a subtitle under it, an optional right arrow, and a tap
    /// that runs MenuItemTappedCommand with MenuItemTappedCommandParameter. The row is read as one
    /// element with AccessibilityText.
    /// </summary>
    public class TwoRowWithIconMenuItemView : ContentView
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(TwoRowWithIconMenuItemView));
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(TwoRowWithIconMenuItemView));
        /// <summary>
        /// Color.Default leaves the title in the platform's normal text color until a color is set.
        /// </summary>
        public static readonly BindableProperty TitleFontColorProperty = BindableProperty.Create(nameof(TitleFontColor), typeof(Color), typeof(TwoRowWithIconMenuItemView), Color.Default);
        public static readonly BindableProperty SubTitleTextProperty = BindableProperty.Create(nameof(SubTitleText), typeof(string), typeof(TwoRowWithIconMenuItemView));
        public static readonly BindableProperty IsRightArrowVisibleProperty = BindableProperty.Create(nameof(IsRightArrowVisible), typeof(bool), typeof(TwoRowWithIconMenuItemView), false);
        public static readonly BindableProperty MenuItemTappedCommandProperty = BindableProperty.Create(nameof(MenuItemTappedCommand), typeof(ICommand), typeof(TwoRowWithIconMenuItemView));
        public static readonly BindableProperty MenuItemTappedCommandParameterProperty = BindableProperty.Create(nameof(MenuItemTappedCommandParameter), typeof(object), typeof(TwoRowWithIconMenuItemView));
        public static readonly BindableProperty AccessibilityTextProperty = BindableProperty.Create(nameof(AccessibilityText), typeof(string), typeof(TwoRowWithIconMenuItemView));

        private readonly Image _icon = new Image { VerticalOptions = LayoutOptions.Center };
        private readonly Label _title = new Label { FontAttributes = FontAttributes.Bold };
        private readonly Label _subTitle = new Label();
        /// <summary>
        /// Starts hidden to match the false default of IsRightArrowVisible, since OnPropertyChanged
        /// may not run before first layout.
        /// </summary>
        private readonly Image _arrow = new Image { IsVisible = false, HorizontalOptions = LayoutOptions.EndAndExpand };
        private readonly TapGestureRecognizer _tap = new TapGestureRecognizer();

        public TwoRowWithIconMenuItemView()
        {
            // The arrow icon is fixed at construction and cannot be changed through a property.
            _arrow.Source = (ImageSource)new StringToSvgImageUrlConverter().Convert("RightArrowIcon", null, null, null);
            var texts = new StackLayout { Spacing = 2, Children = { _title, _subTitle } };
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(16), Children = { _icon, texts, _arrow } };
            // The tap is on the whole row, so a tap on the icon, the padding or the arrow also
            // runs the command.
            GestureRecognizers.Add(_tap);
            // The row is one accessible element, so a screen reader reads only AccessibilityText
            // and not the child labels.
            AutomationProperties.SetIsInAccessibleTree(this, true);
        }

        public ImageSource Icon { get => (ImageSource)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public Color TitleFontColor { get => (Color)GetValue(TitleFontColorProperty); set => SetValue(TitleFontColorProperty, value); }
        public string SubTitleText { get => (string)GetValue(SubTitleTextProperty); set => SetValue(SubTitleTextProperty, value); }
        public bool IsRightArrowVisible { get => (bool)GetValue(IsRightArrowVisibleProperty); set => SetValue(IsRightArrowVisibleProperty, value); }
        public ICommand MenuItemTappedCommand { get => (ICommand)GetValue(MenuItemTappedCommandProperty); set => SetValue(MenuItemTappedCommandProperty, value); }
        public object MenuItemTappedCommandParameter { get => GetValue(MenuItemTappedCommandParameterProperty); set => SetValue(MenuItemTappedCommandParameterProperty, value); }
        public string AccessibilityText { get => (string)GetValue(AccessibilityTextProperty); set => SetValue(AccessibilityTextProperty, value); }

        /// <summary>
        /// Every property change, including layout ones like Width, copies all values into the
        /// children again. A new bindable property only reaches the children once it is copied
        /// here.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            _icon.Source = Icon;
            _title.Text = TitleText;
            _title.TextColor = TitleFontColor;
            _subTitle.Text = SubTitleText;
            // With no subtitle the label is hidden, so the title does not sit above an empty line
            // plus the 2-unit spacing.
            _subTitle.IsVisible = !string.IsNullOrEmpty(SubTitleText);
            _arrow.IsVisible = IsRightArrowVisible;
            _tap.Command = MenuItemTappedCommand;
            _tap.CommandParameter = MenuItemTappedCommandParameter;
            AutomationProperties.SetName(this, AccessibilityText);
        }
    }
}
