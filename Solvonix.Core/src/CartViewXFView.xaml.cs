/*
 * Supplies cart screen pieces for Xamarin.Forms under MvvmCross: a data template selector that
 * builds one DataTemplate per cell view type, and a content page tied to CartViewXFViewModel. The
 * attributes on the page mark its XAML for compile-time processing and have MvvmCross present it
 * wrapped in a navigation page. The selector builds its templates once, in its constructor, and
 * reads them on every later selection.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    /// <summary>
    /// Xamarin.Forms calls OnSelectTemplate for each bound item to pick the template that renders
    /// that item.
    /// </summary>
    public class CartViewDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate cell_empty_cart;
        readonly DataTemplate cell_add_item_back;
        readonly DataTemplate cell_saved_items;
        readonly DataTemplate cell_text;
        readonly DataTemplate cell_items_header;
        readonly DataTemplate cell_cart_item;
        readonly DataTemplate cell_promo_code_entry;
        readonly DataTemplate cell_pals_reward;
        readonly DataTemplate cell_pals_reward_header;
        readonly DataTemplate cell_expand_pals_rewards;
        readonly DataTemplate cell_terms_and_condtions;
        readonly DataTemplate cell_confirmation_order_summary;
        readonly DataTemplate cell_shop_product_slider;
        readonly DataTemplate no_contentview_found;
        /// <summary>
        /// All templates are made here rather than inside OnSelectTemplate. Xamarin.Forms list
        /// views that recycle cells need the selector to hand back the same DataTemplate instances
        /// on every call.
        /// </summary>
        public CartViewDataTemplateSelector()
        {
            // retain instances
            this.cell_empty_cart = new DataTemplate(typeof(cell_empty_cart));
            this.cell_add_item_back = new DataTemplate(typeof(cell_add_item_back));
            this.cell_saved_items = new DataTemplate(typeof(cell_saved_items));
            this.cell_text = new DataTemplate(typeof(cell_text));
            this.cell_items_header = new DataTemplate(typeof(cell_items_header));
            this.cell_cart_item = new DataTemplate(typeof(cell_cart_item));
            this.cell_promo_code_entry = new DataTemplate(typeof(cell_promo_code_entry));
            this.cell_pals_reward = new DataTemplate(typeof(cell_pals_reward));
            this.cell_pals_reward_header = new DataTemplate(typeof(cell_pals_reward_header));
            this.cell_expand_pals_rewards = new DataTemplate(typeof(cell_expand_pals_rewards));
            this.cell_terms_and_condtions = new DataTemplate(typeof(cell_terms_and_condtions));
            this.cell_confirmation_order_summary = new DataTemplate(typeof(cell_confirmation_order_summary));
            this.cell_shop_product_slider = new DataTemplate(typeof(cell_shop_product_slider));
            this.no_contentview_found = new DataTemplate(typeof(no_contentview_found));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return this.no_contentview_found;
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentationAttribute(WrapInNavigationPage = true)]
    public partial class CartViewXFView : MvxContentPage<CartViewXFViewModel>
    {
		/// <summary>
		/// InitializeComponent loads the compiled XAML, so named elements from it are usable only
		/// after this call.
		/// </summary>
		public CartViewXFView()
		{
			InitializeComponent();
		}
	}
}
