/*
 * A reusable avatar view: three bindable properties hold an image URL, a placeholder image name
 * and a style, while three write-only setters pass size and aspect straight to the PetAvatarImage
 * element created by InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PetAvatarView : ContentView
    {
        /// <summary>
        /// Defaults to null and flows one way, from binding source to this view.
        /// </summary>
        public static readonly BindableProperty ImageUrlProperty =
            BindableProperty.Create(nameof(ImageUrl), typeof(string),
                typeof(PetAvatarView), defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ErrorPlaceholderImageNameProperty =
             BindableProperty.Create(nameof(ErrorPlaceholderImageName), typeof(string),
                 typeof(PetAvatarView), defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CustomStyleProperty =
             BindableProperty.Create(nameof(CustomStyle), typeof(Style),
                 typeof(PetAvatarView), defaultValue: default(Style),
                defaultBindingMode: BindingMode.OneWay);

        public PetAvatarView()
        {
            // Must run before any Custom setter, since those dereference PetAvatarImage, which
            // this call assigns.
            InitializeComponent();
        }

        public string ImageUrl
        {
            get => (string)GetValue(ImageUrlProperty);
            set => SetValue(ImageUrlProperty, value);
        }

        public string ErrorPlaceholderImageName
        {
            get => (string)GetValue(ErrorPlaceholderImageNameProperty);
            set => SetValue(ErrorPlaceholderImageNameProperty, value);
        }

        public Style CustomStyle
        {
            get => (Style)GetValue(CustomStyleProperty);
            set => SetValue(CustomStyleProperty, value);
        }

        /// <summary>
        /// Write-only and not bindable: the value only sets the image's HeightRequest, so setting
        /// 48 asks for a 48-unit-tall image.
        /// </summary>
        public int CustomHeightRequest
        {
            set => PetAvatarImage.HeightRequest = value;
        }

        public int CustomWidthRequest
        {
            set => PetAvatarImage.WidthRequest = value;
        }

        /// <summary>
        /// Likewise write-only; the aspect is kept on the image itself, not on this view.
        /// </summary>
        public Aspect CustomAspect
        {
            set => PetAvatarImage.Aspect = value;
        }
    }
}
