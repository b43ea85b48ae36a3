#pragma warning disable 1591

namespace Solvonix.Droid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public partial class Id
		{
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			public const int abc_config_activityDefaultDur = 2131427328;
			
			public const int abc_config_activityShortDur = 2131427329;
			
			public const int app_bar_elevation_anim_duration = 2131427330;
			
			public const int bottom_sheet_slide_duration = 2131427331;
			
			public const int cancel_button_image_alpha = 2131427332;
			
			public const int config_navAnimTime = 2131427333;
			
			public const int config_tooltipAnimTime = 2131427334;
			
			public const int design_snackbar_text_max_lines = 2131427335;
			
			public const int design_tab_indicator_anim_duration_ms = 2131427336;
			
			public const int google_play_services_version = 2131427337;
			
			public const int hide_password_duration = 2131427338;
			
			public const int item_columns = 2131427339;
			
			public const int mtrl_badge_max_character_count = 2131427340;
			
			public const int mtrl_btn_anim_delay_ms = 2131427341;
			
			public const int mtrl_btn_anim_duration_ms = 2131427342;
			
			public const int mtrl_calendar_header_orientation = 2131427343;
			
			public const int mtrl_calendar_selection_text_lines = 2131427344;
			
			public const int mtrl_calendar_year_selector_span = 2131427345;
			
			public const int mtrl_card_anim_delay_ms = 2131427346;
			
			public const int mtrl_card_anim_duration_ms = 2131427347;
			
			public const int mtrl_chip_anim_duration = 2131427348;
			
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427349;
			
			public const int show_password_duration = 2131427350;
			
			public const int status_bar_notification_info_maxnum = 2131427351;
			
			public const int ua_iam_banner_animation_duration = 2131427352;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}

		public class Interpolator
		{
			
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			public const int fast_out_slow_in = 2131492870;
			
			public const int mtrl_fast_out_linear_in = 2131492871;
			
			public const int mtrl_fast_out_slow_in = 2131492872;
			
			public const int mtrl_linear = 2131492873;
			
			public const int mtrl_linear_out_slow_in = 2131492874;
			
			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator()
			{
			}
		}
		
		public partial class Layout
		{
			
			public const int abc_action_bar_title_item = 2131558400;
			
			public const int abc_action_bar_up_container = 2131558401;
			
			public const int abc_action_menu_item_layout = 2131558402;
			
			public const int abc_action_menu_layout = 2131558403;
			
			public const int abc_action_mode_bar = 2131558404;
			
			public const int abc_action_mode_close_item_material = 2131558405;
			
			public const int abc_activity_chooser_view = 2131558406;
			
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			public const int abc_alert_dialog_material = 2131558409;
			
			public const int abc_alert_dialog_title_material = 2131558410;
			
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			public const int abc_dialog_title_material = 2131558412;
			
			public const int abc_expanded_menu_layout = 2131558413;
			
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			public const int abc_list_menu_item_icon = 2131558415;
			
			public const int abc_list_menu_item_layout = 2131558416;
			
			public const int abc_list_menu_item_radio = 2131558417;
			
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			public const int abc_popup_menu_item_layout = 2131558419;
			
			public const int abc_screen_content_include = 2131558420;
			
			public const int abc_screen_simple = 2131558421;
			
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			public const int abc_screen_toolbar = 2131558423;
			
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			public const int abc_search_view = 2131558425;
			
			public const int abc_select_dialog_material = 2131558426;
			
			public const int abc_tooltip = 2131558427;
			
			public const int add_on = 2131558428;
			
			public const int BottomTabLayout = 2131558429;
			
			public const int browser_actions_context_menu_page = 2131558430;
			
			public const int browser_actions_context_menu_row = 2131558431;
			
			public const int button_cancel = 2131558432;
			
			public const int button_reset = 2131558433;
			
			public const int CameraFragment = 2131558434;
			
			public const int cell_add = 2131558435;
			
			public const int cell_addon_product = 2131558439;
			
			public const int cell_address = 2131558440;
			
			public const int cell_add_gift_card = 2131558436;
			
			public const int cell_add_item_back = 2131558437;
			
			public const int cell_add_pet = 2131558438;
			
			public const int cell_asset = 2131558441;
			
			public const int cell_banner_image = 2131558442;
			
			public const int cell_blank = 2131558443;
			
			public const int cell_bopus_pickup_person = 2131558444;
			
			public const int cell_buy_again = 2131558445;
			
			public const int cell_buy_again_slider = 2131558446;
			
			public const int cell_call_store = 2131558447;
			
			public const int cell_cancel = 2131558448;
			
			public const int cell_card = 2131558449;
			
			public const int cell_cart_item = 2131558450;
			
			public const int cell_cart_personalized_item = 2131558451;
			
			public const int cell_check = 2131558452;
			
			public const int cell_checkbox_entry = 2131558453;
			
			public const int cell_checkout_account = 2131558454;
			
			public const int cell_checkout_payment = 2131558455;
			
			public const int cell_complete_care_alert = 2131558456;
			
			public const int cell_complete_care_button = 2131558457;
			
			public const int cell_complete_care_carousel = 2131558458;
			
			public const int cell_complete_care_categories = 2131558459;
			
			public const int cell_complete_care_description = 2131558460;
			
			public const int cell_complete_care_family = 2131558461;
			
			public const int cell_complete_care_gradient = 2131558462;
			
			public const int cell_complete_care_grooming_details = 2131558463;
			
			public const int cell_complete_care_guest = 2131558464;
			
			public const int cell_complete_care_hz_rule = 2131558465;
			
			public const int cell_complete_care_item = 2131558466;
			
			public const int cell_complete_care_maintenance_mode = 2131558467;
			
			public const int cell_complete_care_show_more = 2131558468;
			
			public const int cell_complete_care_single = 2131558469;
			
			public const int cell_complete_care_subcategory_title = 2131558471;
			
			public const int cell_complete_care_sub_category = 2131558470;
			
			public const int cell_complete_care_title = 2131558472;
			
			public const int cell_complete_care_vertical_rule = 2131558473;
			
			public const int cell_confirmation_header = 2131558474;
			
			public const int cell_confirmation_order_summary = 2131558475;
			
			public const int cell_curbside_banner = 2131558476;
			
			public const int cell_customer_service = 2131558477;
			
			public const int cell_delete = 2131558478;
			
			public const int cell_delivery_instructions_entry = 2131558479;
			
			public const int cell_email = 2131558480;
			
			public const int cell_empty_cart = 2131558481;
			
			public const int cell_empty_pals_rewards = 2131558482;
			
			public const int cell_expand_pals_rewards = 2131558483;
			
			public const int cell_expiration_date = 2131558484;
			
			public const int cell_filter_check = 2131558485;
			
			public const int cell_filter_clear = 2131558486;
			
			public const int cell_filter_header = 2131558487;
			
			public const int cell_filter_radio = 2131558488;
			
			public const int cell_filter_rating = 2131558489;
			
			public const int cell_financing_options = 2131558490;
			
			public const int cell_food_club_coupon = 2131558491;
			
			public const int cell_food_club_coupons_header = 2131558492;
			
			public const int cell_food_club_find_qualifying_purchase = 2131558493;
			
			public const int cell_food_club_header = 2131558494;
			
			public const int cell_food_club_progress_tracking = 2131558495;
			
			public const int cell_food_club_qualifying_purchase = 2131558496;
			
			public const int cell_food_club_redeemed_coupon = 2131558497;
			
			public const int cell_food_club_redeemed_list = 2131558498;
			
			public const int cell_food_club_rewards_terms_and_conditions = 2131558499;
			
			public const int cell_food_club_summary = 2131558500;
			
			public const int cell_gift_card = 2131558501;
			
			public const int cell_gift_card_header = 2131558502;
			
			public const int cell_grooming_salon_hours = 2131558503;
			
			public const int cell_guest_profile = 2131558504;
			
			public const int cell_have_a_partners_account = 2131558505;
			
			public const int cell_header_title = 2131558506;
			
			public const int cell_holiday_hour = 2131558507;
			
			public const int cell_icon_detail = 2131558508;
			
			public const int cell_image_slider = 2131558509;
			
			public const int cell_image_slider_nav_dot_overlay = 2131558510;
			
			public const int cell_inbox = 2131558513;
			
			public const int cell_in_store_pickup_and_same_day_delivery_filter = 2131558511;
			
			public const int cell_in_store_pickup_filter = 2131558512;
			
			public const int cell_items_header = 2131558514;
			
			public const int cell_loading = 2131558515;
			
			public const int cell_location_suggestion = 2131558516;
			
			public const int cell_medium_icon_detail_with_seperator = 2131558517;
			
			public const int cell_mobile = 2131558518;
			
			public const int cell_my_pet = 2131558519;
			
			public const int cell_my_store = 2131558520;
			
			public const int cell_my_store_banner = 2131558521;
			
			public const int cell_navigating_banner = 2131558522;
			
			public const int cell_navigating_image = 2131558523;
			
			public const int cell_offer_image = 2131558524;
			
			public const int cell_open_url = 2131558525;
			
			public const int cell_order_detail_bopus_store_info = 2131558526;
			
			public const int cell_order_detail_card_info = 2131558527;
			
			public const int cell_order_detail_heading = 2131558528;
			
			public const int cell_order_detail_label = 2131558529;
			
			public const int cell_order_detail_product = 2131558530;
			
			public const int cell_order_detail_shipping_and_billing = 2131558531;
			
			public const int cell_order_detail_subitem = 2131558532;
			
			public const int cell_order_detail_subtotal = 2131558533;
			
			public const int cell_order_detail_title = 2131558534;
			
			public const int cell_order_detail_totals = 2131558535;
			
			public const int cell_padded_entry = 2131558536;
			
			public const int cell_pals_perks_header = 2131558537;
			
			public const int cell_pals_perks_message = 2131558538;
			
			public const int cell_pals_perks_nutrition = 2131558539;
			
			public const int cell_pals_reward = 2131558540;
			
			public const int cell_pals_reward_header = 2131558541;
			
			public const int cell_pals_reward_offer = 2131558542;
			
			public const int cell_pals_rewards_progress = 2131558543;
			
			public const int cell_password_confirm = 2131558544;
			
			public const int cell_payment = 2131558545;
			
			public const int cell_pet_image_select = 2131558546;
			
			public const int cell_pet_selector = 2131558547;
			
			public const int cell_pet_selector_controls = 2131558548;
			
			public const int cell_pet_selector_edit = 2131558549;
			
			public const int cell_pet_summary = 2131558550;
			
			public const int cell_pet_type_select = 2131558551;
			
			public const int cell_pick_type_selection = 2131558552;
			
			public const int cell_product = 2131558553;
			
			public const int cell_product_add_to_cart = 2131558554;
			
			public const int cell_product_attribute = 2131558555;
			
			public const int cell_product_collection = 2131558556;
			
			public const int cell_product_discontinued = 2131558557;
			
			public const int cell_product_entry = 2131558558;
			
			public const int cell_product_featured_collection = 2131558559;
			
			public const int cell_product_image = 2131558560;
			
			public const int cell_product_info = 2131558561;
			
			public const int cell_product_list_filter_sort = 2131558562;
			
			public const int cell_product_out_of_stock = 2131558563;
			
			public const int cell_product_picker = 2131558564;
			
			public const int cell_product_quantity = 2131558565;
			
			public const int cell_product_rating = 2131558566;
			
			public const int cell_product_rx_fulfillment = 2131558567;
			
			public const int cell_product_shipping = 2131558568;
			
			public const int cell_product_slider = 2131558569;
			
			public const int cell_product_slider_collection = 2131558570;
			
			public const int cell_product_store_locator = 2131558571;
			
			public const int cell_product_vet_rx = 2131558572;
			
			public const int cell_profile_summary = 2131558573;
			
			public const int cell_promo_code = 2131558574;
			
			public const int cell_promo_code_entry = 2131558575;
			
			public const int cell_promotion_banner = 2131558576;
			
			public const int cell_qualifying_purchases = 2131558577;
			
			public const int cell_rd_apply_all_check = 2131558578;
			
			public const int cell_rd_pals_check = 2131558579;
			
			public const int cell_removed_cart_item = 2131558580;
			
			public const int cell_repeat_delivery_item = 2131558581;
			
			public const int cell_repeat_item_info = 2131558582;
			
			public const int cell_review = 2131558583;
			
			public const int cell_review_breakdown = 2131558584;
			
			public const int cell_review_star = 2131558585;
			
			public const int cell_reviews_sort = 2131558586;
			
			public const int cell_rx_add_edit_pet = 2131558587;
			
			public const int cell_rx_pet_error = 2131558588;
			
			public const int cell_rx_pet_info = 2131558589;
			
			public const int cell_rx_sign_in = 2131558590;
			
			public const int cell_rx_small_pet_info = 2131558591;
			
			public const int cell_rx_vet_clinic = 2131558592;
			
			public const int cell_same_day_terms_and_conditions = 2131558593;
			
			public const int cell_same_day_tip = 2131558594;
			
			public const int cell_saved_items = 2131558595;
			
			public const int cell_search_suggestion = 2131558596;
			
			public const int cell_section_header = 2131558597;
			
			public const int cell_secure_checkout = 2131558598;
			
			public const int cell_services_filter_controls = 2131558599;
			
			public const int cell_shipment_items = 2131558600;
			
			public const int cell_shipping = 2131558601;
			
			public const int cell_shipping_address = 2131558602;
			
			public const int cell_shipping_disclaimer = 2131558603;
			
			public const int cell_shipping_image = 2131558604;
			
			public const int cell_shipping_method_selection = 2131558605;
			
			public const int cell_shipping_speed = 2131558606;
			
			public const int cell_shop_category = 2131558607;
			
			public const int cell_shop_landing_category = 2131558608;
			
			public const int cell_shop_landing_category_image = 2131558609;
			
			public const int cell_shop_other_pets = 2131558610;
			
			public const int cell_shop_product_collection = 2131558611;
			
			public const int cell_shop_product_slider = 2131558612;
			
			public const int cell_shop_recent_slider = 2131558613;
			
			public const int cell_shop_top_rated = 2131558614;
			
			public const int cell_signin_register = 2131558615;
			
			public const int cell_simple_order = 2131558616;
			
			public const int cell_small_check_box_cell = 2131558617;
			
			public const int cell_sms_remove_number = 2131558618;
			
			public const int cell_spa_club_previous_reward = 2131558619;
			
			public const int cell_spa_club_punch = 2131558620;
			
			public const int cell_spa_club_punch_footer = 2131558621;
			
			public const int cell_spa_club_punch_header = 2131558622;
			
			public const int cell_space = 2131558623;
			
			public const int cell_static_data_selection = 2131558624;
			
			public const int cell_store_book_grooming = 2131558625;
			
			public const int cell_store_events = 2131558626;
			
			public const int cell_store_hour = 2131558627;
			
			public const int cell_store_hours = 2131558628;
			
			public const int cell_store_listing = 2131558629;
			
			public const int cell_store_location = 2131558630;
			
			public const int cell_store_service = 2131558631;
			
			public const int cell_store_services = 2131558632;
			
			public const int cell_terms_and_condtions = 2131558633;
			
			public const int cell_text = 2131558634;
			
			public const int cell_toggle = 2131558635;
			
			public const int cell_version = 2131558636;
			
			public const int cell_vertical_space = 2131558637;
			
			public const int cell_vet_summary = 2131558638;
			
			public const int cell_vetsource_vet_summary = 2131558639;
			
			public const int cell_video_asset = 2131558640;
			
			public const int cell_view_more = 2131558641;
			
			public const int cell_view_more_less = 2131558642;
			
			public const int cell_wh_reccomendations_header = 2131558643;
			
			public const int cell_wh_recommendation_action = 2131558644;
			
			public const int cell_whole_health_category = 2131558645;
			
			public const int cell_whole_health_category_detail = 2131558646;
			
			public const int cell_whole_health_recommendation = 2131558647;
			
			public const int cell_whole_health_title = 2131558648;
			
			public const int cell_your_orders_header = 2131558649;
			
			public const int cell_your_repeat_delivery = 2131558650;
			
			public const int counter_menu_item = 2131558651;
			
			public const int custom_dialog = 2131558652;
			
			public const int design_bottom_navigation_item = 2131558653;
			
			public const int design_bottom_sheet_dialog = 2131558654;
			
			public const int design_layout_snackbar = 2131558655;
			
			public const int design_layout_snackbar_include = 2131558656;
			
			public const int design_layout_tab_icon = 2131558657;
			
			public const int design_layout_tab_text = 2131558658;
			
			public const int design_menu_item_action_area = 2131558659;
			
			public const int design_navigation_item = 2131558660;
			
			public const int design_navigation_item_header = 2131558661;
			
			public const int design_navigation_item_separator = 2131558662;
			
			public const int design_navigation_item_subheader = 2131558663;
			
			public const int design_navigation_menu = 2131558664;
			
			public const int design_navigation_menu_item = 2131558665;
			
			public const int design_text_input_end_icon = 2131558666;
			
			public const int design_text_input_start_icon = 2131558667;
			
			public const int edit_button = 2131558668;
			
			public const int entry_layout = 2131558669;
			
			public const int entry_layout_disabled = 2131558670;
			
			public const int entry_password_layout = 2131558671;
			
			public const int expand_button = 2131558672;
			
			public const int FallbackTabbarDoNotUse = 2131558673;
			
			public const int FallbackToolbarDoNotUse = 2131558674;
			
			public const int FlyoutContent = 2131558675;

			public const int fragment_account_creation = 2131558676;
			
			public const int fragment_address_detail = 2131558677;
			
			public const int fragment_asset_viewer = 2131558678;
			
			public const int fragment_barcode_entry = 2131558679;
			
			public const int fragment_barcode_scan_help = 2131558680;
			
			public const int fragment_base_container_fragment = 2131558681;
			
			public const int fragment_buy_again = 2131558682;
			
			public const int fragment_cart = 2131558683;

			public const int fragment_change_email = 2131558684;
			
			public const int fragment_checkout = 2131558685;
			
			public const int fragment_checkout_confirmation = 2131558686;
			
			public const int fragment_comingsoon = 2131558687;
			
			public const int fragment_complete_care = 2131558688;
			
			public const int fragment_complete_care_feedback = 2131558689;
			
			public const int fragment_complete_care_phone_entry = 2131558690;
			
			public const int fragment_connectaccountgoogle = 2131558691;
			
			public const int fragment_createaccountgoogle = 2131558692;
			
			public const int fragment_crop = 2131558693;
			
			public const int fragment_curbside_status = 2131558694;
			
			public const int fragment_edit_curbside_details = 2131558695;
			
			public const int fragment_edit_pet_profile = 2131558696;
			
			public const int fragment_edit_profile = 2131558697;
			
			public const int fragment_edit_zip_code = 2131558698;
			
			public const int fragment_email_lookup = 2131558699;
			
			public const int fragment_filter_list = 2131558700;
			
			public const int fragment_food_club_coupon_redemption = 2131558701;
			
			public const int fragment_food_club_learn_more = 2131558702;
			
			public const int fragment_food_club_not_seeing_purchases = 2131558703;
			
			public const int fragment_food_club_nutrition_rewards = 2131558704;
			
			public const int fragment_foodcoach = 2131558705;
			
			public const int fragment_forgot_password = 2131558706;
			
			public const int fragment_gift_card_entry = 2131558707;
			
			public const int fragment_grooming = 2131558708;
			
			public const int fragment_hospital_web_view = 2131558709;
			
			public const int fragment_inbox = 2131558710;
			
			public const int fragment_inbox_message_detail = 2131558711;
			
			public const int fragment_intro = 2131558712;
			
			public const int fragment_intro_add_pet_profile = 2131558713;
			
			public const int fragment_intro_step_1 = 2131558714;
			
			public const int fragment_intro_step_2 = 2131558715;
			
			public const int fragment_intro_step_3 = 2131558716;
			
			public const int fragment_intro_step_4 = 2131558717;
			
			public const int fragment_intro_step_5 = 2131558718;
			
			public const int fragment_list_add = 2131558719;
			
			public const int fragment_location_permission = 2131558720;
			
			public const int fragment_location_suggestions = 2131558721;
			
			public const int fragment_login = 2131558722;
			
			public const int fragment_membership = 2131558723;
			
			public const int fragment_modal_web_view = 2131558724;
			
			public const int fragment_name_and_phone_capture = 2131558725;
			
			public const int fragment_no_barcode_results = 2131558726;
			
			public const int fragment_not_seeing_punches = 2131558727;
			
			public const int fragment_order_history_list = 2131558728;
			
			public const int fragment_payment_detail = 2131558729;
			
			public const int fragment_pet_detail = 2131558730;
			
			public const int fragment_pet_selector_list = 2131558731;
			
			public const int fragment_pet_selector_list_edit = 2131558732;
			
			public const int fragment_pet_weight_selection = 2131558733;
			
			public const int fragment_solvonix_partner_login = 2131558734;
			
			public const int fragment_ptr_recycler_view = 2131558735;
			
			public const int fragment_recycler_view = 2131558736;
			
			public const int fragment_repeat_cadence = 2131558737;
			
			public const int fragment_repeat_delivery = 2131558738;
			
			public const int fragment_rx_info_main = 2131558739;
			
			public const int fragment_rx_info_vet_search = 2131558740;
			
			public const int fragment_rx_info_vet_select = 2131558741;
			
			public const int fragment_saved_items = 2131558742;
			
			public const int fragment_search = 2131558743;
			
			public const int fragment_services = 2131558744;
			
			public const int fragment_services_filter_list = 2131558745;
			
			public const int fragment_services_webview = 2131558746;
			
			public const int fragment_shop = 2131558747;
			
			public const int fragment_spa_club_coupon = 2131558748;
			
			public const int fragment_spa_club_punch_card = 2131558749;
			
			public const int fragment_store_locator = 2131558750;
			
			public const int fragment_terms_and_conditions = 2131558751;
			
			public const int fragment_user_request = 2131558752;
			
			public const int fragment_vet_detail = 2131558753;
			
			public const int fragment_vet_list = 2131558754;
			
			public const int fragment_zalrinix = 2131558755;
			
			public const int fragment_zalrinix_vets = 2131558756;
			
			public const int fragment_view_pager = 2131558757;
			
			public const int fragment_wag_services_legal = 2131558758;
			
			public const int fragment_wish_list_list = 2131558759;
			
			public const int image_frame = 2131558760;
			
			public const int inbox_button = 2131558761;
			
			public const int loading = 2131558762;
			
			public const int loadingimage = 2131558763;
			
			public const int loadingprogress = 2131558764;
			
			public const int make_default_button = 2131558765;
			
			public const int material_chip_input_combo = 2131558766;
			
			public const int material_clock_display = 2131558767;
			
			public const int material_clock_display_divider = 2131558768;
			
			public const int material_clock_period_toggle = 2131558769;
			
			public const int material_clock_period_toggle_land = 2131558770;
			
			public const int material_clockface_textview = 2131558771;
			
			public const int material_clockface_view = 2131558772;
			
			public const int material_radial_view_group = 2131558773;
			
			public const int material_textinput_timepicker = 2131558774;
			
			public const int material_time_chip = 2131558775;
			
			public const int material_time_input = 2131558776;
			
			public const int material_timepicker = 2131558777;
			
			public const int material_timepicker_dialog = 2131558778;
			
			public const int material_timepicker_textinput_display = 2131558779;
			
			public const int menu_button = 2131558780;

			public const int month_year_picker = 2131558781;
			
			public const int mtrl_alert_dialog = 2131558782;
			
			public const int mtrl_alert_dialog_actions = 2131558783;
			
			public const int mtrl_alert_dialog_title = 2131558784;
			
			public const int mtrl_alert_select_dialog_item = 2131558785;
			
			public const int mtrl_alert_select_dialog_multichoice = 2131558786;
			
			public const int mtrl_alert_select_dialog_singlechoice = 2131558787;
			
			public const int mtrl_calendar_day = 2131558788;
			
			public const int mtrl_calendar_day_of_week = 2131558789;
			
			public const int mtrl_calendar_days_of_week = 2131558790;
			
			public const int mtrl_calendar_horizontal = 2131558791;
			
			public const int mtrl_calendar_month = 2131558792;
			
			public const int mtrl_calendar_month_labeled = 2131558793;
			
			public const int mtrl_calendar_month_navigation = 2131558794;
			
			public const int mtrl_calendar_months = 2131558795;
			
			public const int mtrl_calendar_vertical = 2131558796;
			
			public const int mtrl_calendar_year = 2131558797;
			
			public const int mtrl_layout_snackbar = 2131558798;
			
			public const int mtrl_layout_snackbar_include = 2131558799;
			
			public const int mtrl_picker_actions = 2131558800;
			
			public const int mtrl_picker_dialog = 2131558801;
			
			public const int mtrl_picker_fullscreen = 2131558802;
			
			public const int mtrl_picker_header_dialog = 2131558803;
			
			public const int mtrl_picker_header_fullscreen = 2131558804;
			
			public const int mtrl_picker_header_selection_text = 2131558805;
			
			public const int mtrl_picker_header_title_text = 2131558806;
			
			public const int mtrl_picker_header_toggle = 2131558807;
			
			public const int mtrl_picker_text_input_date = 2131558808;
			
			public const int mtrl_picker_text_input_date_range = 2131558809;
			
			public const int notification_action = 2131558810;
			
			public const int notification_action_tombstone = 2131558811;
			
			public const int notification_media_action = 2131558812;
			
			public const int notification_media_cancel_action = 2131558813;
			
			public const int notification_template_big_media = 2131558814;
			
			public const int notification_template_big_media_custom = 2131558815;
			
			public const int notification_template_big_media_narrow = 2131558816;
			
			public const int notification_template_big_media_narrow_custom = 2131558817;
			
			public const int notification_template_custom_big = 2131558818;
			
			public const int notification_template_icon_group = 2131558819;
			
			public const int notification_template_lines_media = 2131558820;
			
			public const int notification_template_media = 2131558821;
			
			public const int notification_template_media_custom = 2131558822;
			
			public const int notification_template_part_chronometer = 2131558823;
			
			public const int notification_template_part_time = 2131558824;
			
			public const int preference = 2131558825;
			
			public const int preference_category = 2131558826;
			
			public const int preference_category_material = 2131558827;
			
			public const int preference_dialog_edittext = 2131558828;
			
			public const int preference_dropdown = 2131558829;
			
			public const int preference_dropdown_material = 2131558830;
			
			public const int preference_information = 2131558831;
			
			public const int preference_information_material = 2131558832;
			
			public const int preference_list_fragment = 2131558833;
			
			public const int preference_material = 2131558834;
			
			public const int preference_recyclerview = 2131558835;
			
			public const int preference_widget_checkbox = 2131558836;
			
			public const int preference_widget_seekbar = 2131558837;
			
			public const int preference_widget_seekbar_material = 2131558838;
			
			public const int preference_widget_switch = 2131558839;
			
			public const int preference_widget_switch_compat = 2131558840;
			
			public const int RootLayout = 2131558841;
			
			public const int save_button = 2131558842;
			
			public const int save_button_disabled = 2131558843;
			
			public const int select_dialog_item_material = 2131558844;
			
			public const int select_dialog_multichoice_material = 2131558845;
			
			public const int select_dialog_singlechoice_material = 2131558846;
			
			public const int ShellContent = 2131558847;
			
			public const int sign_in_button = 2131558848;
			
			public const int skip_button = 2131558849;
			
			public const int spa_club_punch_card_header = 2131558850;
			
			public const int spinner_pet_type_item = 2131558851;
			
			public const int spinner_pet_type_item_dropdown = 2131558852;
			
			public const int support_simple_spinner_dropdown_item = 2131558853;
			
			public const int Tabbar = 2131558854;

			public const int test_action_chip = 2131558855;
			
			public const int test_chip_zero_corner_radius = 2131558856;
			
			public const int test_design_checkbox = 2131558857;
			
			public const int test_design_radiobutton = 2131558858;
			
			public const int test_reflow_chipgroup = 2131558859;
			
			public const int test_toolbar = 2131558860;
			
			public const int test_toolbar_custom_background = 2131558861;
			
			public const int test_toolbar_elevation = 2131558862;
			
			public const int test_toolbar_surface = 2131558863;
			
			public const int text_view_with_line_height_from_appearance = 2131558864;
			
			public const int text_view_with_line_height_from_layout = 2131558865;
			
			public const int text_view_with_line_height_from_style = 2131558866;
			
			public const int text_view_with_theme_line_height = 2131558867;
			
			public const int text_view_without_line_height = 2131558868;
			
			public const int Toolbar = 2131558869;
			
			public const int ua_activity_wallet_loading = 2131558870;
			
			public const int ua_fragment_mc = 2131558871;
			
			public const int ua_fragment_message = 2131558872;
			
			public const int ua_fragment_message_list = 2131558873;
			
			public const int ua_fragment_no_message_selected = 2131558874;
			
			public const int ua_iam_banner_bottom = 2131558875;
			
			public const int ua_iam_banner_button = 2131558876;
			
			public const int ua_iam_banner_content_left_media = 2131558877;
			
			public const int ua_iam_banner_content_right_media = 2131558878;
			
			public const int ua_iam_banner_top = 2131558879;
			
			public const int ua_iam_fullscreen_button = 2131558880;
			
			public const int ua_iam_fullscreen_header_body_media = 2131558881;
			
			public const int ua_iam_fullscreen_header_media_body = 2131558882;
			
			public const int ua_iam_fullscreen_media_header_body = 2131558883;
			
			public const int ua_iam_html = 2131558884;
			
			public const int ua_iam_html_fullscreen = 2131558885;
			
			public const int ua_iam_modal = 2131558886;
			
			public const int ua_iam_modal_button = 2131558887;
			
			public const int ua_iam_modal_fullscreen = 2131558888;
			
			public const int ua_iam_modal_header_body_media = 2131558889;
			
			public const int ua_iam_modal_header_media_body = 2131558890;
			
			public const int ua_iam_modal_media_header_body = 2131558891;
			
			public const int ua_item_mc = 2131558892;
			
			public const int ua_item_mc_content = 2131558893;
			
			public const int ua_item_mc_icon_content = 2131558894;
			
			public const int view_fragment_container = 2131558895;
			
			public const int view_image_progress_bar = 2131558896;
			
			public const int view_launch_view = 2131558897;
			
			public const int view_no_connection = 2131558898;
			
			public const int view_paypal_container = 2131558899;
			
			public const int view_progress = 2131558900;
			
			public const int view_progress_bar = 2131558901;
			
			public const int view_pushnotifications_permissions = 2131558902;
			
			public const int view_rd_corner_image = 2131558903;
			
			public const int view_scanner_overlay = 2131558904;
			
			public const int view_splash_view = 2131558905;
			
			public const int view_store_info_window = 2131558906;
			
			public const int view_tab = 2131558907;
			
			public const int view_tabs_activity = 2131558908;
			
			public const int view_video_player = 2131558909;
			
			public const int xf_container = 2131558910;
			
			public const int xf_error_container = 2131558911;
			
			public const int zxingscanneractivitylayout = 2131558912;
			
			public const int zxingscannerfragmentlayout = 2131558913;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Menu
		{
			
			public const int menu_add = 2131623936;
			
			public const int menu_cancel = 2131623937;
			
			public const int menu_delete = 2131623938;
			
			public const int menu_edit = 2131623939;
			
			public const int menu_filter = 2131623940;
			
			public const int menu_make_default = 2131623941;
			
			public const int menu_product_list = 2131623942;
			
			public const int menu_profile_cart = 2131623943;
			
			public const int menu_save = 2131623944;
			
			public const int menu_save_disabled = 2131623945;
			
			public const int menu_scan_and_search = 2131623946;
			
			public const int menu_search = 2131623947;
			
			public const int menu_search_save = 2131623948;
			
			public const int menu_sign_in = 2131623949;
			
			public const int menu_skip = 2131623950;

			public const int ua_mc_action_mode = 2131623951;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Plurals
		{
			
			public const int mtrl_badge_content_description = 2131755008;
			
			public const int ua_selected_count = 2131755009;
			
			static Plurals()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals()
			{
			}
		}
		
		public class Mipmap
		{
			
			public const int ic_launcher = 2131689472;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class Raw
		{
			
			public const int ua_blank_favicon = 2131820544;
			
			public const int ua_native_bridge = 2131820545;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
	}
}
#pragma warning restore 1591
