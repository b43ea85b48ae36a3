#pragma warning disable 1591

namespace Solvonix.Droid {
	public partial class Resource {
		
		public partial class Drawable {
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131230726;
			
			public const int abc_action_bar_item_background_material = 2131230727;
			
			public const int abc_btn_borderless_material = 2131230728;
			
			public const int abc_btn_check_material = 2131230729;
			
			public const int abc_btn_check_material_anim = 2131230730;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2131230731;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2131230732;
			
			public const int abc_btn_colored_material = 2131230733;
			
			public const int abc_btn_default_mtrl_shape = 2131230734;
			
			public const int abc_btn_radio_material = 2131230735;
			
			public const int abc_btn_radio_material_anim = 2131230736;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2131230737;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2131230738;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131230739;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131230740;
			
			public const int abc_cab_background_internal_bg = 2131230741;
			
			public const int abc_cab_background_top_material = 2131230742;
			
			public const int abc_cab_background_top_mtrl_alpha = 2131230743;
			
			public const int abc_control_background_material = 2131230744;
			
			public const int abc_dialog_material_background = 2131230745;
			
			public const int abc_edit_text_material = 2131230746;
			
			public const int abc_ic_ab_back_material = 2131230747;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2131230748;
			
			public const int abc_ic_clear_material = 2131230749;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131230750;
			
			public const int abc_ic_go_search_api_material = 2131230751;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131230752;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2131230753;
			
			public const int abc_ic_menu_overflow_material = 2131230754;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131230755;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131230756;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2131230757;
			
			public const int abc_ic_search_api_material = 2131230758;
			
			public const int abc_ic_voice_search_api_material = 2131230759;
			
			public const int abc_item_background_holo_dark = 2131230760;
			
			public const int abc_item_background_holo_light = 2131230761;
			
			public const int abc_list_divider_material = 2131230762;
			
			public const int abc_list_divider_mtrl_alpha = 2131230763;
			
			public const int abc_list_focused_holo = 2131230764;
			
			public const int abc_list_longpressed_holo = 2131230765;
			
			public const int abc_list_pressed_holo_dark = 2131230766;
			
			public const int abc_list_pressed_holo_light = 2131230767;
			
			public const int abc_list_selector_background_transition_holo_dark = 2131230768;
			
			public const int abc_list_selector_background_transition_holo_light = 2131230769;
			
			public const int abc_list_selector_disabled_holo_dark = 2131230770;
			
			public const int abc_list_selector_disabled_holo_light = 2131230771;
			
			public const int abc_list_selector_holo_dark = 2131230772;
			
			public const int abc_list_selector_holo_light = 2131230773;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131230774;
			
			public const int abc_popup_background_mtrl_mult = 2131230775;
			
			public const int abc_ratingbar_indicator_material = 2131230776;
			
			public const int abc_ratingbar_material = 2131230777;
			
			public const int abc_ratingbar_small_material = 2131230778;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2131230779;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131230780;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131230781;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2131230782;
			
			public const int abc_scrubber_track_mtrl_alpha = 2131230783;
			
			public const int abc_seekbar_thumb_material = 2131230784;
			
			public const int abc_seekbar_tick_mark_material = 2131230785;
			
			public const int abc_seekbar_track_material = 2131230786;
			
			public const int abc_spinner_mtrl_am_alpha = 2131230787;
			
			public const int abc_spinner_textfield_background_material = 2131230788;
			
			public const int abc_star_black_48dp = 2131230789;
			
			public const int abc_star_half_black_48dp = 2131230790;
			
			public const int abc_switch_thumb_material = 2131230791;
			
			public const int abc_switch_track_mtrl_alpha = 2131230792;
			
			public const int abc_tab_indicator_material = 2131230793;
			
			public const int abc_tab_indicator_mtrl_alpha = 2131230794;
			
			public const int abc_textfield_activated_mtrl_alpha = 2131230799;
			
			public const int abc_textfield_default_mtrl_alpha = 2131230800;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2131230801;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2131230802;
			
			public const int abc_textfield_search_material = 2131230803;
			
			public const int abc_text_cursor_material = 2131230795;
			
			public const int abc_text_select_handle_left_mtrl = 2131230796;
			
			public const int abc_text_select_handle_middle_mtrl = 2131230797;
			
			public const int abc_text_select_handle_right_mtrl = 2131230798;
			
			public const int abc_vector_test = 2131230804;
			
			public const int avd_hide_password = 2131230805;
			
			public const int avd_show_password = 2131230806;
			
			public const int background_splash = 2131230807;
			
			public const int badge_background_drawable = 2131230808;
			
			public const int badge_red_background_drawable = 2131230809;
			
			public const int bell_icon = 2131230810;
			
			public const int bg_big_white_spinner = 2131230811;
			
			public const int bg_cc_alert = 2131230812;
			
			public const int bg_cc_subcategory_active = 2131230813;
			
			public const int bg_cc_subcategory_alert = 2131230814;
			
			public const int bg_cc_subcategory_inactive = 2131230815;
			
