using System.Runtime.CompilerServices;
using System.Windows.Input;
using Solvonix.Core.UI.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.Views
{
    /// <summary>
    /// A page's navigation bar content: the title (or the logo with ShowLogo), an optional close
    /// icon on the left and, on the right, an optional text button and an icon button shown when
    /// it has a command.
    /// </summary>
    public class NavigationTitleView : ContentView
    {
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(NavigationTitleView));
        public static readonly BindableProperty ShowLogoProperty = BindableProperty.Create(nameof(ShowLogo), typeof(bool), typeof(NavigationTitleView), false);
        public static readonly BindableProperty ShowCloseIconProperty = BindableProperty.Create(nameof(ShowCloseIcon), typeof(bool), typeof(NavigationTitleView), false);
        public static readonly BindableProperty CloseIconCommandProperty = BindableProperty.Create(nameof(CloseIconCommand), typeof(ICommand), typeof(NavigationTitleView));
        public static readonly BindableProperty IsPrimaryToolBarButtonVisibleProperty = BindableProperty.Create(nameof(IsPrimaryToolBarButtonVisible), typeof(bool), typeof(NavigationTitleView), false);
        public static readonly BindableProperty PrimaryToolBarButtonTextProperty = BindableProperty.Create(nameof(PrimaryToolBarButtonText), typeof(string), typeof(NavigationTitleView));
        public static readonly BindableProperty PrimaryToolbarButtonCommandProperty = BindableProperty.Create(nameof(PrimaryToolbarButtonCommand), typeof(ICommand), typeof(NavigationTitleView));
        public static readonly BindableProperty PrimaryToolbarIconCommandProperty = BindableProperty.Create(nameof(PrimaryToolbarIconCommand), typeof(ICommand), typeof(NavigationTitleView));
        public static readonly BindableProperty PrimaryToolBarIconAccessibilityHelpTextProperty = BindableProperty.Create(nameof(PrimaryToolBarIconAccessibilityHelpText), typeof(string), typeof(NavigationTitleView));

        private readonly Label _title = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
        /// <summary>
        /// The logo height is fixed at 24 whatever the bar height.
        /// </summary>
        private readonly Image _logo = new Image { IsVisible = false, HeightRequest = 24 };
        private readonly ImageButton _close = new ImageButton { IsVisible = false, HorizontalOptions = LayoutOptions.Start };
        private readonly Button _button = new Button { IsVisible = false, HorizontalOptions = LayoutOptions.End, BackgroundColor = Color.Transparent };
        private readonly ImageButton _icon = new ImageButton { IsVisible = false, HorizontalOptions = LayoutOptions.End };

        public NavigationTitleView()
        {
            // The converter is called directly with a name only, so both images are fixed at
            // construction and cannot be bound.
            var svg = new StringToSvgImageUrlConverter();
            _logo.Source = (ImageSource)svg.Convert("SolvonixLogo", null, null, null);
            _close.Source = (ImageSource)svg.Convert("XIcon", null, null, null);
            // The Grid has no rows or columns, so all five views share one cell and overlap; their
            // horizontal options place the close icon left, the title and logo in the center, and
            // the button and icon both at the right edge.
            Content = new Grid { Children = { _close, _title, _logo, _button, _icon } };
        }

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public bool ShowLogo { get => (bool)GetValue(ShowLogoProperty); set => SetValue(ShowLogoProperty, value); }
        public bool ShowCloseIcon { get => (bool)GetValue(ShowCloseIconProperty); set => SetValue(ShowCloseIconProperty, value); }
        public ICommand CloseIconCommand { get => (ICommand)GetValue(CloseIconCommandProperty); set => SetValue(CloseIconCommandProperty, value); }
        public bool IsPrimaryToolBarButtonVisible { get => (bool)GetValue(IsPrimaryToolBarButtonVisibleProperty); set => SetValue(IsPrimaryToolBarButtonVisibleProperty, value); }
        public string PrimaryToolBarButtonText { get => (string)GetValue(PrimaryToolBarButtonTextProperty); set => SetValue(PrimaryToolBarButtonTextProperty, value); }
        public ICommand PrimaryToolbarButtonCommand { get => (ICommand)GetValue(PrimaryToolbarButtonCommandProperty); set => SetValue(PrimaryToolbarButtonCommandProperty, value); }
        public ICommand PrimaryToolbarIconCommand { get => (ICommand)GetValue(PrimaryToolbarIconCommandProperty); set => SetValue(PrimaryToolbarIconCommandProperty, value); }
        public string PrimaryToolBarIconAccessibilityHelpText { get => (string)GetValue(PrimaryToolBarIconAccessibilityHelpTextProperty); set => SetValue(PrimaryToolBarIconAccessibilityHelpTextProperty, value); }

        /// <summary>
        /// Every property change refreshes all the child views at once.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            _title.Text = TitleText;
            // The title and the logo are never shown together.
            _title.IsVisible = !ShowLogo;
            _logo.IsVisible = ShowLogo;
            _close.IsVisible = ShowCloseIcon;
            _close.Command = CloseIconCommand;
            _button.Text = PrimaryToolBarButtonText;
            // The button shows only by its own flag, whether or not it has text or a command; the
            // icon, by contrast, shows exactly when it has a command.
            _button.IsVisible = IsPrimaryToolBarButtonVisible;
            _button.Command = PrimaryToolbarButtonCommand;
            _icon.Command = PrimaryToolbarIconCommand;
            _icon.IsVisible = PrimaryToolbarIconCommand != null;
            // The help text goes to the icon only, not to the text button.
            AutomationProperties.SetHelpText(_icon, PrimaryToolBarIconAccessibilityHelpText);
        }
    }
}
