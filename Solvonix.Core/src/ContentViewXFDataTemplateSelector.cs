/*
 * Picks which content view to show for each bound item by mapping the item's view model type to a
 * prebuilt Xamarin.Forms DataTemplate. The constructor builds one template per view class and
 * keeps it in a readonly field. OnSelectTemplate then compares the item's ToString() result with
 * each known view model type's name in turn and returns the template of the first match. Items
 * that match none of the names get a placeholder template. Because the fields are filled once,
 * every call for a given item type hands back the same template instance.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
	/// <summary>
	/// Xamarin.Forms reaches OnSelectTemplate through the base class's SelectTemplate for each
	/// item. Adding a new cell takes three steps: a field, its template in the constructor, and a
	/// comparison before the final fallback return. Without the comparison, an item type silently
	/// gets the placeholder view.
	/// </summary>
	public class ContentViewXFDataTemplateSelector : DataTemplateSelector
    {
		/// <summary>
		/// Placeholder template returned by OnSelectTemplate when the item's type name matches none
		/// of the comparisons, so an unknown item still gets a view rather than a null template.
		/// </summary>
		private readonly DataTemplate no_contentview_found;
		/// <summary>
		/// Each field below holds one template and shares its name with the view class it builds.
		/// The pairing of field and view model exists only in OnSelectTemplate, so a field name
		/// need not echo the view model name (cell_call_store serves ContactStoreCellViewModel).
		/// </summary>
		private readonly DataTemplate cell_add_item_back;
		private readonly DataTemplate cell_address;
		private readonly DataTemplate cell_call_store;
		private readonly DataTemplate cell_card;
		private readonly DataTemplate cell_cart_item;
		private readonly DataTemplate cell_confirmation_order_summary;
		private readonly DataTemplate cell_email;
		private readonly DataTemplate cell_empty_cart;
		private readonly DataTemplate cell_expand_pals_rewards;
		private readonly DataTemplate cell_items_header;
		private readonly DataTemplate cell_loading;
		private readonly DataTemplate cell_medium_icon_detail_with_seperator;
		private readonly DataTemplate cell_open_url_XF2;
		private readonly DataTemplate cell_pals_reward;
		private readonly DataTemplate cell_pals_reward_header;
		private readonly DataTemplate cell_pals_rewards_progress;
		private readonly DataTemplate cell_product;
		private readonly DataTemplate cell_promo_code_entry;
		private readonly DataTemplate cell_rd_apply_all_check;
		private readonly DataTemplate cell_rd_pals_check;
		private readonly DataTemplate cell_repeat_delivery_item;
		private readonly DataTemplate cell_shop_product_slider;
		private readonly DataTemplate cell_simple_order;
		private readonly DataTemplate cell_store_book_grooming;
		private readonly DataTemplate cell_store_hour;
		private readonly DataTemplate cell_store_listing;
		private readonly DataTemplate cell_store_location;
		private readonly DataTemplate cell_store_services;
		private readonly DataTemplate cell_terms_and_condtions;
		private readonly DataTemplate cell_text;
		private readonly DataTemplate cell_toggle;
		private readonly DataTemplate cell_version;
		private readonly DataTemplate cell_vet_summary;
		private readonly DataTemplate cell_vetsource_vet_summary;
		private readonly DataTemplate entry_layout;
		private readonly DataTemplate cell_icon_detail;
		private readonly DataTemplate cell_static_data_selection;
		private readonly DataTemplate cell_inbox;
		private readonly DataTemplate cell_payment;
		private readonly DataTemplate cell_shipping_address;
		private readonly DataTemplate cell_repeat_item_info;
		private readonly DataTemplate cell_addon_product;
		private readonly DataTemplate cell_order_detail_heading;
		private readonly DataTemplate cell_order_detail_product;
		private readonly DataTemplate cell_order_detail_title;
		private readonly DataTemplate cell_order_detail_subtotal;
		private readonly DataTemplate cell_order_detail_label;
		private readonly DataTemplate cell_order_detail_totals;
		private readonly DataTemplate cell_order_detail_bopus_store_info;
		private readonly DataTemplate cell_order_detail_shipping_and_billing;
		private readonly DataTemplate cell_order_detail_card_info;
		private readonly DataTemplate cell_store_hours;
		private readonly DataTemplate cell_store_service;
		private readonly DataTemplate cell_holiday_hour;
		private readonly DataTemplate cell_pals_perks_header;
		private readonly DataTemplate cell_pals_perks_message;
		private readonly DataTemplate cell_pals_perks_nutrition;
		private readonly DataTemplate cell_view_more;
		private readonly DataTemplate cell_pals_reward_offer;
		private readonly DataTemplate cell_padded_entry;
		private readonly DataTemplate cell_password_confirm;

        /// <summary>
        /// Builds every template up front, once per selector instance, so OnSelectTemplate only
        /// returns stored references and repeated requests for the same item type receive the
        /// identical DataTemplate object. DataTemplate(Type) creates a fresh instance of the given
        /// view type each time the template is instantiated, so the views themselves are not shared
        /// between items.
        /// </summary>
        public ContentViewXFDataTemplateSelector()
        {
            // Inside typeof the name resolves to the view class, not to the field of the same
            // name, because typeof accepts only a type. The assignment therefore stores a template
            // that builds the no_contentview_found view.
            this.no_contentview_found = new DataTemplate(typeof(no_contentview_found));
			this.cell_add_item_back = new DataTemplate(typeof(cell_add_item_back));
			this.cell_address = new DataTemplate(typeof(cell_address));
			this.cell_call_store = new DataTemplate(typeof(cell_call_store));
			this.cell_card = new DataTemplate(typeof(cell_card));
			this.cell_cart_item = new DataTemplate(typeof(cell_cart_item));
			this.cell_confirmation_order_summary = new DataTemplate(typeof(cell_confirmation_order_summary));
			this.cell_email = new DataTemplate(typeof(cell_email));
			this.cell_empty_cart = new DataTemplate(typeof(cell_empty_cart));
			this.cell_expand_pals_rewards = new DataTemplate(typeof(cell_expand_pals_rewards));
			this.cell_items_header = new DataTemplate(typeof(cell_items_header));
			this.cell_loading = new DataTemplate(typeof(cell_loading));
			this.cell_medium_icon_detail_with_seperator = new DataTemplate(typeof(cell_medium_icon_detail_with_seperator));
			this.cell_open_url_XF2 = new DataTemplate(typeof(cell_open_url_XF2));
			this.cell_pals_reward = new DataTemplate(typeof(cell_pals_reward));
			this.cell_pals_reward_header = new DataTemplate(typeof(cell_pals_reward_header));
			this.cell_pals_rewards_progress = new DataTemplate(typeof(cell_pals_rewards_progress));
			this.cell_product = new DataTemplate(typeof(cell_product));
			this.cell_promo_code_entry = new DataTemplate(typeof(cell_promo_code_entry));
			this.cell_rd_apply_all_check = new DataTemplate(typeof(cell_rd_apply_all_check));
			this.cell_rd_pals_check = new DataTemplate(typeof(cell_rd_pals_check));
			this.cell_repeat_delivery_item = new DataTemplate(typeof(cell_repeat_delivery_item));
			this.cell_shop_product_slider = new DataTemplate(typeof(cell_shop_product_slider));
			this.cell_simple_order = new DataTemplate(typeof(cell_simple_order));
			this.cell_store_book_grooming = new DataTemplate(typeof(cell_store_book_grooming));
			this.cell_store_hour = new DataTemplate(typeof(cell_store_hour));
			this.cell_store_listing = new DataTemplate(typeof(cell_store_listing));
			this.cell_store_location = new DataTemplate(typeof(cell_store_location));
			this.cell_store_services = new DataTemplate(typeof(cell_store_services));
			this.cell_terms_and_condtions = new DataTemplate(typeof(cell_terms_and_condtions));
			this.cell_text = new DataTemplate(typeof(cell_text));
			this.cell_toggle = new DataTemplate(typeof(cell_toggle));
			this.cell_version = new DataTemplate(typeof(cell_version));
			this.cell_vet_summary = new DataTemplate(typeof(cell_vet_summary));
			this.cell_vetsource_vet_summary = new DataTemplate(typeof(cell_vetsource_vet_summary));
			this.entry_layout = new DataTemplate(typeof(entry_layout));
			this.cell_icon_detail = new DataTemplate(typeof(cell_icon_detail));
			this.cell_static_data_selection = new DataTemplate(typeof(cell_static_data_selection));
			this.cell_inbox = new DataTemplate(typeof(cell_inbox));
			this.cell_payment = new DataTemplate(typeof(cell_payment));
			this.cell_shipping_address = new DataTemplate(typeof(cell_shipping_address));
			this.cell_repeat_item_info = new DataTemplate(typeof(cell_repeat_item_info));
			this.cell_addon_product = new DataTemplate(typeof(cell_addon_product));
			this.cell_order_detail_heading = new DataTemplate(typeof(cell_order_detail_heading));
			this.cell_order_detail_product = new DataTemplate(typeof(cell_order_detail_product));
			this.cell_order_detail_title = new DataTemplate(typeof(cell_order_detail_title));
			this.cell_order_detail_subtotal = new DataTemplate(typeof(cell_order_detail_subtotal));
			this.cell_order_detail_label = new DataTemplate(typeof(cell_order_detail_label));
			this.cell_order_detail_totals = new DataTemplate(typeof(cell_order_detail_totals));
			this.cell_order_detail_bopus_store_info = new DataTemplate(typeof(cell_order_detail_bopus_store_info));
			this.cell_order_detail_shipping_and_billing = new DataTemplate(typeof(cell_order_detail_shipping_and_billing));
			this.cell_order_detail_card_info = new DataTemplate(typeof(cell_order_detail_card_info));
			this.cell_store_hours = new DataTemplate(typeof(cell_store_hours));
			this.cell_store_service = new DataTemplate(typeof(cell_store_service));
			this.cell_holiday_hour = new DataTemplate(typeof(cell_holiday_hour));
			this.cell_pals_perks_header = new DataTemplate(typeof(cell_pals_perks_header));
			this.cell_pals_perks_message = new DataTemplate(typeof(cell_pals_perks_message));
			this.cell_pals_perks_nutrition = new DataTemplate(typeof(cell_pals_perks_nutrition));
			this.cell_view_more = new DataTemplate(typeof(cell_view_more));
			this.cell_pals_reward_offer = new DataTemplate(typeof(cell_pals_reward_offer));
			this.cell_padded_entry = new DataTemplate(typeof(cell_padded_entry));
			this.cell_password_confirm = new DataTemplate(typeof(cell_password_confirm));
        }

		/// <summary>
		/// Returns the template for one item by checking it against each known view model type in
		/// turn and returning on the first equal string. The match is exact. An object of a type
		/// derived from a listed view model produces its own type name and so falls through, and so
		/// does a view model whose ToString returns other text. A null item throws
		/// NullReferenceException at the first comparison.
		/// </summary>
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// With object's default ToString, item.ToString() equals item.GetType().ToString(),
			// the same full type name that typeof(...).ToString() yields, so each check amounts to
			// testing the item's exact runtime type. For example, an item whose runtime type is
			// TextCellViewModel fails every check before the TextCellViewModel one, matches there
			// and gets cell_text. The listed types all have different names, so at most one check
			// can succeed, and reordering the checks only changes how many comparisons run.
			if (item.ToString() == typeof(AddItemBackCellViewModel).ToString())
				return this.cell_add_item_back;
			if (item.ToString() == typeof(AddressCellViewModel).ToString())
				return this.cell_address;
			if (item.ToString() == typeof(ContactStoreCellViewModel).ToString())
				return this.cell_call_store;
			if (item.ToString() == typeof(CardCellViewModel).ToString())
				return this.cell_card;
			if (item.ToString() == typeof(CartItemCellViewModel).ToString())
				return this.cell_cart_item;
			if (item.ToString() == typeof(CartOrderSummaryCellViewModel).ToString())
				return this.cell_confirmation_order_summary;
			if (item.ToString() == typeof(EmailCellViewModel).ToString())
				return this.cell_email;
			if (item.ToString() == typeof(EmptyCartCellViewModel).ToString())
				return this.cell_empty_cart;
			if (item.ToString() == typeof(ExpandAllRewardsCellViewModel).ToString())
				return this.cell_expand_pals_rewards;
			if (item.ToString() == typeof(ItemsHeaderViewModel).ToString())
				return this.cell_items_header;
			if (item.ToString() == typeof(LoadMoreCellViewModel).ToString())
				return this.cell_loading;
			// String equality is whole-name, not substring, so a
			// MediumIconDetailNavigationCellViewModel item matches here and never the
			// IconDetailNavigationCellViewModel check further down, whichever order they appear
			// in.
			if (item.ToString() == typeof(MediumIconDetailNavigationCellViewModel).ToString())
				return this.cell_medium_icon_detail_with_seperator;
			if (item.ToString() == typeof(OpenUrlCellViewModel).ToString())
				return this.cell_open_url_XF2;
			if (item.ToString() == typeof(RewardsCellViewModel).ToString())
				return this.cell_pals_reward;
			if (item.ToString() == typeof(RewardsHeaderViewCellModel).ToString())
				return this.cell_pals_reward_header;
			if (item.ToString() == typeof(PalsRewardsProgressCellViewModel).ToString())
				return this.cell_pals_rewards_progress;
			if (item.ToString() == typeof(ProductCellViewModel).ToString())
				return this.cell_product;
			if (item.ToString() == typeof(PromoCodeEntryCellViewModel).ToString())
				return this.cell_promo_code_entry;
			if (item.ToString() == typeof(RdApplyAllCheckCellViewModel).ToString())
				return this.cell_rd_apply_all_check;
			if (item.ToString() == typeof(RdCheckCellViewModel).ToString())
				return this.cell_rd_pals_check;
			if (item.ToString() == typeof(RepeatDeliveryItemCellViewModel).ToString())
				return this.cell_repeat_delivery_item;
			if (item.ToString() == typeof(ShopProductSliderCellViewModel).ToString())
				return this.cell_shop_product_slider;
			if (item.ToString() == typeof(OrderCellViewModel).ToString())
				return this.cell_simple_order;
			if (item.ToString() == typeof(OnlineGroomingButtonCellViewModel).ToString())
				return this.cell_store_book_grooming;
			if (item.ToString() == typeof(StoreHourCellViewModel).ToString())
				return this.cell_store_hour;
			if (item.ToString() == typeof(StoreCellViewModel).ToString())
				return this.cell_store_listing;
			if (item.ToString() == typeof(StoreLocationCellViewModel).ToString())
				return this.cell_store_location;
			if (item.ToString() == typeof(ServicesCellViewModel).ToString())
				return this.cell_store_services;
			if (item.ToString() == typeof(TermsAndConditionsCellViewModel).ToString())
				return this.cell_terms_and_condtions;
			if (item.ToString() == typeof(TextCellViewModel).ToString())
				return this.cell_text;
			if (item.ToString() == typeof(ToggleCellViewModel).ToString())
				return this.cell_toggle;
			if (item.ToString() == typeof(VersionCellViewModel).ToString())
				return this.cell_version;
			if (item.ToString() == typeof(VetCellViewModel).ToString())
				return this.cell_vet_summary;
			if (item.ToString() == typeof(VetSourceVetCellViewModel).ToString())
				return this.cell_vetsource_vet_summary;
			if (item.ToString() == typeof(EntryCellViewModel).ToString())
				return this.entry_layout;
			if (item.ToString() == typeof(IconDetailCellViewModel).ToString())
				return this.cell_icon_detail;
			// IconDetailCellViewModel and IconDetailNavigationCellViewModel share the
			// cell_icon_detail template, so both kinds of item render with the same view class.
			if (item.ToString() == typeof(IconDetailNavigationCellViewModel).ToString())
				return this.cell_icon_detail;
			if (item.ToString() == typeof(StaticDataSelectionCellViewModel).ToString())
				return this.cell_static_data_selection;
			if (item.ToString() == typeof(InboxCellViewModel).ToString())
				return this.cell_inbox;
			if (item.ToString() == typeof(PaymentCellViewModel).ToString())
				return this.cell_payment;
			if (item.ToString() == typeof(ShippingAddressCellViewModel).ToString())
				return this.cell_shipping_address;
			if (item.ToString() == typeof(RepeatItemInfoCellViewModel).ToString())
				return this.cell_repeat_item_info;
			if (item.ToString() == typeof(AddOnProductCellViewModel).ToString())
				return this.cell_addon_product;
			if (item.ToString() == typeof(OrderDetailHeadingViewModel).ToString())
				return this.cell_order_detail_heading;
			if (item.ToString() == typeof(OrderDetailProductViewModel).ToString())
				return this.cell_order_detail_product;
			if (item.ToString() == typeof(OrderDetailTitleViewModel).ToString())
				return this.cell_order_detail_title;
			if (item.ToString() == typeof(OrderDetailSubtotalViewModel).ToString())
				return this.cell_order_detail_subtotal;
			if (item.ToString() == typeof(OrderDetailLabelViewModel).ToString())
				return this.cell_order_detail_label;
			if (item.ToString() == typeof(OrderDetailTotalsViewModel).ToString())
				return this.cell_order_detail_totals;
			if (item.ToString() == typeof(OrderDetailBopusStoreInfoViewModel).ToString())
				return this.cell_order_detail_bopus_store_info;
			if (item.ToString() == typeof(OrderDetailShippingAndBillingInfoViewModel).ToString())
				return this.cell_order_detail_shipping_and_billing;
			if (item.ToString() == typeof(OrderDetailCardInfoViewModel).ToString())
				return this.cell_order_detail_card_info;
			// StoreHoursCellViewModel is a different type from StoreHourCellViewModel checked
			// earlier, and it maps to its own cell_store_hours template. Likewise
			// StoreServiceCellViewModel below is separate from ServicesCellViewModel and gets
			// cell_store_service.
			if (item.ToString() == typeof(StoreHoursCellViewModel).ToString())
				return this.cell_store_hours;
			if (item.ToString() == typeof(StoreServiceCellViewModel).ToString())
				return this.cell_store_service;
			if(item.ToString() == typeof(HolidayHourCellViewModel).ToString()) 
				return this.cell_holiday_hour;
			if(item.ToString() == typeof(PalsPerksHeaderCellViewModel).ToString()) 
				return this.cell_pals_perks_header;
			if(item.ToString() == typeof(PalsPerksMessageCellViewModel).ToString()) 
				return this.cell_pals_perks_message;
			// PalsPerksGroomingCellViewModel items render with cell_pals_perks_nutrition, the same
			// template the next check assigns to PalsPerksNutritionCellViewModel. No separate
			// grooming template field exists.
			if(item.ToString() == typeof(PalsPerksGroomingCellViewModel).ToString()) 
				return this.cell_pals_perks_nutrition;
			if(item.ToString() == typeof(PalsPerksNutritionCellViewModel).ToString()) 
				return this.cell_pals_perks_nutrition;
			if(item.ToString() == typeof(ViewMoreViewModel).ToString()) 
				return this.cell_view_more;
			if(item.ToString() == typeof(PalsRewardOfferCellXFViewModel).ToString()) 
				return this.cell_pals_reward_offer;
			if(item.ToString() == typeof(PaddedEntryCellViewModel).ToString()) 
				return this.cell_padded_entry;
			if(item.ToString() == typeof(PasswordsCellViewModel).ToString()) 
				return this.cell_password_confirm;

        	// Reached only when no comparison matched, including for any item type not listed
        	// above. Returning the placeholder template keeps the method from returning null.
        	return this.no_contentview_found;
		}
    }
}