			public const int bg_dashed_line = 2131230816;
			
			public const int bg_dashed_rounded_corners = 2131230817;
			
			public const int bg_drawable_repeat = 2131230818;
			
			public const int bg_error_rounded_corners = 2131230819;
			
			public const int bg_food_club_summary = 2131230820;
			
			public const int bg_line_dark_gray = 2131230821;
			
			public const int bg_outline_charcoal = 2131230822;
			
			public const int bg_rounded_corner_dark_red = 2131230829;
			
			public const int bg_round_corner_dark_blue = 2131230823;
			
			public const int bg_round_corner_light_blue = 2131230824;
			
			public const int bg_round_corner_shadow = 2131230825;
			
			public const int bg_round_corner_shadow_clear = 2131230826;
			
			public const int bg_round_corner_shadow_disabled = 2131230827;
			
			public const int bg_round_corner_white_blue_border = 2131230828;
			
			public const int bg_spa_club_coupon_text = 2131230830;
			
			public const int bg_square_corner_gray_border = 2131230831;
			
			public const int bg_whole_health_category_cell = 2131230832;
			
			public const int btn_add = 2131230833;
			
			public const int btn_add_disabled = 2131230834;
			
			public const int btn_add_pet_all = 2131230835;
			
			public const int btn_add_pet_plus = 2131230836;
			
			public const int btn_add_pet_tags = 2131230837;
			
			public const int btn_arrow_back = 2131230838;
			
			public const int btn_arrow_down = 2131230839;
			
			public const int btn_arrow_down_gray = 2131230840;
			
			public const int btn_arrow_forward = 2131230841;
			
			public const int btn_arrow_forward_disabled = 2131230842;
			
			public const int btn_arrow_up = 2131230843;
			
			public const int btn_arrow_updown = 2131230846;
			
			public const int btn_arrow_up_gray = 2131230844;
			
			public const int btn_arrow_up_white = 2131230845;
			
			public const int btn_checkbox_checked_mtrl = 2131230847;
			
			public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131230848;
			
			public const int btn_checkbox_unchecked_mtrl = 2131230849;
			
			public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131230850;
			
			public const int btn_directions = 2131230851;
			
			public const int btn_hdr_add = 2131230852;
			
			public const int btn_hdr_edit = 2131230853;
			
			public const int btn_hdr_save = 2131230854;
			
			public const int btn_paused = 2131230855;
			
			public const int btn_radio_empty = 2131230856;
			
			public const int btn_radio_filled = 2131230857;
			
			public const int btn_radio_filled_blue = 2131230858;
			
			public const int btn_radio_filled_teal = 2131230859;
			
			public const int btn_radio_off_mtrl = 2131230860;
			
			public const int btn_radio_off_to_on_mtrl_animation = 2131230861;
			
			public const int btn_radio_on_mtrl = 2131230862;
			
			public const int btn_radio_on_to_off_mtrl_animation = 2131230863;
			
			public const int btn_recenter = 2131230864;
			
			public const int btn_subtract = 2131230865;
			
			public const int btn_subtract_disabled = 2131230866;
			
			public const int btn_X = 2131230867;
			
			public const int button_option_selected = 2131230868;
			
			public const int button_option_unselected = 2131230869;
			
			public const int button_rounded_solid_blue = 2131230872;
			
			public const int button_rounded_transparent = 2131230873;
			
			public const int button_round_transparent_blue_border = 2131230870;
			
			public const int button_round_transparent_white_border = 2131230871;
			
			public const int button_transparent = 2131230874;
			
			public const int cell_pals_perks_nutrition = 2131230875;
			
			public const int circular_mask = 2131230876;
			
			public const int common_full_open_on_phone = 2131230877;
			
			public const int common_google_signin_btn_icon_dark = 2131230878;
			
			public const int common_google_signin_btn_icon_dark_focused = 2131230879;
			
			public const int common_google_signin_btn_icon_dark_normal = 2131230880;
			
			public const int common_google_signin_btn_icon_dark_normal_background = 2131230881;
			
			public const int common_google_signin_btn_icon_disabled = 2131230882;
			
			public const int common_google_signin_btn_icon_light = 2131230883;
			
			public const int common_google_signin_btn_icon_light_focused = 2131230884;
			
			public const int common_google_signin_btn_icon_light_normal = 2131230885;
			
			public const int common_google_signin_btn_icon_light_normal_background = 2131230886;
			
			public const int common_google_signin_btn_text_dark = 2131230887;
			
			public const int common_google_signin_btn_text_dark_focused = 2131230888;
			
			public const int common_google_signin_btn_text_dark_normal = 2131230889;
			
			public const int common_google_signin_btn_text_dark_normal_background = 2131230890;
			
			public const int common_google_signin_btn_text_disabled = 2131230891;
			
			public const int common_google_signin_btn_text_light = 2131230892;
			
			public const int common_google_signin_btn_text_light_focused = 2131230893;
			
			public const int common_google_signin_btn_text_light_normal = 2131230894;
			
