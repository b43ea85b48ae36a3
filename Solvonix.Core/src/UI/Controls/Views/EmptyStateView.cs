using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.Views
{
    /// <summary>
    /// What a list shows when it has nothing: an image, a title, a description and one action
    /// button (hidden while it has no text).
    /// </summary>
    public class EmptyStateView : ContentView
    {
        public static readonly BindableProperty PrimaryImageSourceProperty = BindableProperty.Create(nameof(PrimaryImageSource), typeof(ImageSource), typeof(EmptyStateView));
        /// <summary>
        /// -1 is the Xamarin.Forms value for "no size request", so the image keeps its natural size
        /// unless these are set.
        /// </summary>
        public static readonly BindableProperty PrimaryImageHeightRequestProperty = BindableProperty.Create(nameof(PrimaryImageHeightRequest), typeof(double), typeof(EmptyStateView), -1d);
        public static readonly BindableProperty PrimaryImageWidthRequestProperty = BindableProperty.Create(nameof(PrimaryImageWidthRequest), typeof(double), typeof(EmptyStateView), -1d);
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(EmptyStateView));
        public static readonly BindableProperty TitleLabelMarginProperty = BindableProperty.Create(nameof(TitleLabelMargin), typeof(Thickness), typeof(EmptyStateView), default(Thickness));
        public static readonly BindableProperty DescriptionTextProperty = BindableProperty.Create(nameof(DescriptionText), typeof(string), typeof(EmptyStateView));
        public static readonly BindableProperty PrimaryActionTextProperty = BindableProperty.Create(nameof(PrimaryActionText), typeof(string), typeof(EmptyStateView));
        public static readonly BindableProperty PrimaryActionCommandProperty = BindableProperty.Create(nameof(PrimaryActionCommand), typeof(ICommand), typeof(EmptyStateView));

        private readonly Image _image = new Image { HorizontalOptions = LayoutOptions.Center };
        private readonly Label _title = new Label { HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
        private readonly Label _description = new Label { HorizontalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// Hidden until the action has text.
        /// </summary>
        private readonly Button _action = new Button { IsVisible = false };

        public EmptyStateView()
        {
            // Top to bottom: image, title, description, button.
            Content = new StackLayout { VerticalOptions = LayoutOptions.Center, Children = { _image, _title, _description, _action } };
        }

        public ImageSource PrimaryImageSource { get => (ImageSource)GetValue(PrimaryImageSourceProperty); set => SetValue(PrimaryImageSourceProperty, value); }
        public double PrimaryImageHeightRequest { get => (double)GetValue(PrimaryImageHeightRequestProperty); set => SetValue(PrimaryImageHeightRequestProperty, value); }
        public double PrimaryImageWidthRequest { get => (double)GetValue(PrimaryImageWidthRequestProperty); set => SetValue(PrimaryImageWidthRequestProperty, value); }
        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public Thickness TitleLabelMargin { get => (Thickness)GetValue(TitleLabelMarginProperty); set => SetValue(TitleLabelMarginProperty, value); }
        public string DescriptionText { get => (string)GetValue(DescriptionTextProperty); set => SetValue(DescriptionTextProperty, value); }
        public string PrimaryActionText { get => (string)GetValue(PrimaryActionTextProperty); set => SetValue(PrimaryActionTextProperty, value); }
        public ICommand PrimaryActionCommand { get => (ICommand)GetValue(PrimaryActionCommandProperty); set => SetValue(PrimaryActionCommandProperty, value); }

        /// <summary>
        /// Any property change, inherited ones included, copies every value to the child views, so
        /// the order in which properties are set does not matter. The child views are field
        /// initializers, which in C# run before the base constructor, so they already exist for
        /// changes raised during construction.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            _image.Source = PrimaryImageSource;
            _image.HeightRequest = PrimaryImageHeightRequest;
            _image.WidthRequest = PrimaryImageWidthRequest;
            _title.Text = TitleText;
            _title.Margin = TitleLabelMargin;
            _description.Text = DescriptionText;
            _action.Text = PrimaryActionText;
            // Null or empty text hides the button even when a command is bound.
            _action.IsVisible = !string.IsNullOrEmpty(PrimaryActionText);
            _action.Command = PrimaryActionCommand;
        }
    }
}
