/*
 * Cart promo-code section exposing bindable properties through which a parent page supplies the
 * code being typed, an entry-visibility flag, the applied codes and the apply and remove commands.
 * Each CLR property only reads or writes its BindableProperty, so values come from whatever the
 * parent binds.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models.Cart;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromoContentView : ContentView
    {
        /// <summary>
        /// Defaults to TwoWay, so text written into this property flows back to the bound source
        /// even when the binding sets no mode.
        /// </summary>
        public static readonly BindableProperty PromoCodeTextProperty =
            BindableProperty.Create(nameof(PromoCodeText), typeof(string), typeof(PromoContentView), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// No default value is given, so this starts as false until bound.
        /// </summary>
        public static readonly BindableProperty IsPromoEntryVisibleProperty =
            BindableProperty.Create(nameof(IsPromoEntryVisible), typeof(bool), typeof(PromoContentView));

        /// <summary>
        /// Default OneWay mode and null value, so there is no command until the parent binds one.
        /// </summary>
        public static readonly BindableProperty ApplyPromoCodeCommandProperty =
            BindableProperty.Create(nameof(ApplyPromoCodeCommand), typeof(AsyncCommand), typeof(PromoContentView));

        /// <summary>
        /// Also TwoWay by default, so assigning a new collection instance here updates the source;
        /// it is null until bound.
        /// </summary>
        public static readonly BindableProperty PromoCodesProperty =
            BindableProperty.Create(nameof(PromoCodes), typeof(ObservableRangeCollection<PromoCodeDisplayModel>), typeof(PromoContentView), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Takes the PromoCodeDisplayModel to remove as its parameter.
        /// </summary>
        public static readonly BindableProperty RemovePromoCodeCommandProperty =
            BindableProperty.Create(nameof(RemovePromoCodeCommand), typeof(AsyncCommand<PromoCodeDisplayModel>), typeof(PromoContentView));


        public string PromoCodeText
        {
            get { return (string)GetValue(PromoCodeTextProperty); }
            set { SetValue(PromoCodeTextProperty, value); }
        }

        public bool IsPromoEntryVisible
        {
            get => (bool)GetValue(IsPromoEntryVisibleProperty);
            set => SetValue(IsPromoEntryVisibleProperty, value);
        }

        public AsyncCommand ApplyPromoCodeCommand
        {
            get => (AsyncCommand)GetValue(ApplyPromoCodeCommandProperty);
            set => SetValue(ApplyPromoCodeCommandProperty, value);
        }

        public ObservableRangeCollection<PromoCodeDisplayModel> PromoCodes
        {
            get => (ObservableRangeCollection<PromoCodeDisplayModel>)GetValue(PromoCodesProperty);
            set => SetValue(PromoCodesProperty, value);
        }

        public AsyncCommand<PromoCodeDisplayModel> RemovePromoCodeCommand
        {
            get => (AsyncCommand<PromoCodeDisplayModel>)GetValue(RemovePromoCodeCommandProperty);
            set => SetValue(RemovePromoCodeCommandProperty, value);
        }

        public PromoContentView()
        {
            // Builds the child elements from the compiled XAML.
            InitializeComponent();
        }
    }
}