			public const int common_google_signin_btn_text_light_normal_background = 2131230895;
			
			public const int curbside_complete = 2131230896;
			
			public const int curbside_im_here = 2131230897;
			
			public const int curbside_on_my_way = 2131230898;
			
			public const int delete_icon = 2131230899;
			
			public const int design_bottom_navigation_item_background = 2131230900;
			
			public const int design_fab_background = 2131230901;
			
			public const int design_ic_visibility = 2131230902;
			
			public const int design_ic_visibility_off = 2131230903;
			
			public const int design_password_eye = 2131230904;
			
			public const int design_snackbar_background = 2131230905;
			
			public const int dot = 2131230906;
			
			public const int dropdown_big_arrow = 2131230907;
			
			public const int edit_text_bg_selector = 2131230908;
			
			public const int empty_purchases = 2131230909;
			
			public const int googleg_disabled_color_18 = 2131230910;
			
			public const int googleg_standard_color_18 = 2131230911;
			
			public const int icon_Search_DarkGray = 2131231174;
			
			public const int ic_account_badge_bottom_nav = 2131230912;
			
			public const int ic_account_badge_bottom_nav_selected = 2131230913;
			
			public const int ic_account_bottom_nav = 2131230914;
			
			public const int ic_account_bottom_nav_selected = 2131230915;
			
			public const int ic_action_stop_quavilia_presence_service = 2131230916;
			
			public const int ic_activity_extremely_cat = 2131230917;
			
			public const int ic_activity_extremely_dog = 2131230918;
			
			public const int ic_activity_extremely_mark_cat = 2131230919;
			
			public const int ic_activity_extremely_mark_dog = 2131230920;
			
			public const int ic_activity_lazy_cat = 2131230921;
			
			public const int ic_activity_lazy_dog = 2131230922;
			
			public const int ic_activity_lazy_mark_cat = 2131230923;
			
			public const int ic_activity_lazy_mark_dog = 2131230924;
			
			public const int ic_activity_normal_cat = 2131230925;
			
			public const int ic_activity_normal_dog = 2131230926;
			
			public const int ic_activity_normal_mark_cat = 2131230927;
			
			public const int ic_activity_normal_mark_dog = 2131230928;
			
			public const int ic_activity_very_cat = 2131230929;
			
			public const int ic_activity_very_dog = 2131230930;
			
			public const int ic_activity_very_mark_cat = 2131230931;
			
			public const int ic_activity_very_mark_dog = 2131230932;
			
			public const int ic_addressBook = 2131230935;
			
			public const int ic_address_book = 2131230934;
			
			public const int ic_add_white = 2131230933;
			
			public const int ic_alert = 2131230936;
			
			public const int ic_alert_red = 2131230937;
			
			public const int ic_allorders = 2131230938;
			
			public const int ic_apple_pay = 2131230939;
			
			public const int ic_aquatics = 2131230940;
			
			public const int ic_arrow_down_24dp = 2131230941;
			
			public const int ic_avatar_profile = 2131230942;
			
			public const int ic_barcode = 2131230943;
			
			public const int ic_barcode_white = 2131230944;
			
			public const int ic_bird = 2131230945;
			
			public const int ic_buy_again = 2131230946;
			
			public const int ic_calendar = 2131230947;
			
			public const int ic_card_PalsRewards = 2131230948;
			
			public const int ic_cart = 2131230949;
			
			public const int ic_cart_bottom_nav = 2131230950;
			
			public const int ic_cart_bottom_nav_selected = 2131230951;
			
			public const int ic_cat = 2131230952;
			
			public const int ic_ccare_dental_care = 2131230965;
			
			public const int ic_ccare_fela_tick = 2131230966;
			
			public const int ic_ccare_food = 2131230967;
			
			public const int ic_ccare_gray_checkbox = 2131230968;
			
			public const int ic_ccare_green_checkbox = 2131230969;
			
			public const int ic_ccare_grooming = 2131230970;
			
			public const int ic_ccare_no_image = 2131230971;
			
			public const int ic_ccare_pettype_bird = 2131230972;
			
			public const int ic_ccare_pettype_cat = 2131230973;
			
			public const int ic_ccare_pettype_dog = 2131230974;
			
			public const int ic_ccare_pettype_fish = 2131230975;
			
			public const int ic_ccare_pettype_reptile = 2131230976;
			
			public const int ic_ccare_pettype_smallpet = 2131230977;
			
			public const int ic_ccare_toys = 2131230978;
			
			public const int ic_ccare_treat_chews = 2131230979;
			
			public const int ic_cc_add_new_pet = 2131230953;
			
			public const int ic_cc_add_new_pet_white = 2131230954;
			
			public const int ic_CC_AmEx_color = 2131230955;
			
			public const int ic_CC_AmEx_gray = 2131230956;
			
			public const int ic_CC_Discover_color = 2131230957;
			
			public const int ic_CC_Discover_gray = 2131230958;
			
			public const int ic_CC_Master_color = 2131230959;
			
			public const int ic_CC_Master_gray = 2131230960;
			
