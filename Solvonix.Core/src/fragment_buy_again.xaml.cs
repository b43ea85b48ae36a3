/*
 * A reusable Xamarin.Forms view that exposes a set of bindable properties, so a host page can
 * drive it through data binding. It holds two flags (sign-in visibility and emptiness), three
 * display strings and two commands. The markup paired with this class, loaded by the constructor,
 * can bind to these properties.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_buy_again : BaseContentView
    {
        /// <summary>
        /// Defaults to false. TwoWay means a change made on this view is also written back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty SignInVisibleProperty = BindableProperty.Create(nameof(SignInVisible), typeof(bool), typeof(fragment_buy_again), false, BindingMode.TwoWay);
        public bool SignInVisible
        {
            get => (bool)GetValue(SignInVisibleProperty);
            set => SetValue(SignInVisibleProperty, value);
        }

        /// <summary>
        /// Starts as true, so the view counts as empty until a binding supplies another value.
        /// </summary>
        public static readonly BindableProperty IsEmptyProperty = BindableProperty.Create(nameof(IsEmpty), typeof(bool), typeof(fragment_buy_again), true, BindingMode.TwoWay);
        public bool IsEmpty
        {
            get => (bool)GetValue(IsEmptyProperty);
            set => SetValue(IsEmptyProperty, value);
        }

        /// <summary>
        /// This string and the two that follow default to an empty string rather than null.
        /// </summary>
        public static readonly BindableProperty DateFilterButtonTextProperty = BindableProperty.Create(nameof(DateFilterButtonText), typeof(string), typeof(fragment_buy_again), string.Empty, BindingMode.TwoWay);
        public string DateFilterButtonText
        {
            get => (string)GetValue(DateFilterButtonTextProperty);
            set => SetValue(DateFilterButtonTextProperty, value);
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(fragment_buy_again), string.Empty, BindingMode.TwoWay);
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(fragment_buy_again), string.Empty, BindingMode.TwoWay);
        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        /// <summary>
        /// Both commands default to null and bind OneWay, so values only flow from the source into
        /// the view and are never pushed back.
        /// </summary>
        public static readonly BindableProperty DateFilterButtonCommandProperty = BindableProperty.Create(nameof(DateFilterButtonCommand), typeof(ICommand), typeof(fragment_buy_again), null, BindingMode.OneWay);
        public ICommand DateFilterButtonCommand
        {
            get => (ICommand)GetValue(DateFilterButtonCommandProperty);
            set => SetValue(DateFilterButtonCommandProperty, value);
        }

        public static readonly BindableProperty SignInButtonCommandProperty = BindableProperty.Create(nameof(SignInButtonCommand), typeof(ICommand), typeof(fragment_buy_again), null, BindingMode.OneWay);
        public ICommand SignInButtonCommand
        {
            get => (ICommand)GetValue(SignInButtonCommandProperty);
            set => SetValue(SignInButtonCommandProperty, value);
        }

        /// <summary>
        /// InitializeComponent builds the element tree from the paired XAML, so it must run before
        /// any named element is used.
        /// </summary>
        public fragment_buy_again()
        {
            InitializeComponent();
        }
    }
}
