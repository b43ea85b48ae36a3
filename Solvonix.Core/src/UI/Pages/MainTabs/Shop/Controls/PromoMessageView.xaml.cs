/*
 * A Xamarin.Forms content view with three bindable properties: background color, text color and
 * message text. Each CLR property only wraps GetValue and SetValue on its static BindableProperty,
 * so XAML bindings and direct assignments read and write the same stored value.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Controls
{
    public partial class PromoMessageView : ContentView
    {

		#region Properties

		#region PromoMessageBackgroundColor Property

		/// <summary>
		/// Registered under the CLR property's name so bindings can find it; unset, it reads as
		/// Color.Transparent.
		/// </summary>
		public static readonly BindableProperty PromoMessageBackgroundColorProperty =
			BindableProperty.Create(
				nameof(PromoMessageBackgroundColor),
				typeof(Color),
				typeof(PromoMessageView),
				defaultValue: Color.Transparent);

		public Color PromoMessageBackgroundColor
		{
			get => (Color)GetValue(PromoMessageBackgroundColorProperty);
			set => SetValue(PromoMessageBackgroundColorProperty, value);
		}

		#endregion

		#region PromoMessageTextColor Property

		/// <summary>
		/// Also defaults to Color.Transparent, the same as the background.
		/// </summary>
		public static readonly BindableProperty PromoMessageTextColorProperty =
			BindableProperty.Create(
				nameof(PromoMessageTextColor),
				typeof(Color),
				typeof(PromoMessageView),
				defaultValue: Color.Transparent);

		public Color PromoMessageTextColor
		{
			get => (Color)GetValue(PromoMessageTextColorProperty);
			set => SetValue(PromoMessageTextColorProperty, value);
		}

		#endregion

		#region PromoMessageText Property

		/// <summary>
		/// Defaults to an empty string rather than null, though a binding can still assign null,
		/// which the getter's cast returns unchanged.
		/// </summary>
		public static readonly BindableProperty PromoMessageTextProperty =
			BindableProperty.Create(
				nameof(PromoMessageText),
				typeof(string),
				typeof(PromoMessageView),
				defaultValue: string.Empty);

		public string PromoMessageText
		{
			get => (string)GetValue(PromoMessageTextProperty);
			set => SetValue(PromoMessageTextProperty, value);
		}

		#endregion

		#endregion

		public PromoMessageView()
        {
            // Loads the generated XAML part of this partial class, building its child elements.
            InitializeComponent();
        }
    }
}