			public const int ic_CC_PayPal_color = 2131230961;
			
			public const int ic_CC_PayPal_gray = 2131230962;
			
			public const int ic_CC_Visa_color = 2131230963;
			
			public const int ic_CC_Visa_gray = 2131230964;
			
			public const int ic_check = 2131230980;
			
			public const int ic_checkbox = 2131230982;
			
			public const int ic_checkbox_empty = 2131230983;
			
			public const int ic_checkbox_filled = 2131230984;
			
			public const int ic_check_blue = 2131230981;
			
			public const int ic_clock = 2131230985;
			
			public const int ic_clock_black_24dp = 2131230986;
			
			public const int ic_close_small = 2131230987;
			
			public const int ic_comm_pref = 2131230988;
			
			public const int ic_comm_prefs = 2131230989;
			
			public const int ic_confirmation_check = 2131230990;
			
			public const int ic_curbside_car = 2131230991;
			
			public const int ic_curbside_car_white = 2131230992;
			
			public const int ic_customer_home_location = 2131230993;
			
			public const int ic_delete_white = 2131230994;
			
			public const int ic_delivery_person_location = 2131230995;
			
			public const int ic_dog = 2131230996;
			
			public const int ic_dogTraining = 2131230997;
			
			public const int ic_email = 2131230998;
			
			public const int ic_error = 2131230999;
			
			public const int ic_errorstatus = 2131231000;
			
			public const int ic_favoriteStar = 2131231001;
			
			public const int ic_fish = 2131231002;
			
			public const int ic_foodclub = 2131231003;
			
			public const int ic_freeSample = 2131231005;
			
			public const int ic_free_shipping = 2131231004;
			
			public const int ic_fullServiceGrooming = 2131231006;
			
			public const int ic_get_rewarded = 2131231007;
			
			public const int ic_GiftCard_color = 2131231008;
			
			public const int ic_GiftCard_gray = 2131231009;
			
			public const int ic_grooming = 2131231010;
			
			public const int ic_grooming_calendar_bottom_nav = 2131231011;
			
			public const int ic_grooming_calendar_bottom_nav_selected = 2131231012;
			
			public const int ic_grooming_spa_club_rewards = 2131231013;
			
			public const int ic_home_bottom_nav = 2131231014;
			
			public const int ic_home_bottom_nav_selected = 2131231015;
			
			public const int ic_inbox = 2131231016;
			
			public const int ic_info = 2131231017;
			
			public const int ic_inStore = 2131231018;
			
			public const int ic_keyboard_black_24dp = 2131231019;
			
			public const int ic_launcher = 2131231020;
			
			public const int ic_locate = 2131231021;
			
			public const int ic_location_favorite = 2131231022;
			
			public const int ic_location_large = 2131231023;
			
			public const int ic_location_solvonix = 2131231024;
			
			public const int ic_location_unleashed = 2131231025;
			
			public const int ic_lock = 2131231026;
			
			public const int ic_lock_blue = 2131231027;
			
			public const int ic_logout = 2131231028;
			
			public const int ic_map_store_pin = 2131231029;
			
			public const int ic_menu_barcode = 2131231030;
			
			public const int ic_menu_barcode_white_new = 2131231031;
			
			public const int ic_menu_cart = 2131231032;
			
			public const int ic_menu_search_white_new = 2131231033;
			
			public const int ic_minus_collapse = 2131231034;
			
			public const int ic_mtrl_checked_circle = 2131231035;
			
			public const int ic_mtrl_chip_checked_black = 2131231036;
			
			public const int ic_mtrl_chip_checked_circle = 2131231037;
			
			public const int ic_mtrl_chip_close_circle = 2131231038;
			
			public const int ic_multiple_accounts = 2131231039;
			
			public const int ic_mystore_map_pin = 2131231046;
			
			public const int ic_my_store = 2131231040;
			
			public const int ic_my_store_charcoal = 2131231041;
			
			public const int ic_my_store_navy = 2131231042;
			
			public const int ic_my_store_white = 2131231043;
			
			public const int ic_my_store_white_old = 2131231044;
			
			public const int ic_my_vet = 2131231045;
			
			public const int ic_notepad = 2131231047;
			
			public const int ic_notification = 2131231048;
			
			public const int ic_notifications = 2131231049;
			
			public const int ic_noVet = 2131231050;
			
			public const int ic_nutrition = 2131231051;
			
			public const int ic_nutrition_plain = 2131231052;
			
			public const int ic_orders = 2131231053;
			
			public const int ic_overdue_expire = 2131231054;
			
			public const int ic_pagination_active = 2131231055;
			
			public const int ic_pagination_inactive = 2131231056;
			
			public const int ic_pals_pricing = 2131231057;
			
			public const int ic_pals_rewards = 2131231058;
			
			public const int ic_paw_blue = 2131231059;
			
			public const int ic_paw_white = 2131231060;
			
			public const int ic_solvonixNow = 2131231061;
			
			public const int ic_SolvonixPay_color = 2131231062;
			
			public const int ic_SolvonixPay_gray = 2131231063;
			
