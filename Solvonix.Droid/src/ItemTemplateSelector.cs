/*
 * Maps each cell view model type to an Android layout resource for an MvvmCross RecyclerView,
 * using one ordered table of layout/type pairs. A view model's view type is its position in that
 * table. GetItemViewType finds the first entry whose type matches the item's runtime type exactly
 * and caches that position per type. GetItemLayoutId later turns the position back into the
 * entry's layout id. The table and the cache are static, so every selector instance and subclass
 * shares them, and the positions handed out only mean the same layout while the table keeps its
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Presenters.Attributes;

namespace Solvonix.Droid
{
	/// <summary>
	/// Implements IMvxTemplateSelector for MvvmCross RecyclerView adapters. The adapter asks
	/// GetItemViewType about each bound item, then passes the returned value back into
	/// GetItemLayoutId when a view holder has to be inflated. Both methods are virtual, so a
	/// subclass can replace either side, but the two must keep agreeing: a view type produced by
	/// one has to resolve to the intended layout in the other. Types that share a layout still get
	/// separate view types, because each has its own entry.
	/// </summary>
	public class ItemTemplateSelector : IMvxTemplateSelector
	{
		/// <summary>
		/// One row of the lookup table, pairing a layout resource id with the exact view model type
		/// shown in it. It does not override Equals, so list searches over these rows, such as
		/// IndexOf, compare by reference rather than by the two stored values.
		/// </summary>
		protected class Item
		{
			/// <summary>
			/// Stores both values as given with no checks. A null type would never equal any item's
			/// runtime type, so such a row could never be chosen.
			/// </summary>
			public Item(int itemTemplateId, Type viewModelType)
			{
				ItemTemplateId = itemTemplateId;
				ViewModelType = viewModelType;
			}

			/// <summary>
			/// Layout resource that GetItemLayoutId returns for this row's position. Several rows
			/// carry the same layout: for example, the product slider layout appears on the rows
			/// for ProductSliderCellViewModel, RecentSliderCellViewModel and
			/// ShopFeaturedCategorySliderCellViewModel, each still with its own view type.
			/// </summary>
			public int ItemTemplateId { get; set; }
			/// <summary>
			/// Compared with == against the item's runtime type, so only that exact class matches.
			/// A subclass of a listed view model finds no row unless it has its own entry. The
			/// setter is public, so changing this after the cache holds an index for a type would
			/// leave that cached index pointing at a row that no longer describes the type.
			/// </summary>
			public Type ViewModelType { get; set; }
		}

		/// <summary>
		/// Order matters here: a row's zero-based position is the view type reported for its view
		/// model. Row 0, the add-pet collection layout with AddPetCollectionCellViewModel, is view
		/// type 0, and the sixth row, the delete cell, is view type 5. The readonly modifier fixes
		/// only the list reference; entries can still be added or changed, and inserting or
		/// reordering rows changes which view type each view model receives. When a type appears in
		/// more than one row, as SearchSuggestionHeaderCellViewModel and StoreHoursCellViewModel
		/// do, only its first row's position is ever returned by GetItemViewType.
		/// </summary>
		protected static readonly IList<Item> ItemsLookup = new List<Item>
		{
			new Item(Resource.Layout.template_cell_add_pet_collection, typeof(Core.AddPetCollectionCellViewModel)),
			new Item(Resource.Layout.template_cell_address, typeof(Core.AddressCellViewModel)),
			new Item(Resource.Layout.template_cell_card, typeof(Core.CardCellViewModel)),
			new Item(Resource.Layout.template_cell_check_item, typeof(Core.RdCheckCellViewModel)),
			new Item(Resource.Layout.template_cell_check, typeof(Core.CheckCellViewModel)),
			new Item(Resource.Layout.template_cell_delete, typeof(Core.DeleteCellViewModel)),
			new Item(Resource.Layout.template_cell_entry_small_passthrough, typeof(Core.PaddedEntryCellViewModel)),
			new Item(Resource.Layout.template_cell_entry, typeof(Core.EntryCellViewModel)),
			new Item(Resource.Layout.template_cell_icon_detail, typeof(Core.IconDetailCellViewModel)),
			new Item(Resource.Layout.template_cell_icon_detail, typeof(Core.IconDetailNavigationCellViewModel)),
			new Item(Resource.Layout.template_cell_pet_thumbnail_collection, typeof(Core.PetThumbnailCollectionCellViewModel)),
			new Item(Resource.Layout.template_cell_promotion_banner, typeof(Core.PromotionBannerCellViewModel)),
			new Item(Resource.Layout.template_cell_text, typeof(Core.TextCellViewModel)),
			new Item(Resource.Layout.template_cell_product, typeof(Core.ProductCellViewModel)),
			new Item(Resource.Layout.template_cell_image_collection, typeof(Core.ImageSliderCellViewModel.ImageCollectionCellViewModel)),
			new Item(Resource.Layout.template_cell_banner_image, typeof(Core.BannerImageCellViewModel)),
			new Item(Resource.Layout.template_cell_product_info, typeof(Core.ProductInfoCellViewModel)),
			new Item(Resource.Layout.template_cell_product_attribute, typeof(Core.ProductAttributeCellViewModel)),
			new Item(Resource.Layout.template_cell_image_slider, typeof(Core.ImageSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_image_slider_nav, typeof(Core.ImageSliderNavOverlayCellViewModel)),
			new Item(Resource.Layout.template_cell_product_slider, typeof(Core.ProductSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_product_slider, typeof(Core.RecentSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_product_collection, typeof(Core.ProductSliderCellViewModel.ProductCollectionViewCellViewModel)),
			new Item(Resource.Layout.template_cell_clear_filter_button, typeof(Core.ClearFilterCellViewModel)),
			new Item(Resource.Layout.template_cell_radio_filter_check, typeof(Core.RadioFilterCellViewModel)),
			new Item(Resource.Layout.template_cell_search_spinner_item, typeof(Core.CheckBoxFilterCellViewModel)),
            new Item(Resource.Layout.template_cell_rating_filter, typeof(Core.RatingFilterCellViewModel)),
            new Item(Resource.Layout.template_cell_picker, typeof(Core.PickerCellViewModel)),
			new Item(Resource.Layout.template_cell_quantity_picker, typeof(Core.ProductQuantityCellViewModel)),
			new Item(Resource.Layout.template_cell_product_shipping_info, typeof(Core.ProductShippingCellViewModel)),
			new Item(Resource.Layout.template_cell_product_add_to_cart, typeof(Core.ProductAddToCartCellViewModel)),
			new Item(Resource.Layout.template_cell_product_out_of_stock, typeof(Core.ProductOutOfStockCellViewModel)),
			new Item(Resource.Layout.template_cell_product_store_locator, typeof(Core.ProductStoreLocatorCellViewModel)),
			new Item(Resource.Layout.template_cell_product_rating, typeof(Core.ProductRatingCellViewModel)),
			new Item(Resource.Layout.template_cell_prescription_fulfillment, typeof(Core.RxFulfillmentCellViewModel)),
			new Item(Resource.Layout.template_cell_product_discontinued, typeof(Core.ProductDiscontinuedViewModel)),
			new Item(Resource.Layout.template_cell_review_breakdown, typeof(Core.ReviewBreakdownCellViewModel)),
			new Item(Resource.Layout.template_cell_review, typeof(Core.ReviewCellViewModel)),
			new Item(Resource.Layout.template_cell_instore_pickup_filter, typeof(Core.InStorePickupFilterCellViewModel)),
            new Item(Resource.Layout.template_cell_instore_pickup_and_same_day_filter, typeof(Core.InStorePickupAndSameDayDeliveryFilterCellViewModel)),
            new Item(Resource.Layout.template_cell_filter_sort_button_cell, typeof(Core.ProductListFilterSortCellViewModel)),
			new Item(Resource.Layout.template_cell_filter_section_header, typeof(Core.FilterSectionHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_section_header, typeof(Core.SectionHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_section_header, typeof(Core.SearchSuggestionHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_search_suggestion, typeof(Core.SearchSuggestionCellViewModel)),
			new Item(Resource.Layout.template_cell_section_header, typeof(Core.SearchSuggestionHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_review_sort, typeof(Core.ReviewSortCellViewModel)),
			new Item(Resource.Layout.template_cell_product_entry, typeof(Core.ProductEntryCellViewModel)),
			new Item(Resource.Layout.template_cell_load_more, typeof(Core.LoadMoreCellViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_heading, typeof(Core.OrderDetailHeadingViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_title, typeof(Core.OrderDetailTitleViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_product, typeof(Core.OrderDetailProductViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_sub_line_item, typeof(Core.OrderDetailSubLineItemViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_subtotal, typeof(Core.OrderDetailSubtotalViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_label, typeof(Core.OrderDetailLabelViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_totals, typeof(Core.OrderDetailTotalsViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_shipping_address, typeof(Core.OrderDetailShippingAndBillingInfoViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_card_info, typeof(Core.OrderDetailCardInfoViewModel)),
			new Item(Resource.Layout.template_cell_order_row, typeof(Core.OrderCellViewModel)),
            new Item(Resource.Layout.template_cell_orders_header, typeof(Core.OrdersHeaderViewModel)),
			new Item(Resource.Layout.template_cell_pals_rewards_offer, typeof(Core.PalsRewardOfferCellViewModel)),
			new Item(Resource.Layout.template_cell_profile_summary, typeof(Core.ProfileSummaryCellViewModel)),
			new Item(Resource.Layout.template_cell_vet, typeof(Core.VetCellViewModel)),
			new Item(Resource.Layout.template_cell_vet_source_vet, typeof(Core.VetSourceVetCellViewModel)),
			new Item(Resource.Layout.template_cell_static_data_selection, typeof(Core.StaticDataSelectionCellViewModel)),
			new Item(Resource.Layout.template_cell_cart_item, typeof(Core.CartItemCellViewModel)),
			new Item(Resource.Layout.template_cell_cart_item, typeof(Core.ForLaterItemCellViewModel)),
			new Item(Resource.Layout.template_cell_items_header, typeof(Core.ItemsHeaderViewModel)),
			new Item(Resource.Layout.template_cell_saved_item, typeof(Core.SavedItemCellViewModel)),
			new Item(Resource.Layout.template_cell_promo_code, typeof(Core.PromoCodeCellViewModel)),
			new Item(Resource.Layout.template_cell_promo_code_entry, typeof(Core.PromoCodeEntryCellViewModel)),
			new Item(Resource.Layout.template_cell_delivery_instructions_entry, typeof(Core.DeliveryInstructionsEntryCellViewModel)),
			new Item(Resource.Layout.template_cell_sameday_tip, typeof(Core.SameDayTipCellViewModel)),
			new Item(Resource.Layout.template_cell_cart_rewards_header, typeof(Core.RewardsHeaderViewCellModel)),
			new Item(Resource.Layout.template_cell_cart_rewards, typeof(Core.RewardsCellViewModel)),
			new Item(Resource.Layout.template_cell_cart_all_rewards, typeof(Core.ExpandAllRewardsCellViewModel)),
			new Item(Resource.Layout.template_cell_order_summary, typeof(Core.CartOrderSummaryCellViewModel)),
			new Item(Resource.Layout.template_cell_terms_and_conditions, typeof(Core.TermsAndConditionsCellViewModel)),
			new Item(Resource.Layout.template_cell_secure_checkout, typeof(Core.SecureCheckoutCellViewModel)),
			new Item(Resource.Layout.template_cell_payment_options, typeof(Core.CheckoutPaymentCellViewModel)),
			new Item(Resource.Layout.template_cell_shipping_method_header, typeof(Core.ShippingMethodHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_shipping_address, typeof(Core.ShippingAddressCellViewModel)),
			new Item(Resource.Layout.template_cell_shipping_method, typeof(Core.ShippingMethodCellViewModel)),
			new Item(Resource.Layout.template_cell_slider, typeof(Core.ItemsSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_image_slider_horizontal, typeof(Core.ItemsSliderCellViewModel.ImageSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_shipping_selection_check, typeof(Core.ShippingMethodSelectionCellViewModel)),
			new Item(Resource.Layout.template_cell_gift_card_summary, typeof(Core.GiftCardCellViewModel)),
			new Item(Resource.Layout.template_cell_add_gift_card, typeof(Core.AddGiftCardCellViewModel)),
			new Item(Resource.Layout.template_cell_repeat_delivery_item, typeof(Core.RepeatDeliveryItemCellViewModel)),
			new Item(Resource.Layout.template_cell_repeat_info, typeof(Core.RepeatItemInfoCellViewModel)),
			new Item(Resource.Layout.template_cell_static_data_selection, typeof(Core.ProductOptionFilledSelectionCellViewModel)),
			new Item(Resource.Layout.template_cell_your_repeat_deliveries, typeof(Core.YourRepeatDeliveryCellViewModel)),
			new Item(Resource.Layout.template_cell_buy_again_slider, typeof(Core.BuyAgainSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_buy_again_product_collection, typeof(Core.BuyAgainSliderCellViewModel.BuyAgainCollectionViewCellViewModel)),
			new Item(Resource.Layout.template_cell_passwords, typeof(Core.PasswordsCellViewModel)),
			new Item(Resource.Layout.template_cell_addon_product, typeof(Core.AddOnProductCellViewModel)),
			new Item(Resource.Layout.template_cell_payment, typeof(Core.PaymentCellViewModel)),
			new Item(Resource.Layout.template_cell_navigating_banner_image, typeof(Core.NavigatingBannerImageCellViewModel)),
			new Item(Resource.Layout.template_cell_navigating_image, typeof(Core.NavigatingImageCellViewModel)),
			new Item(Resource.Layout.template_cell_store_location_map, typeof(Core.StoreLocationCellViewModel)),
			new Item(Resource.Layout.template_cell_contact_store, typeof(Core.ContactStoreCellViewModel)),
			new Item(Resource.Layout.template_cell_store_hours, typeof(Core.StoreHoursCellViewModel)),
			new Item(Resource.Layout.template_cell_store_hour, typeof(Core.StoreHourCellViewModel)),
			new Item(Resource.Layout.template_cell_holiday_hour, typeof(Core.HolidayHourCellViewModel)),
			new Item(Resource.Layout.template_cell_store_hours, typeof(Core.StoreHoursCellViewModel)),
			new Item(Resource.Layout.template_cell_store_services, typeof(Core.ServicesCellViewModel)),
			new Item(Resource.Layout.template_cell_store_button, typeof(Core.OnlineGroomingButtonCellViewModel)),
			new Item(Resource.Layout.template_cell_store_service, typeof(Core.StoreServiceCellViewModel)),
			new Item(Resource.Layout.template_cell_store_events, typeof(Core.StoreEventsCellViewModel)),
			new Item(Resource.Layout.template_cell_store, typeof(Core.StoreCellViewModel)),
			new Item(Resource.Layout.template_cell_my_store, typeof(Core.MyStoreCellViewModel)),
			new Item(Resource.Layout.template_cell_my_store_banner, typeof(Core.MyStoreBannerCellViewModel)),
			new Item(Resource.Layout.template_cell_confirmation_header, typeof(Core.ConfirmationHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_order_summary, typeof(Core.ConfirmationOrderSummaryCellViewModel)),
			new Item(Resource.Layout.template_cell_asset, typeof(Core.AssetCellViewModel)),
			new Item(Resource.Layout.template_cell_asset_video, typeof(Core.VideoAssetCellViewModel)),
			new Item(Resource.Layout.template_cell_see_all, typeof(Core.ViewMoreViewModel)),
			new Item(Resource.Layout.template_cell_see_all_asset, typeof(Core.ViewMoreLessViewModel)),
			new Item(Resource.Layout.template_cell_row_hr, typeof(Core.CustomerServiceViewModel)),
			new Item(Resource.Layout.template_cell_mobile, typeof(Core.MobileCellViewModel)),
			new Item(Resource.Layout.template_cell_email, typeof(Core.EmailCellViewModel)),
			new Item(Resource.Layout.template_cell_open_url, typeof(Core.OpenUrlCellViewModel)),
			new Item(Resource.Layout.template_cell_medium_icon_detail, typeof(Core.MediumIconDetailNavigationCellViewModel)),
			new Item(Resource.Layout.template_cell_toggle, typeof(Core.ToggleCellViewModel)),
			new Item(Resource.Layout.template_cell_version, typeof(Core.VersionCellViewModel)),
			new Item(Resource.Layout.template_cell_sign_in_register, typeof(Core.SignInRegisterCellViewModel)),
			new Item(Resource.Layout.template_cell_remove_sms_number, typeof(Core.SMSRemoveNumberCellViewModel)),
			new Item(Resource.Layout.template_cell_cart_personalized_item, typeof(Core.CartPersonalizedItemCellViewModel)),
			new Item(Resource.Layout.template_cell_expiration_picker, typeof(Core.ExpirationPickerCellViewModel)),
			new Item(Resource.Layout.template_cell_store_suggestion, typeof(Core.LocationSuggestionCellViewModel)),
			new Item(Resource.Layout.template_cell_gift_card_header, typeof(Core.GiftCardHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_add_item_back, typeof(Core.AddItemBackCellViewModel)),
			new Item(Resource.Layout.template_cell_empty_cart, typeof(Core.EmptyCartCellViewModel)),
			new Item(Resource.Layout.template_cell_shipping_info, typeof(Core.ShippingInfoCellViewModel)),
			new Item(Resource.Layout.template_cell_cancel_button, typeof(Core.CancelCellViewModel)),
			new Item(Resource.Layout.template_cell_services_filter_controls, typeof(Core.ServicesFilterControlsViewModel)),
			new Item(Resource.Layout.template_cell_check_services_box_filter_check, typeof(Core.SmallCheckBoxCellViewModel)),
			new Item(Resource.Layout.template_cell_pet_selector, typeof(Core.PetSelectorCellViewModel)),
			new Item(Resource.Layout.template_cell_pet_selector_controls, typeof(Core.PetSelectorControlsCellViewModel)),
			new Item(Resource.Layout.template_cell_pet_selector_edit, typeof(Core.PetSelectorEditCellViewModel)),
			new Item(Resource.Layout.template_cell_my_pet, typeof(Core.MyPetCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_other_pets, typeof(Core.ShopOtherPetsCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_recentslider_cell, typeof(Core.ShopRecentSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_product_slider, typeof(Core.ShopProductSliderCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_top_rated, typeof(Core.ShopTopRatedCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_product_collection, typeof(Core.ShopProductSliderCellViewModel.ShopProductCollectionViewCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_category, typeof(Core.ShopCategoryCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_landing_category, typeof(Core.ShopLandingCategoryCellViewModel)),
			new Item(Resource.Layout.template_cell_shop_landing_text_image, typeof(Core.ShopLandingCategoryImageCellViewModel)),
			new Item(Resource.Layout.template_cell_featuredcategory_product_collection, typeof(Core.ShopFeaturedCategorySliderCellViewModel.FeaturedCateogryCollectionViewCellViewModel)),
			new Item(Resource.Layout.template_cell_product_slider, typeof(Core.ShopFeaturedCategorySliderCellViewModel)),
			new Item(Resource.Layout.template_cell_empty_pals_rewards_offers, typeof(Core.EmptyPalsRewardsOfferCellViewModel)),
			new Item(Resource.Layout.template_cell_header_title, typeof(Core.HeaderTitleCellViewModel)),
			new Item(Resource.Layout.template_cell_rx_pet_info, typeof(Core.RxPetInfoCellViewModel)),
			new Item(Resource.Layout.template_cell_rx_add_edit_pet, typeof(Core.RxAddEditPetCellViewModel)),
			new Item(Resource.Layout.template_cell_rx_vet_clinic, typeof(Core.RxVetClinicCellViewModel)),
			new Item(Resource.Layout.template_cell_rx_sign_in, typeof(Core.RxSignInCellViewModel)),
			new Item(Resource.Layout.template_cell_rx_small_pet_info, typeof(Core.RxSmallPetInfoCellViewModel)),
			new Item(Resource.Layout.template_cell_check_box_entry, typeof(Core.CheckBoxEntryCellViewModel)),
			new Item(Resource.Layout.template_cell_bopus_pickup_person, typeof(Core.BopusPickupPersonCellViewModel)),
			new Item(Resource.Layout.template_cell_rx_pet_error, typeof(Core.RxPetErrorCellViewModel)),
			new Item(Resource.Layout.template_cell_add, typeof(Core.AddCellViewModel)),
			new Item(Resource.Layout.template_cell_order_detail_bopus_store_info, typeof(Core.OrderDetailBopusStoreInfoViewModel)),
			new Item(Resource.Layout.template_cell_offer_image, typeof(Core.OfferImageCellViewModel)),
			new Item(Resource.Layout.template_cell_guest_profile, typeof(Core.GuestProfileCellViewModel)),

			new Item(Resource.Layout.template_cell_complete_care_title, typeof(Core.CompleteCareTitleViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_gradient, typeof(Core.CompleteCareGradientCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_grooming_details, typeof(Core.CompleteCareGroomingDetailsCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_hz_rule, typeof(Core.CompleteCareHzRuleCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_verticle_rule, typeof(Core.CompleteCareVerticalRuleCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_product, typeof(Core.CompleteCareProductItemCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_view_more, typeof(Core.CompleteCareViewMoreCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_carousel, typeof(Core.CompleteCareCarouselCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_button, typeof(Core.CompleteCareButtonCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_categories, typeof(Core.CompleteCareCategoriesCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_category_header, typeof(Core.CompleteCareSubcategoryHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_subcategory, typeof(Core.CompleteCareSubCategoryCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_maintenance_mode, typeof(Core.CompleteCareMaintenanceModeCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_description, typeof(Core.CompleteCareDescriptionCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_single, typeof(Core.CompleteCareSingleCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_family, typeof(Core.CompleteCareFamilyCellViewModel)),
			new Item(Resource.Layout.template_cell_complete_care_guest, typeof(Core.CompleteCareGuestCellViewModel)),

			new Item(Resource.Layout.template_cell_space, typeof(Core.SpaceCellViewModel)),
			new Item(Resource.Layout.template_cell_spa_club_punch_card, typeof(Core.SpaClubPunchCardCellViewModel)),
			new Item(Resource.Layout.template_cell_spa_club_previous_reward, typeof(Core.SpaClubPreviousRewardCellViewModel)),
			new Item(Resource.Layout.template_cell_spaclub_punch_header, typeof(Core.SpaClubPunchHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_spa_club_punch_footer, typeof(Core.SpaClubPunchFooterCellViewModel)),

			new Item(Resource.Layout.template_cell_pick_type_selection, typeof(Core.PickTypeSelectionCellViewModel)),
			new Item(Resource.Layout.template_cell_curbside_banner, typeof(Core.CurbsideBannerCellViewModel)),
			new Item(Resource.Layout.template_cell_curbside_banner, typeof(Core.BaseBannerCellViewModel)),

			new Item(Resource.Layout.template_cell_sameday_terms_and_conditions, typeof(Core.SameDayTermsAndConditionsViewModel)),

            new Item(Resource.Layout.template_cell_complete_care_alert, typeof(Core.CompleteCareAlertCellViewModel)),

			new Item(Resource.Layout.template_cell_pals_rewards_progress, typeof(Core.PalsRewardsProgressCellViewModel)),
			new Item(Resource.Layout.template_cell_pals_rewards_universal, typeof(Core.PalsPerksGroomingCellViewModel)),
			new Item(Resource.Layout.template_cell_pals_rewards_universal, typeof(Core.PalsPerksNutritionCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_progress_tracking, typeof(Core.FoodClubProgressTrackingCellViewModel)),

			new Item(Resource.Layout.template_cell_vertical_space, typeof(Core.VerticalSpaceCellViewModel)),
			new Item(Resource.Layout.template_cell_solvonix_partner, typeof(Core.SolvonixPartnerCellViewModel)),
			new Item(Resource.Layout.template_cell_financing_options, typeof(Core.FinancingOptionsCellViewModel)),

			new Item(Resource.Layout.template_cell_food_club_redeemed_list, typeof(Core.FoodClubRedeemedListCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_redeemed_coupon, typeof(Core.FoodClubRedeemedCouponCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_find_qualifying_purchases, typeof(Core.FoodClubFindQualifyingPurchasesCellViewModel)),
			new Item(Resource.Layout.template_cell_qualifying_purchases, typeof(Core.QualifyingPurchasesCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_coupon, typeof(Core.FoodClubCouponCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_coupon_header, typeof(Core.FoodClubCouponsHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_qualifying_product, typeof(Core.FoodClubQualifyingProductCellViewModel)),
			new Item(Resource.Layout.template_cell_food_club_rewards_terms_and_conditions, typeof(Core.FoodClubRewardsTermsAndConditionsCellViewModel)),
            new Item(Resource.Layout.template_cell_food_club_header, typeof(Core.FoodClubHeaderCellViewModel)),
            new Item(Resource.Layout.template_cell_food_club_summary, typeof(Core.FoodClubSummaryCellViewModel)),

			new Item(Resource.Layout.template_cell_rd_check_apply_all, typeof(Core.RdApplyAllCheckCellViewModel)),

            new Item(Resource.Layout.template_cell_pals_perks_header, typeof(Core.PalsPerksHeaderCellViewModel)),
            new Item(Resource.Layout.template_cell_pals_perks_message, typeof(Core.PalsPerksMessageCellViewModel)),

			new Item(Resource.Layout.template_cell_my_gift_card_inbox, typeof(Core.InboxCellViewModel)),
			
			//Whole Health - Account Dashboard
			new Item(Resource.Layout.template_cell_wholehealth_title, typeof(Core.WholeHealthTitleCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_categories, typeof(Core.WholeHealthCategoryCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_categoriesdetail, typeof(Core.WholeHealthCategoryDetailCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_recommendationsheader, typeof(Core.WHReccomendationsHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_recommendationaction, typeof(Core.WHRecommendationActionCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_recommendations, typeof(Core.WholeHealthRecommendationCellViewModel)),
			//Whole Health - Category Details
			new Item(Resource.Layout.template_cell_wholehealth_title, typeof(Core.WholeHealthTitleCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_categories, typeof(Core.WholeHealthCategoryCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_categoriesdetail, typeof(Core.WholeHealthCategoryDetailCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_recommendationsheader, typeof(Core.WHReccomendationsHeaderCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_recommendationaction, typeof(Core.WHRecommendationActionCellViewModel)),
			new Item(Resource.Layout.template_cell_wholehealth_recommendations, typeof(Core.WholeHealthRecommendationCellViewModel)),

			new Item(Resource.Layout.template_cell_checkout_account, typeof(Core.CheckoutAccountCellViewModel))
		};

		/// <summary>
		/// Member of the IMvxTemplateSelector contract. GetItemLayoutId and GetItemViewType work
		/// entirely from the static table and the cache, not from this value.
		/// </summary>
		public int ItemTemplateId { get; set; }

		/// <summary>
		/// Turns a view type back into a layout resource id by indexing the table. A value from
		/// GetItemViewType is always a valid position, so that path returns the row's layout
		/// directly. For example, view type 5 yields the delete cell layout. Values that are not
		/// positions in the table fall through to the catch block below.
		/// </summary>
		public virtual int GetItemLayoutId(int fromViewType)
		{
			// The catch takes any exception, but the table lookup is the only statement inside
			// that can fail. In practice, the catch therefore handles view types that are not
			// positions in the table.
			try
			{
				// ItemsLookup is declared as IList but holds a List, whose indexer throws
				// ArgumentOutOfRangeException for any index below zero or at or past Count instead
				// of returning a default. That exception is what sends an unknown view type into
				// the catch.
				return ItemsLookup[fromViewType].ItemTemplateId;
			}
			catch (Exception ex)
			{
				// A positive value outside the table is returned unchanged as the layout id, so a
				// value that is already a layout resource id passes straight through. With the
				// table as listed, zero always indexes the first row and never reaches this
				// branch. A negative value such as -1 makes the lookup throw and lands here, and
				// is rethrown as InvalidOperationException with the original error kept as the
				// inner exception.
				if (fromViewType > 0)
					return fromViewType;
				else
					throw new InvalidOperationException("Could not lookup fromViewType", ex);
			}
		}

		/// <summary>
		/// Holds, per runtime type, the table position found by GetItemViewType, so the linear
		/// search over the table runs only for the first item of each type. It is static, so all
		/// selector instances share it and it fills up over the life of the process. Entries are
		/// never removed, which assumes the table's rows do not move once lookups have begun. A
		/// type missing from the table never gets an entry, because the search throws before the
		/// store.
		/// </summary>
		static readonly Dictionary<Type, int> IndexLookupCache = new Dictionary<Type, int>();

		/// <summary>
		/// Reports the view type for a bound item as the position of its row in the table. The
		/// result is always a valid index into ItemsLookup, which is what lets GetItemLayoutId
		/// resolve it without falling back. For example, an OrderCellViewModel item yields the
		/// position of the order row entry, and passing that position to GetItemLayoutId returns
		/// template_cell_order_row.
		/// </summary>
		public virtual int GetItemViewType(object forItemObject)
		{
			// GetType gives the runtime class, not the element type of the bound collection. Items
			// held in a list typed by a base class are therefore still matched by their concrete
			// class. A null item fails here with NullReferenceException before any lookup.
			var objectType = forItemObject.GetType();

			// Only the first item seen of a given type triggers the search below; every later item
			// of that type goes straight to the stored value.
			if (!IndexLookupCache.ContainsKey(objectType))
			{
				// First returns the earliest row whose type is exactly objectType, and throws
				// InvalidOperationException if there is none. An unmapped view model therefore
				// fails here, when its view type is requested, rather than later at inflation.
				// IndexOf then searches the list for that same Item instance. Because Item
				// compares by reference, IndexOf lands on the row First returned, giving the
				// earliest position even when the type is listed twice.
				IndexLookupCache[objectType] = ItemsLookup.IndexOf(ItemsLookup.First(item => item.ViewModelType == objectType));
			}

			// Both the first call and every later call for a type read the value from the cache.
			// Each item of that type therefore gets the same stored index for the life of the
			// process.
			return IndexLookupCache[objectType];
		}
	}
}