			public const int ic_pets_bottom_nav = 2131231064;
			
			public const int ic_pets_bottom_nav_selected = 2131231065;
			
			public const int ic_phone = 2131231066;
			
			public const int ic_play = 2131231067;
			
			public const int ic_plus_expand = 2131231068;
			
			public const int ic_profile_selected = 2131231069;
			
			public const int ic_profile_unselected = 2131231070;
			
			public const int ic_rd_account = 2131231071;
			
			public const int ic_rd_circle = 2131231072;
			
			public const int ic_repeatDelivery_icon = 2131231075;
			
			public const int ic_repeatDelivery_selected = 2131231076;
			
			public const int ic_repeatDelivery_unselected = 2131231077;
			
			public const int ic_repeat_delivery_bottom_nav = 2131231073;
			
			public const int ic_repeat_delivery_bottom_nav_selected = 2131231074;
			
			public const int ic_reptile = 2131231078;
			
			public const int ic_reviewStars_empty = 2131231079;
			
			public const int ic_reviewStars_filled = 2131231080;
			
			public const int ic_reviewStars_half = 2131231081;
			
			public const int ic_rewards_indicator_bg = 2131231083;
			
			public const int ic_reward_circle = 2131231082;
			
			public const int ic_rx_diet = 2131231084;
			
			public const int ic_rx_icon = 2131231085;
			
			public const int ic_rx_info = 2131231086;
			
			public const int ic_sale = 2131231087;
			
			public const int ic_scan = 2131231089;
			
			public const int ic_scan_blue = 2131231090;
			
			public const int ic_scissors_cyan = 2131231091;
			
			public const int ic_sc_calendar = 2131231088;
			
			public const int ic_search_selected = 2131231092;
			
			public const int ic_search_unselected = 2131231093;
			
			public const int ic_secure_blue = 2131231094;
			
			public const int ic_secure_white = 2131231095;
			
			public const int ic_selfService = 2131231096;
			
			public const int ic_settings = 2131231097;
			
			public const int ic_shipment = 2131231098;
			
			public const int ic_shipping_truck_green = 2131231099;
			
			public const int ic_shipsBy = 2131231101;
			
			public const int ic_ships_by = 2131231100;
			
			public const int ic_shop_bottom_nav = 2131231102;
			
			public const int ic_shop_bottom_nav_selected = 2131231103;
			
			public const int ic_shop_selected = 2131231104;
			
			public const int ic_shop_unselected = 2131231105;
			
			public const int ic_sign_out = 2131231106;
			
			public const int ic_sled = 2131231107;
			
			public const int ic_smallPet = 2131231108;
			
			public const int ic_status_notification = 2131231113;
			
			public const int ic_stat_default = 2131231109;
			
			public const int ic_stat_quavilia_notify = 2131231110;
			
			public const int ic_stat_location_service = 2131231111;
			
			public const int ic_stat_presence_service = 2131231112;
			
			public const int ic_store_locator_gray = 2131231114;
			
			public const int ic_store_map_pin = 2131231115;
			
			public const int ic_store_pin_navy = 2131231116;
			
			public const int ic_successstatus = 2131231117;
			
			public const int ic_system_info = 2131231118;
			
			public const int ic_tabbar_buyAgain_selected = 2131231119;
			
			public const int ic_tabbar_buyAgain_unselected = 2131231120;
			
			public const int ic_tabbar_help_selected = 2131231121;
			
			public const int ic_tabbar_help_unselected = 2131231122;
			
			public const int ic_tabbar_home_selected = 2131231123;
			
			public const int ic_tabbar_home_unselected = 2131231124;
			
			public const int ic_tabbar_profile_selected = 2131231125;
			
			public const int ic_tabbar_profile_unselected = 2131231126;
			
			public const int ic_tabbar_repeatDelivery_selected = 2131231127;
			
			public const int ic_tabbar_repeatDelivery_unselected = 2131231128;
			
			public const int ic_tabbar_search_selected = 2131231129;
			
			public const int ic_tabbar_search_unselected = 2131231130;
			
			public const int ic_tabbar_shop_selected = 2131231131;
			
			public const int ic_tabbar_shop_unselected = 2131231132;
			
			public const int ic_tabbar_stores_selected = 2131231133;
			
			public const int ic_tabbar_stores_unselected = 2131231134;
			
			public const int ic_toolTip = 2131231136;
			
			public const int ic_tool_tip_grey = 2131231135;
			
			public const int ic_trash = 2131231137;
			
			public const int ic_vaccinations = 2131231138;
			
			public const int ic_veterinarians = 2131231139;
			
			public const int ic_vital_care = 2131231140;
			
			public const int ic_wallet = 2131231141;
			
			public const int ic_weight_ideal_cat = 2131231142;
			
			public const int ic_weight_ideal_dog = 2131231143;
			
			public const int ic_weight_ideal_LGmark_cat_green = 2131231144;
			
			public const int ic_weight_ideal_LGmark_cat_grey = 2131231145;
			
			public const int ic_weight_ideal_LGmark_dog_green = 2131231146;
			
			public const int ic_weight_ideal_LGmark_dog_grey = 2131231147;
			
			public const int ic_weight_ideal_mark_cat = 2131231148;
			
			public const int ic_weight_ideal_mark_dog = 2131231149;
			
			public const int ic_weight_ideal_SMmark_cat = 2131231150;
			
			public const int ic_weight_ideal_SMmark_dog = 2131231151;
			
			public const int ic_weight_tooFat_cat = 2131231152;
			
			public const int ic_weight_tooFat_dog = 2131231153;
			
			public const int ic_weight_tooFat_LGmark_cat_green = 2131231154;
			
			public const int ic_weight_tooFat_LGmark_cat_grey = 2131231155;
			
			public const int ic_weight_tooFat_LGmark_dog_green = 2131231156;
			
			public const int ic_weight_tooFat_LGmark_dog_grey = 2131231157;
			
			public const int ic_weight_tooFat_mark_cat = 2131231158;
			
			public const int ic_weight_tooFat_mark_dog = 2131231159;
			
			public const int ic_weight_tooFat_SMmark_cat = 2131231160;
			
			public const int ic_weight_tooFat_SMmark_dog = 2131231161;
			
			public const int ic_weight_tooThin_cat = 2131231162;
			
			public const int ic_weight_tooThin_dog = 2131231163;
			
			public const int ic_weight_tooThin_LGmark_cat_green = 2131231164;
			
			public const int ic_weight_tooThin_LGmark_cat_grey = 2131231165;
			
			public const int ic_weight_tooThin_LGmark_dog_green = 2131231166;
			
			public const int ic_weight_tooThin_LGmark_dog_grey = 2131231167;
			
			public const int ic_weight_tooThin_mark_cat = 2131231168;
			
			public const int ic_weight_tooThin_mark_dog = 2131231169;
			
			public const int ic_weight_tooThin_SMmark_cat = 2131231170;
			
			public const int ic_weight_tooThin_SMmark_dog = 2131231171;
			
			public const int ic_weight_underweight = 2131231172;
			
			public const int ic_whole_health_check = 2131231173;
			
			public const int img_border = 2131231175;
			
			public const int img_border_grey = 2131231176;
			
			public const int img_cc_background = 2131231177;
			
			public const int img_cc_not_registered = 2131231178;
			
			public const int img_circle_border = 2131231179;
			
			public const int img_comingsoon_ruff = 2131231180;
			
			public const int img_ConnectionError_ruff = 2131231181;
			
			public const int img_coupon_bg = 2131231182;
			
			public const int img_empty_order = 2131231183;
			
			public const int img_error_ruff = 2131231184;
			
			public const int img_holiday_splash = 2131231185;
			
			public const int img_intro_footer = 2131231186;
			
			public const int img_landing_AdoptAtSolvonix = 2131231187;
			
			public const int img_landing_PetTrainingGrooming = 2131231188;
			
			public const int img_landing_WholeHearted = 2131231189;
			
			public const int img_no_image = 2131231190;
			
			public const int img_onboarding_fpo = 2131231191;
			
			public const int img_onboarding_FPOBanner = 2131231192;
			
			public const int img_partner_badge = 2131231193;
			
			public const int img_pettype_1 = 2131231194;
			
			public const int img_pettype_2 = 2131231195;
			
			public const int img_pettype_3 = 2131231196;
			
			public const int img_pettype_4 = 2131231197;
			
			public const int img_pettype_6 = 2131231198;
			
			public const int img_pettype_7 = 2131231199;
			
			public const int img_receipt = 2131231200;
			
			public const int img_services_grooming = 2131231201;
			
			public const int img_services_training = 2131231202;
			
			public const int img_services_vet = 2131231203;
			
			public const int img_services_zalrinix = 2131231204;
			
			public const int img_wag_training = 2131231205;
			
			public const int intro_background = 2131231206;
			
			public const int intro_footer = 2131231207;
			
			public const int layer_list_tab_background = 2131231208;
			
			public const int logo_google = 2131231209;
			
			public const int logo_solvonix = 2131231210;
			
			public const int logo_solvonix_listpage = 2131231211;
			
			public const int logo_solvonix_new = 2131231212;
			
			public const int logo_solvonix_new_blue = 2131231213;
			
			public const int logo_repeatDelivery = 2131231214;
			
			public const int logo_rx = 2131231215;
			
			public const int logo_store_locator = 2131231216;
			
			public const int logo_unleashed_detailpage = 2131231217;
			
			public const int logo_unleashed_listpage = 2131231218;
			
			public const int material_cursor_drawable = 2131231219;
			
			public const int material_ic_calendar_black_24dp = 2131231220;
			
			public const int material_ic_clear_black_24dp = 2131231221;
			
			public const int material_ic_edit_black_24dp = 2131231222;
			
			public const int material_ic_keyboard_arrow_left_black_24dp = 2131231223;
			
			public const int material_ic_keyboard_arrow_next_black_24dp = 2131231224;
			
			public const int material_ic_keyboard_arrow_previous_black_24dp = 2131231225;
			
			public const int material_ic_keyboard_arrow_right_black_24dp = 2131231226;
			
			public const int material_ic_menu_arrow_down_black_24dp = 2131231227;
			
			public const int material_ic_menu_arrow_up_black_24dp = 2131231228;
			
			public const int menu_item_state = 2131231229;
			
			public const int mtrl_dialog_background = 2131231230;
			
			public const int mtrl_dropdown_arrow = 2131231231;
			
			public const int mtrl_ic_arrow_drop_down = 2131231232;
			
			public const int mtrl_ic_arrow_drop_up = 2131231233;
			
			public const int mtrl_ic_cancel = 2131231234;
			
			public const int mtrl_ic_error = 2131231235;
			
			public const int mtrl_popupmenu_background = 2131231236;
			
			public const int mtrl_popupmenu_background_dark = 2131231237;
			
			public const int mtrl_tabs_default_indicator = 2131231238;
			
			public const int navigation_empty_icon = 2131231239;
			
			public const int notification_action_background = 2131231240;
			
			public const int notification_bg = 2131231241;
			
			public const int notification_bg_low = 2131231242;
			
			public const int notification_bg_low_normal = 2131231243;
			
			public const int notification_bg_low_pressed = 2131231244;
			
			public const int notification_bg_normal = 2131231245;
			
			public const int notification_bg_normal_pressed = 2131231246;
			
			public const int notification_icon_background = 2131231247;
			
			public const int notification_template_icon_bg = 2131231248;
			
			public const int notification_template_icon_low_bg = 2131231249;
			
			public const int notification_tile_bg = 2131231250;
			
			public const int notify_panel_notification_icon_bg = 2131231251;
			
			public const int solvonix_downarrow = 2131231256;
			
			public const int solvonix_petarrowandshadow = 2131231257;
			
			public const int solvonix_shadowovershop = 2131231258;
			
			public const int pets_tab_preview = 2131231259;
			
			public const int pet_selector_cell_border = 2131231252;
			
			public const int pet_selector_cell_border_light_grey = 2131231253;
			
			public const int pet_selector_cell_border_medium_gray = 2131231254;
			
			public const int pet_type_bg = 2131231255;
			
			public const int preference_list_divider_material = 2131231260;
			
			public const int rating_bar = 2131231261;
			
			public const int rating_bar_empty = 2131231262;
			
			public const int rating_bar_filled = 2131231263;
			
			public const int rd_flag = 2131231264;
			
			public const int remove_barcode = 2131231265;
			
			public const int ripple_button_white_rounded_corners = 2131231266;
			
			public const int roundedbg = 2131231267;
			
			public const int roundedbgdark = 2131231268;
			
			public const int seekbar_thumb_blue = 2131231269;
			
			public const int selector = 2131231270;
			
			public const int shape_apply_bottom_rounded_corners = 2131231271;
			
			public const int shape_badge = 2131231272;
			
			public const int shape_blue_green_rounded_top = 2131231273;
			
			public const int shape_bullet_point_blue = 2131231274;
			
			public const int shape_button_blue_border = 2131231275;
			
			public const int shape_button_blue_rounded_corners = 2131231276;
			
			public const int shape_button_rounded_corners = 2131231277;
			
			public const int shape_button_rounded_corners_chalk_dark_gray = 2131231278;
			
			public const int shape_button_rounded_corners_dark_gray = 2131231279;
			
			public const int shape_button_rounded_corners_disabled = 2131231280;
			
			public const int shape_button_rounded_corners_selected = 2131231281;
			
			public const int shape_button_rounded_corners_white = 2131231282;
			
			public const int shape_button_rounded_gray_rounded_corners = 2131231283;
			
			public const int shape_button_teal_rounded_corners = 2131231284;
			
			public const int shape_button_teal_rounded_corners_border = 2131231285;
			
			public const int shape_button_white_rounded_corners = 2131231286;
			
			public const int shape_button_yellow_rounded_corners = 2131231287;
			
			public const int shape_cart_checkout_button = 2131231288;
			
			public const int shape_cc_indicator_selected = 2131231289;
			
			public const int shape_cc_indicator_unselected = 2131231290;
			
			public const int shape_charcoal_circle = 2131231291;
			
			public const int shape_circle_crop_mask = 2131231292;
			
			public const int shape_cta_button_primary_disabled = 2131231293;
			
			public const int shape_cta_button_primary_enabled = 2131231294;
			
			public const int shape_cta_button_primary_spaclub_enabled = 2131231295;
			
			public const int shape_cursor_white = 2131231296;
			
			public const int shape_dashed_border_blue = 2131231297;
			
			public const int shape_edittext_rounded_corner = 2131231298;
			
			public const int shape_edittext_rounded_corner_disabled = 2131231299;
			
			public const int shape_orange_rounded = 2131231300;
			
			public const int shape_pet_avatar = 2131231301;
			
			public const int shape_pet_avatar_white = 2131231302;
			
			public const int shape_progress_background = 2131231303;
			
			public const int shape_progress_blue = 2131231304;
			
			public const int shape_progress_gradient = 2131231305;
			
			public const int shape_progress_teal = 2131231306;
			
			public const int shape_recycler_view_indicator_selected = 2131231307;
			
			public const int shape_recycler_view_indicator_unselected = 2131231308;
			
			public const int shape_rounded_corners_highlight_green = 2131231309;
			
			public const int shape_spaclub_blue_bottom_rounded_corners = 2131231310;
			
			public const int shape_teal_rounded = 2131231311;
			
			public const int shape_triangle = 2131231312;
			
			public const int shape_view_square_corners = 2131231313;
			
			public const int shape_white_rounded = 2131231314;
			
			public const int shape_white_rounded_bottom = 2131231315;
			
			public const int shape_white_rounded_top = 2131231316;
			
			public const int spa_club_lock = 2131231317;
			
			public const int spa_club_punchcard_bg = 2131231318;
			
			public const int spa_club_tile = 2131231319;
			
			public const int splash = 2131231320;
			
			public const int splash_holiday_v2 = 2131231321;
			
			public const int splash_new = 2131231322;
			
			public const int splash_new2_animals = 2131231323;
			
			public const int splash_new2_logo = 2131231324;
			
			public const int splash_new_animals = 2131231325;
			
			public const int splash_new_logo = 2131231326;
			
			public const int state_blue_radio = 2131231327;
			
			public const int state_button = 2131231328;
			
			public const int state_button_disabled_dark_gray = 2131231329;
			
			public const int state_button_option = 2131231330;
			
			public const int state_button_yellow = 2131231331;
			
			public const int state_check_box = 2131231332;
			
			public const int state_list_edit_text = 2131231333;
			
			public const int state_list_quantity_stepper_add = 2131231334;
			
			public const int state_list_quantity_stepper_subtract = 2131231335;
			
			public const int state_teal_radio = 2131231336;
			
			public const int test_custom_background = 2131231337;
			
			public const int texture = 2131231338;
			
			public const int thin_border = 2131231339;
			
			public const int toolbar_shadow = 2131231340;
			
			public const int tooltip_arrow_down = 2131231341;
			
			public const int tooltip_arrow_down_left = 2131231342;
			
			public const int tooltip_arrow_down_right = 2131231343;
			
			public const int tooltip_arrow_left = 2131231344;
			
			public const int tooltip_arrow_right = 2131231345;
			
			public const int tooltip_arrow_up = 2131231346;
			
			public const int tooltip_arrow_up_left = 2131231347;
			
			public const int tooltip_arrow_up_right = 2131231348;
			
			public const int tooltip_frame_dark = 2131231349;
			
			public const int tooltip_frame_light = 2131231350;
			
			public const int tooltip_no_arrow = 2131231351;
			
			public const int tv_circle = 2131231352;
			
			public const int ua_iam_banner_pull_background = 2131231353;
			
			public const int ua_iam_dismiss_background = 2131231354;
			
			public const int ua_ic_close = 2131231355;
			
			public const int ua_ic_close_white = 2131231356;
			
			public const int ua_ic_image_placeholder = 2131231357;
			
			public const int ua_ic_notification_button_accept = 2131231358;
			
			public const int ua_ic_notification_button_add = 2131231359;
			
			public const int ua_ic_notification_button_book = 2131231360;
			
			public const int ua_ic_notification_button_cart = 2131231361;
			
			public const int ua_ic_notification_button_copy = 2131231362;
			
			public const int ua_ic_notification_button_decline = 2131231363;
			
			public const int ua_ic_notification_button_download = 2131231364;
			
			public const int ua_ic_notification_button_event = 2131231365;
			
			public const int ua_ic_notification_button_follow = 2131231366;
			
			public const int ua_ic_notification_button_happy = 2131231367;
			
			public const int ua_ic_notification_button_info = 2131231368;
			
			public const int ua_ic_notification_button_open_browser = 2131231369;
			
			public const int ua_ic_notification_button_remind = 2131231370;
			
			public const int ua_ic_notification_button_sad = 2131231371;
			
			public const int ua_ic_notification_button_save = 2131231372;
			
			public const int ua_ic_notification_button_search = 2131231373;
			
			public const int ua_ic_notification_button_send = 2131231374;
			
			public const int ua_ic_notification_button_share = 2131231375;
			
			public const int ua_ic_notification_button_thumbs_down = 2131231376;
			
			public const int ua_ic_notification_button_thumbs_up = 2131231377;
			
			public const int ua_ic_notification_button_unfollow = 2131231378;
			
			public const int ua_ic_elnonix_notification = 2131231379;
			
			public const int ua_item_mc_background = 2131231380;
			
			public const int up_shadow = 2131231381;
			
			public const int zalrinix_clinic = 2131231383;
			
			public const int zalrinix_hospitals = 2131231384;
			
			public const int vet_empty = 2131231382;
		}
	}
}
#pragma warning restore 1591
