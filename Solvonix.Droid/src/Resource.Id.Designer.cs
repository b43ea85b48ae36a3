#pragma warning disable 1591

namespace Solvonix.Droid {
	
	
	/// <summary>
	///  Fake class to allow for intellisense of android resource items
	/// </summary>
	public partial class Resource {
		
		public partial class Id {
			public const int accelerate = 2131361810;
			
			public const int accessibility_action_clickable_span = 2131361811;
			
			public const int accessibility_custom_action_0 = 2131361812;
			
			public const int accessibility_custom_action_1 = 2131361813;
			
			public const int accessibility_custom_action_10 = 2131361814;
			
			public const int accessibility_custom_action_11 = 2131361815;
			
			public const int accessibility_custom_action_12 = 2131361816;
			
			public const int accessibility_custom_action_13 = 2131361817;
			
			public const int accessibility_custom_action_14 = 2131361818;
			
			public const int accessibility_custom_action_15 = 2131361819;
			
			public const int accessibility_custom_action_16 = 2131361820;
			
			public const int accessibility_custom_action_17 = 2131361821;
			
			public const int accessibility_custom_action_18 = 2131361822;
			
			public const int accessibility_custom_action_19 = 2131361823;
			
			public const int accessibility_custom_action_2 = 2131361824;
			
			public const int accessibility_custom_action_20 = 2131361825;
			
			public const int accessibility_custom_action_21 = 2131361826;
			
			public const int accessibility_custom_action_22 = 2131361827;
			
			public const int accessibility_custom_action_23 = 2131361828;
			
			public const int accessibility_custom_action_24 = 2131361829;
			
			public const int accessibility_custom_action_25 = 2131361830;
			
			public const int accessibility_custom_action_26 = 2131361831;
			
			public const int accessibility_custom_action_27 = 2131361832;
			
			public const int accessibility_custom_action_28 = 2131361833;
			
			public const int accessibility_custom_action_29 = 2131361834;
			
			public const int accessibility_custom_action_3 = 2131361835;
			
			public const int accessibility_custom_action_30 = 2131361836;
			
			public const int accessibility_custom_action_31 = 2131361837;
			
			public const int accessibility_custom_action_4 = 2131361838;
			
			public const int accessibility_custom_action_5 = 2131361839;
			
			public const int accessibility_custom_action_6 = 2131361840;
			
			public const int accessibility_custom_action_7 = 2131361841;
			
			public const int accessibility_custom_action_8 = 2131361842;
			
			public const int accessibility_custom_action_9 = 2131361843;
			
			public const int action0 = 2131361844;
			
			public const int actions = 2131361927;
			
			public const int action_account_management_link = 2131361845;
			
			public const int action_add = 2131361846;
			
			public const int action_add_filter_button = 2131361847;
			
			public const int action_add_it_back_button = 2131361848;
			
			public const int action_add_new_card_loggedin_button = 2131361849;
			
			public const int action_add_password = 2131361850;
			
			public const int action_add_pet_button = 2131361851;
			
			public const int action_add_to_cart_button = 2131361852;
			
			public const int action_apply_all_button = 2131361853;
			
			public const int action_apply_button = 2131361854;
			
			public const int action_bar = 2131361855;
			
			public const int action_barcode_scan_button = 2131361862;
			
			public const int action_bar_activity_content = 2131361856;
			
			public const int action_bar_container = 2131361857;
			
			public const int action_bar_root = 2131361858;
			
			public const int action_bar_spinner = 2131361859;
			
			public const int action_bar_subtitle = 2131361860;
			
			public const int action_bar_title = 2131361861;
			
			public const int action_book_grooming_button = 2131361863;
			
			public const int action_button = 2131361864;
			
			public const int action_cancel = 2131361865;
			
			public const int action_cancel_button = 2131361866;
			
			public const int action_cancel_link = 2131361867;
			
			public const int action_cart_button = 2131361868;
			
			public const int action_cart_link = 2131361869;
			
			public const int action_change_paypal_account_link = 2131361870;
			
			public const int action_change_shipping_date_link = 2131361871;
			
			public const int action_checkout_with_paypal_button = 2131361872;
			
			public const int action_choose_from_wallet_button = 2131361873;
			
			public const int action_close_button = 2131361874;
			
			public const int action_container = 2131361875;
			
			public const int action_context_bar = 2131361876;
			
			public const int action_continue_as_guest_button = 2131361877;
			
			public const int action_continue_button = 2131361878;
			
			public const int action_create_account_button = 2131361879;
			
			public const int action_date_filter_button = 2131361880;
			
			public const int action_default_pals_address_checkbox = 2131361881;
			
			public const int action_delete = 2131361882;
			
			public const int action_delete_link = 2131361883;
			
			public const int action_delete_payment_link = 2131361884;
			
			public const int action_delete_vet_link = 2131361885;
			
			public const int action_divider = 2131361886;
			
			public const int action_edit = 2131361887;
			
			public const int action_filter_toggle_checkbox = 2131361888;
			
			public const int action_filter_toggle_radio = 2131361889;
			
			public const int action_forgot_password_link = 2131361890;
			
			public const int action_image = 2131361891;
			
			public const int action_inbox = 2131361892;
			
			public const int action_make_default = 2131361893;
			
			public const int action_maybe_later_link = 2131361894;
			
			public const int action_menu_divider = 2131361895;
			
			public const int action_menu_presenter = 2131361896;
			
			public const int action_mode_bar = 2131361897;
			
			public const int action_mode_bar_stub = 2131361898;
			
			public const int action_mode_close_button = 2131361899;
			
			public const int action_notify_me_button = 2131361900;
			
			public const int action_pay_with_cc_radio_button = 2131361901;
			
			public const int action_pay_with_paypal_radio_button = 2131361902;
			
			public const int action_place_order_button = 2131361903;
			
			public const int action_quantity_picker = 2131361904;
			
			public const int action_remove_card_button = 2131361905;
			
			public const int action_remove_link = 2131361906;
			
			public const int action_reset = 2131361907;
			
			public const int action_save = 2131361908;
			
			public const int action_save_button = 2131361909;
			
			public const int action_save_disabled = 2131361910;
			
			public const int action_search_button = 2131361911;
			
			public const int action_search_link = 2131361912;
			
			public const int action_secure_checkout_button = 2131361913;
			
			public const int action_see_all_rewards_button = 2131361914;
			
			public const int action_shop_now_button = 2131361915;
			
			public const int action_sign_in = 2131361916;
			
			public const int action_sign_in_button = 2131361917;
			
			public const int action_skip = 2131361918;
			
			public const int action_store_locator_button = 2131361919;
			
			public const int action_submit_button = 2131361920;
			
			public const int action_submit_rx_info_button = 2131361921;
			
			public const int action_submit_rx_info_button_disabled = 2131361922;
			
			public const int action_terms_conditions_link = 2131361923;
			
			public const int action_text = 2131361924;
			
			public const int action_tooltip_button = 2131361925;
			
			public const int action_vet_picker = 2131361926;
			
			public const int active_card_image = 2131361928;
			
			public const int activity_chooser_view_content = 2131361929;
			
			public const int @add = 2131361930;
			
			public const int additional_coupon_info_image = 2131361934;
			
			public const int address_detail_view = 2131361935;
			
			public const int address_entry_input = 2131361936;
			
			public const int address_line_1 = 2131361937;
			
			public const int address_line_1_entry_input = 2131361938;
			
			public const int address_line_2 = 2131361939;
			
			public const int address_line_2_entry_input = 2131361940;
			
			public const int address_looking_up = 2131361941;
			
			public const int add_button = 2131361931;
			
			public const int add_button_main_layout = 2131361932;
			
			public const int add_once_with_next_rd = 2131361933;
			
			public const int adjust_height = 2131361942;
			
			public const int adjust_width = 2131361943;
			
			public const int alertTitle = 2131361944;
			
			public const int aligned = 2131361945;
			
			public const int all = 2131361946;
			
			public const int allergies_checkbox = 2131361947;
			
			public const int allergies_list = 2131361948;
			
			public const int allergies_text = 2131361949;
			
			public const int already_have_an_account = 2131361950;
			
			public const int ALT = 2131361792;
			
			public const int always = 2131361951;
			
			public const int always_allow = 2131361952;
			
			public const int amount_applied_text = 2131361953;
			
			public const int animateToEnd = 2131361954;
			
			public const int animateToStart = 2131361955;
			
			public const int appBar = 2131361956;
			
			public const int applied_promo_code_text = 2131361957;
			
			public const int applied_title_Text = 2131361958;
			
			public const int applied_to_cart = 2131361959;
			
			public const int applied_to_cart_image = 2131361960;
			
			public const int applied_to_cart_text = 2131361961;
			
			public const int applied_to_rd = 2131361962;
			
			public const int applied_to_rd_image = 2131361963;
			
			public const int applied_to_rd_text = 2131361964;
			
			public const int apply_to_cart_button = 2131361965;
			
			public const int apply_to_rd_button = 2131361966;
			
			public const int arrow_image_right = 2131361967;
			
			public const int asConfigured = 2131361968;
			
			public const int @async = 2131361969;
			
			public const int auto = 2131361970;
			
			public const int autoComplete = 2131361971;
			
			public const int autoCompleteToEnd = 2131361972;
			
			public const int autoCompleteToStart = 2131361973;
			
			public const int average_star_rating_label = 2131361974;
			
			public const int back_button = 2131361975;
			
			public const int back_in_rewards_text = 2131361976;
			
			public const int banner = 2131361977;
			
			public const int banner_content = 2131361978;
			
			public const int banner_image = 2131361979;
			
			public const int banner_pull = 2131361980;
			
			public const int barcode_container = 2131361981;
			
			public const int barcode_entry_input = 2131361982;
			
			public const int barcode_help_find_barcode_subtitle_text = 2131361983;
			
			public const int barcode_help_lighting_image = 2131361984;
			
			public const int barcode_help_lighting_subtitle_text = 2131361985;
			
			public const int barcode_help_lighting_title_text = 2131361986;
			
			public const int barcode_text = 2131361987;
			
			public const int barrier = 2131361988;
			
			public const int baseline = 2131361989;
			
			public const int beginning = 2131361991;
			
			public const int beginOnFirstDraw = 2131361990;
			
			public const int billing_address_text = 2131361992;
			
			public const int birthday_text = 2131361993;
			
			public const int blocking = 2131361994;
			
			public const int body = 2131361995;
			
			public const int bottom = 2131361996;
			
			public const int bottomtab_navarea = 2131361998;
			
			public const int bottomtab_tabbar = 2131361999;
			
			public const int BOTTOM_END = 2131361793;
			
			public const int BOTTOM_START = 2131361794;
			
			public const int bottom_view = 2131361997;
			
			public const int bounce = 2131362000;
			
			public const int brand = 2131362001;
			
			public const int brandLabel = 2131362002;
			
			public const int brand_entry = 2131362003;
			
			public const int brand_name = 2131362004;
			
			public const int brand_text = 2131362005;
			
			public const int breed_entry_input = 2131362006;
			
			public const int breed_text = 2131362007;
			
			public const int breed_title_text = 2131362008;
			
			public const int breed_wrapper = 2131362009;
			
			public const int browser_actions_header_text = 2131362010;
			
			public const int browser_actions_menu_items = 2131362013;
			
			public const int browser_actions_menu_item_icon = 2131362011;
			
			public const int browser_actions_menu_item_text = 2131362012;
			
			public const int browser_actions_menu_view = 2131362014;
			
			public const int btn_filter = 2131362015;
			
			public const int btn_redeem = 2131362016;
			
			public const int bullet = 2131362017;
			
			public const int button1 = 2131362018;
			
			public const int button2 = 2131362019;
			
			public const int buttonPanel = 2131362020;
			
			public const int buttons = 2131362023;
			
			public const int buttonText = 2131362021;
			
			public const int button_title = 2131362022;
			
			public const int buy_again_product_image = 2131362024;
			
			public const int buy_again_title_text = 2131362025;
			
			public const int cache_measures = 2131362026;
			
			public const int cameratexture = 2131362027;
			
			public const int cancel_action = 2131362028;
			
			public const int cancel_button = 2131362029;
			
			public const int cardholder_name_text = 2131362038;
			
			public const int card_expiration_text = 2131362030;
			
			public const int card_full_name_text = 2131362031;
			
			public const int card_images = 2131362032;
			
			public const int card_number_entry_input = 2131362033;
			
			public const int card_number_text = 2131362034;
			
			public const int card_title_text = 2131362035;
			
			public const int card_type_text = 2131362036;
			
			public const int card_view = 2131362037;
			
			public const int cartCount = 2131362039;
			
			public const int cart_empty_state_add_it_back_wrapper = 2131362040;
			
			public const int cart_remove_item = 2131362041;
			
			public const int categories_recycler_view = 2131362042;
			
			public const int category_title = 2131362043;
			
			public const int cell_layout = 2131362044;
			
			public const int cell_my_pet = 2131362045;
			
			public const int cell_text_view_title = 2131362046;
			
			public const int center = 2131362047;
			
			public const int center_horizontal = 2131362048;
			
			public const int center_vertical = 2131362049;
			
			public const int certona_bogo_text = 2131362050;
			
			public const int certona_msrp_price = 2131362051;
			
			public const int certona_product_image = 2131362052;
			
			public const int certona_product_name = 2131362053;
			
			public const int certona_rating_count = 2131362054;
			
			public const int certona_rd_logo = 2131362055;
			
			public const int certona_rd_price = 2131362056;
			
			public const int certona_sales_price = 2131362057;
			
			public const int chain = 2131362058;
			
			public const int chains = 2131362059;
			
			public const int checkbox = 2131362061;
			
			public const int @checked = 2131362062;
			
			public const int check_box = 2131362060;
			
			public const int chip = 2131362063;
			
			public const int chip1 = 2131362064;
			
			public const int chip2 = 2131362065;
			
			public const int chip3 = 2131362066;
			
			public const int chip_group = 2131362067;
			
			public const int chronometer = 2131362068;
			
			public const int circle_center = 2131362069;
			
			public const int city_entry_input = 2131362070;
			
			public const int city_state_zip_address_text = 2131362071;
			
			public const int clear_text = 2131362072;
			
			public const int clinic_address_text = 2131362073;
			
			public const int clinic_name_text = 2131362074;
			
			public const int clinic_phone_text = 2131362075;
			
			public const int clip_horizontal = 2131362076;
			
			public const int clip_vertical = 2131362077;
			
			public const int clockwise = 2131362078;
			
			public const int close_button = 2131362079;
			
			public const int collapseActionView = 2131362080;
			
			public const int color_entry = 2131362081;
			
			public const int color_text = 2131362082;
			
			public const int comment_entry_input = 2131362083;
			
			public const int compatibility_mode = 2131362084;
			
			public const int compete_care_carousel_id = 2131362085;
			
			public const int complete_care_add_edit_pet_link = 2131362086;
			
			public const int complete_care_unavailable_text = 2131362087;
			
			public const int confirm_button = 2131362088;
			
			public const int confirm_password_entry_input = 2131362089;
			
			public const int connect_accounts_google_legal = 2131362090;
			
			public const int container = 2131362091;
			
			public const int content = 2131362092;
			
			public const int contentFrame = 2131362093;
			
			public const int contentPanel = 2131362094;
			
			public const int content_holder = 2131362095;
			
			public const int content_view = 2131362096;
			
			public const int contiguous = 2131362097;
			
			public const int continue_as_guest_text = 2131362098;
			
			public const int coordinator = 2131362099;
			
			public const int cos = 2131362100;
			
			public const int count = 2131362101;
			
			public const int counterclockwise = 2131362104;
			
			public const int counterPanel = 2131362102;
			
			public const int counterValuePanel = 2131362103;
			
			public const int coupon_barcode_image = 2131362105;
			
			public const int create_account_google_legal = 2131362106;
			
			public const int create_account_line_1 = 2131362107;
			
			public const int crop_frame = 2131362108;
			
			public const int crop_view = 2131362109;
			
			public const int CTRL = 2131361795;
			
			public const int curbside_description_text = 2131362110;
			
			public const int curbside_scrollview = 2131362111;
			
			public const int curbside_status_banner = 2131362112;
			
			public const int curbside_title_text = 2131362113;
			
			public const int custom = 2131362114;
			
			public const int customPanel = 2131362115;
			
			public const int cut = 2131362116;
			
			public const int cvv_entry_input = 2131362117;
			
			public const int dark = 2131362118;
			
			public const int date = 2131362119;
			
			public const int datepicker_cancel_button = 2131362124;
			
			public const int datepicker_ok_button = 2131362125;
			
			public const int date_entry_input = 2131362120;
			
			public const int date_picker_actions = 2131362121;
			
			public const int date_text = 2131362122;
			
			public const int date_title_text = 2131362123;
			
			public const int decelerate = 2131362126;
			
			public const int decelerateAndComplete = 2131362127;
			
			public const int decor_content_parent = 2131362128;
			
			public const int default_activity_button = 2131362129;
			
			public const int default_address_star_icon = 2131362130;
			
			public const int default_address_text = 2131362131;
			
			public const int default_pals_address_star_icon = 2131362132;
			
			public const int default_pals_address_text = 2131362133;
			
			public const int default_payment_checkbox = 2131362134;
			
			public const int default_payment_star_icon = 2131362135;
			
			public const int default_payment_text = 2131362136;
			
			public const int delete = 2131362137;
			
			public const int deliver_it_tome = 2131362138;
			
			public const int deltaRelative = 2131362139;
			
			public const int dependency_ordering = 2131362140;
			
			public const int design_bottom_sheet = 2131362141;
			
			public const int design_menu_item_action_area = 2131362142;
			
			public const int design_menu_item_action_area_stub = 2131362143;
			
			public const int design_menu_item_text = 2131362144;
			
			public const int design_navigation_view = 2131362145;
			
			public const int dialog_button = 2131362146;
			
			public const int dimensions = 2131362147;
			
			public const int direct = 2131362148;
			
			public const int disableHome = 2131362149;
			
			public const int disablePostScroll = 2131362150;
			
			public const int disableScroll = 2131362151;
			
			public const int disclosure_icon = 2131362152;
			
			public const int discount_text = 2131362153;
			
			public const int disjoint = 2131362154;
			
			public const int dismiss = 2131362155;
			
			public const int divider = 2131362156;
			
			public const int divider_text = 2131362157;
			
			public const int dragDown = 2131362158;
			
			public const int dragEnd = 2131362159;
			
			public const int dragLeft = 2131362160;
			
			public const int dragRight = 2131362161;
			
			public const int dragStart = 2131362162;
			
			public const int dragUp = 2131362163;
			
			public const int dropdown_menu = 2131362164;
			
			public const int earn_text = 2131362165;
			
			public const int easeIn = 2131362166;
			
			public const int easeInOut = 2131362167;
			
			public const int easeOut = 2131362168;
			
			public const int edit_breed1 = 2131362169;
			
			public const int edit_breed2 = 2131362170;
			
			public const int edit_button = 2131362171;
			
			public const int edit_personalization_btn = 2131362172;
			
			public const int edit_profile_view = 2131362173;
			
			public const int edit_query = 2131362174;
			
			public const int elastic = 2131362175;
			
			public const int email_entry_input = 2131362176;
			
			public const int email_information_explanation_text = 2131362177;
			
			public const int employee_entry_input = 2131362178;
			
			public const int empty_cart_text = 2131362179;
			
			public const int empty_content_image = 2131362180;
			
			public const int empty_inbox_layout = 2131362181;
			
			public const int empty_purchases_image = 2131362182;
			
			public const int empty_state_already_have_account_text = 2131362183;
			
			public const int empty_state_image = 2131362184;
			
			public const int empty_state_title_text = 2131362185;
			
			public const int end = 2131362186;
			
			public const int endToStart = 2131362187;
			
			public const int end_padder = 2131362188;
			
			public const int enterAlways = 2131362189;
			
			public const int enterAlwaysCollapsed = 2131362190;
			
			public const int enter_barcode_image = 2131362191;
			
			public const int enter_barcode_search_button = 2131362192;
			
			public const int enter_email = 2131362193;
			
			public const int enter_password = 2131362194;
			
			public const int enter_pet_name = 2131362195;
			
			public const int enter_promo_field = 2131362196;
			
			public const int entry_password_show_hide = 2131362197;
			
			public const int error = 2131362198;
			
			public const int error_info_text = 2131362199;
			
			public const int error_message = 2131362200;
			
			public const int estimated_shipping_price_text = 2131362201;
			
			public const int estimated_shipping_title_text = 2131362202;
			
			public const int exact_weight_entry_input = 2131362203;
			
			public const int existing_account_text = 2131362204;
			
			public const int exitUntilCollapsed = 2131362205;
			
			public const int expanded_menu = 2131362207;
			
			public const int expand_activities_button = 2131362206;
			
			public const int expiration_entry_input = 2131362208;
			
			public const int expiration_text = 2131362209;
			
			public const int fab_container = 2131362210;
			
			public const int fade = 2131362211;
			
			public const int feedback_submit_button = 2131362212;
			
			public const int fill = 2131362213;
			
			public const int filled = 2131362216;
			
			public const int fill_horizontal = 2131362214;
			
			public const int fill_vertical = 2131362215;
			
			public const int filter_button = 2131362217;
			
			public const int filter_results_text = 2131362218;
			
			public const int find_store_button = 2131362219;
			
			public const int find_store_near_you = 2131362220;
			
			public const int find_vet_text = 2131362221;
			
			public const int first_name_entry_input = 2131362222;
			
			public const int first_pet_image = 2131362223;
			
			public const int first_pet_image_frame = 2131362224;
			
			public const int fitToContents = 2131362225;
			
			public const int @fixed = 2131362226;
			
			public const int flip = 2131362227;
			
			public const int floating = 2131362228;
			
			public const int flyoutcontent_appbar = 2131362229;
			
			public const int fontTextView1 = 2131362230;
			
			public const int food_club_container = 2131362231;
			
			public const int food_club_coupon = 2131362232;
			
			public const int food_club_coupons_header = 2131362238;
			
			public const int food_club_coupon_expiration_date = 2131362233;
			
			public const int food_club_coupon_info = 2131362234;
			
			public const int food_club_coupon_issue_date = 2131362235;
			
			public const int food_club_coupon_redeem = 2131362236;
			
			public const int food_club_coupon_title = 2131362237;
			
			public const int food_club_highlighted_container = 2131362239;
			
			public const int food_club_label = 2131362240;
			
			public const int food_club_pals_id_view = 2131362241;
			
			public const int food_club_qualifying_purchase = 2131362242;
			
			public const int food_club_qualifying_purchase_date = 2131362243;
			
			public const int food_club_qualifying_purchase_name = 2131362244;
			
			public const int food_club_qualifying_purchase_price = 2131362245;
			
			public const int food_club_toggle_carat = 2131362246;
			
			public const int food_subcategory1 = 2131362247;
			
			public const int food_subcategory2 = 2131362248;
			
			public const int food_subcategory3 = 2131362249;
			
			public const int footer = 2131362250;
			
			public const int footer_holder = 2131362251;
			
			public const int footer_space = 2131362252;
			
			public const int forever = 2131362253;
			
			public const int forgot_password_title_text = 2131362254;
			
			public const int form_fields = 2131362255;
			
			public const int fragment_container_view_tag = 2131362256;
			
			public const int frameLayout1 = 2131362257;
			
			public const int free_blue_text = 2131362258;
			
			public const int free_store_pickup = 2131362259;
			
			public const int full_name = 2131362260;
			
			public const int full_name_text = 2131362261;
			
			public const int FUNCTION = 2131361796;
			
			public const int gender_radiogroup = 2131362262;
			
			public const int gender_text = 2131362263;
			
			public const int ghost_view = 2131362264;
			
			public const int ghost_view_holder = 2131362265;
			
			public const int gift_card_layout = 2131362266;
			
			public const int gift_card_price_text = 2131362267;
			
			public const int gift_card_title_text = 2131362268;
			
			public const int gone = 2131362269;
			
			public const int graph = 2131362270;
			
			public const int graph_wrap = 2131362271;
			
			public const int gridLayout1 = 2131362272;
			
			public const int grooming_button = 2131362273;
			
			public const int grouping = 2131362275;
			
			public const int groups = 2131362276;
			
			public const int group_divider = 2131362274;
			
			public const int guest_add_pet_button = 2131362277;
			
			public const int guest_sign_in_link = 2131362278;
			
			public const int guest_user_rd_option_text = 2131362279;
			
			public const int guideline = 2131362280;
			
			public const int has_more_addons = 2131362281;
			
			public const int have_gift_card_text = 2131362282;
			
			public const int header_order_date_text = 2131362283;
			
			public const int header_order_number_text = 2131362284;
			
			public const int header_order_total_text = 2131362285;
			
			public const int header_title = 2131362286;
			
			public const int heading = 2131362287;
			
			public const int helpView = 2131362288;
			
			public const int hideable = 2131362289;
			
			public const int holiday_shipping_icon = 2131362290;
			
			public const int holiday_shipping_text = 2131362291;
			
			public const int home = 2131362292;
			
			public const int homeAsUp = 2131362293;
			
			public const int honorRequest = 2131362294;
			
			public const int hybrid = 2131362295;
			
			public const int icon = 2131362298;
			
			public const int icon_frame = 2131362299;
			
			public const int icon_frame_introstep5 = 2131362300;
			
			public const int icon_group = 2131362301;
			
			public const int icon_only = 2131362302;
			
			public const int ic_badge = 2131362296;
			
			public const int ic_rewards_indicator_img = 2131362297;
			
			public const int ideal_image = 2131362303;
			
			public const int ideal_text = 2131362304;
			
			public const int ifRoom = 2131362305;
			
			public const int ignore = 2131362306;
			
			public const int ignoreRequest = 2131362307;
			
			public const int image = 2131362308;
			
			public const int imageView1 = 2131362309;
			
			public const int image_slider_recycler_view = 2131362310;
			
			public const int img_star = 2131362311;
			
			public const int inbox_button_main_layout = 2131362314;
			
			public const int inbox_count = 2131362315;
			
			public const int inbox_icon = 2131362316;
			
			public const int inbox_list_layout = 2131362317;
			
			public const int info = 2131362318;
			
			public const int instore_description_text = 2131362319;
			
			public const int instore_title_text = 2131362320;
			
			public const int instructions_text = 2131362321;
			
			public const int introStep1SkipButton = 2131362322;
			
			public const int intro_imageview_pet_type = 2131362323;
			
			public const int intro_pet_type_selection_grid = 2131362324;
			
			public const int intro_textview_pet_type = 2131362325;
			
			public const int intro_title_text = 2131362326;
			
			public const int invisible = 2131362327;
			
			public const int inward = 2131362328;
			
			public const int in_stock_request_text = 2131362312;
			
			public const int in_store_only_text = 2131362313;
			
			public const int italic = 2131362329;
			
			public const int items_slider = 2131362334;
			
			public const int item_image = 2131362330;
			
			public const int item_subtitle_text = 2131362331;
			
			public const int item_title_text = 2131362332;
			
			public const int item_touch_helper_previous_elevation = 2131362333;
			
			public const int iv_photo = 2131362335;
			
			public const int jumpToEnd = 2131362336;
			
			public const int jumpToStart = 2131362337;
			
			public const int know_exact_weight_text = 2131362338;
			
			public const int labeled = 2131362347;
			
			public const int labelGroup = 2131362339;
			
			public const int label_birthdayText = 2131362340;
			
			public const int label_breed1 = 2131362341;
			
			public const int label_pet_name = 2131362342;
			
			public const int label_pet_type = 2131362343;
			
			public const int label_size1 = 2131362344;
			
			public const int label_size_amount = 2131362345;
			
			public const int label_size_type = 2131362346;
			
			public const int largeLabel = 2131362348;
			
			public const int last_name_entry_input = 2131362349;
			
			public const int layout = 2131362350;
			
			public const int layout_container = 2131362351;
			
			public const int left = 2131362352;
			
			public const int leftTitle = 2131362353;
			
			public const int leftToRight = 2131362354;
			
			public const int leftView = 2131362355;
			
			public const int legacy_toolbar_shadow = 2131362356;
			
			public const int light = 2131362357;
			
			public const int line1 = 2131362358;
			
			public const int line3 = 2131362359;
			
			public const int linear = 2131362360;
			
			public const int linearLayout1 = 2131362361;
			
			public const int linearLayout2 = 2131362362;
			
			public const int linearLayout3 = 2131362363;
			
			public const int linearLayout4 = 2131362364;
			
			public const int listMode = 2131362365;
			
			public const int list_item = 2131362366;
			
			public const int list_selection_image = 2131362367;
			
			public const int list_selection_subtitle_text = 2131362368;
			
			public const int list_selection_title_text = 2131362369;
			
			public const int loadingImage = 2131362370;
			
			public const int loadingProgressBar = 2131362371;
			
			public const int loadingProgressWheel = 2131362372;
			
			public const int location_suggestion = 2131362373;
			
			public const int location_suggestions_list = 2131362374;
			
			public const int login_view = 2131362375;
			
			public const int main_appbar = 2131362376;
			
			public const int main_tablayout = 2131362377;
			
			public const int main_toolbar = 2131362378;
			
			public const int main_viewpager = 2131362379;
			
			public const int makeDefaultButtonText = 2131362380;
			
			public const int mapview = 2131362385;
			
			public const int mapview_sameday = 2131362386;
			
			public const int map_container = 2131362381;
			
			public const int map_relative_layout = 2131362382;
			
			public const int map_sameday_wrapper = 2131362383;
			
			public const int map_wrapper = 2131362384;
			
			public const int mark_read = 2131362387;
			
			public const int masked = 2131362388;
			
			public const int material_clock_display = 2131362389;
			
			public const int material_clock_face = 2131362390;
			
			public const int material_clock_hand = 2131362391;
			
			public const int material_clock_period_am_button = 2131362392;
			
			public const int material_clock_period_pm_button = 2131362393;
			
			public const int material_clock_period_toggle = 2131362394;
			
			public const int material_hour_text_input = 2131362395;
			
			public const int material_hour_tv = 2131362396;
			
			public const int material_label = 2131362397;
			
			public const int material_minute_text_input = 2131362398;
			
			public const int material_minute_tv = 2131362399;
			
			public const int material_textinput_timepicker = 2131362400;
			
			public const int material_timepicker_cancel_button = 2131362401;
			
			public const int material_timepicker_container = 2131362402;
			
			public const int material_timepicker_edit_text = 2131362403;
			
			public const int material_timepicker_mode_button = 2131362404;
			
			public const int material_timepicker_ok_button = 2131362405;
			
			public const int material_timepicker_view = 2131362406;
			
			public const int material_value_index = 2131362407;
			
			public const int media = 2131362408;
			
			public const int media_actions = 2131362409;
			
			public const int media_controller_compat_view_tag = 2131362410;
			
			public const int medical_conditions_checkbox = 2131362411;
			
			public const int medical_conditions_list = 2131362412;
			
			public const int medical_conditions_text = 2131362413;
			
			public const int medications_checkbox = 2131362414;
			
			public const int medications_list = 2131362415;
			
			public const int medications_text = 2131362416;
			
			public const int member_since_text = 2131362417;
			
			public const int menu_make_default_button = 2131362418;
			
			public const int message = 2131362419;
			
			public const int message_container = 2131362420;
			
			public const int message_list_container = 2131362421;
			
			public const int META = 2131361797;
			
			public const int middle = 2131362422;
			
			public const int mini = 2131362423;
			
			public const int modal = 2131362424;
			
			public const int modal_content = 2131362425;
			
			public const int month_grid = 2131362426;
			
			public const int month_navigation_bar = 2131362427;
			
			public const int month_navigation_fragment_toggle = 2131362428;
			
			public const int month_navigation_next = 2131362429;
			
			public const int month_navigation_previous = 2131362430;
			
			public const int month_title = 2131362431;
			
			public const int more_options_text = 2131362432;
			
			public const int motion_base = 2131362433;
			
			public const int msrp = 2131362434;
			
			public const int msrp_text = 2131362435;
			
			public const int mtrl_anchor_parent = 2131362436;
			
			public const int mtrl_calendar_days_of_week = 2131362438;
			
			public const int mtrl_calendar_day_selector_frame = 2131362437;
			
			public const int mtrl_calendar_frame = 2131362439;
			
			public const int mtrl_calendar_main_pane = 2131362440;
			
			public const int mtrl_calendar_months = 2131362441;
			
			public const int mtrl_calendar_selection_frame = 2131362442;
			
			public const int mtrl_calendar_text_input_frame = 2131362443;
			
			public const int mtrl_calendar_year_selector_frame = 2131362444;
			
			public const int mtrl_card_checked_layer_id = 2131362445;
			
			public const int mtrl_child_content_container = 2131362446;
			
			public const int mtrl_internal_children_alpha_tag = 2131362447;
			
			public const int mtrl_motion_snapshot_view = 2131362448;
			
			public const int mtrl_picker_fullscreen = 2131362449;
			
			public const int mtrl_picker_header = 2131362450;
			
			public const int mtrl_picker_header_selection_text = 2131362451;
			
			public const int mtrl_picker_header_title_and_selection = 2131362452;
			
			public const int mtrl_picker_header_toggle = 2131362453;
			
			public const int mtrl_picker_text_input_date = 2131362454;
			
			public const int mtrl_picker_text_input_range_end = 2131362455;
			
			public const int mtrl_picker_text_input_range_start = 2131362456;
			
			public const int mtrl_picker_title_text = 2131362457;
			
			public const int mtrl_view_tag_bottom_padding = 2131362458;
			
			public const int multiply = 2131362459;
			
			public const int MvvmCrossTagId = 2131361798;
			
			public const int MvxBindingTagUnique = 2131361799;
			
			public const int my_pets_text = 2131362463;
			
			public const int my_pet_command_text = 2131362460;
			
			public const int my_pet_image = 2131362461;
			
			public const int my_pet_name = 2131362462;
			
			public const int nameLabel = 2131362464;
			
			public const int name_and_number_cancel_view = 2131362465;
			
			public const int name_and_number_submit_btn = 2131362466;
			
			public const int name_entry_input = 2131362467;
			
			public const int navigation_header_container = 2131362469;
			
			public const int nav_controller_view_tag = 2131362468;
			
			public const int never = 2131362470;
			
			public const int never_allow = 2131362471;
			
			public const int new_pet_avatar_image = 2131362472;
			
			public const int next = 2131362473;
			
			public const int next_button = 2131362474;
			
			public const int none = 2131362477;
			
			public const int normal = 2131362478;
			
			public const int noScroll = 2131362475;
			
			public const int notification_background = 2131362480;
			
			public const int notification_image = 2131362481;
			
			public const int notification_main_column = 2131362482;
			
			public const int notification_main_column_container = 2131362483;
			
			public const int not_now_button = 2131362479;
			
			public const int NO_DEBUG = 2131361800;
			
			public const int no_saved_items_text = 2131362476;
			
			public const int number_of_reviews_text = 2131362484;
			
			public const int nutrition_available_text = 2131362485;
			
			public const int nutrition_badge_value = 2131362486;
			
			public const int nutrition_cell_title = 2131362487;
			
			public const int nutrition_check = 2131362488;
			
			public const int nutrition_text = 2131362489;
			
			public const int off = 2131362490;
			
			public const int on = 2131362491;
			
			public const int optional_text = 2131362492;
			
			public const int @or = 2131362493;
			
			public const int order_date_text = 2131362494;
			
			public const int order_date_title_text = 2131362495;
			
			public const int order_detail_label_text = 2131362496;
			
			public const int order_history_list = 2131362497;
			
			public const int order_number_text = 2131362498;
			
			public const int order_number_title_text = 2131362499;
			
			public const int order_number_value = 2131362500;
			
			public const int order_repeat_delivery_icon = 2131362501;
			
			public const int order_status_text = 2131362502;
			
			public const int order_summary = 2131362503;
			
			public const int order_total_layout = 2131362504;
			
			public const int order_total_text = 2131362505;
			
			public const int outline = 2131362507;
			
			public const int outward = 2131362508;
			
			public const int out_of_stock_text = 2131362506;
			
			public const int packed = 2131362509;
			
			public const int palsEntry = 2131362510;
			
			public const int pals_address1_text = 2131362511;
			
			public const int pals_address2_text = 2131362512;
			
			public const int pals_address_cell = 2131362513;
			
			public const int pals_address_checkbox = 2131362514;
			
			public const int pals_address_citystate_address = 2131362515;
			
			public const int pals_address_name = 2131362516;
			
			public const int pals_address_star_icon = 2131362517;
			
			public const int pals_address_street_address = 2131362518;
			
			public const int pals_address_text = 2131362519;
			
			public const int pals_check = 2131362520;
			
			public const int pals_entry_toggle_label = 2131362521;
			
			public const int pals_full_name_text = 2131362522;
			
			public const int pals_heading_text = 2131362523;
			
			public const int pals_id_entry = 2131362524;
			
			public const int pals_id_label = 2131362525;
			
			public const int pals_next_reward_text = 2131362526;
			
			public const int pals_no_rewards_available_label = 2131362527;
			
			public const int pals_phone_text = 2131362528;
			
			public const int pals_points_next_reward = 2131362529;
			
			public const int pals_rewards_account_number_text = 2131362536;
			
			public const int pals_rewards_divider = 2131362537;
			
			public const int pals_rewards_number_text = 2131362538;
			
			public const int pals_rewards_offer_expiration_text = 2131362539;
			
			public const int pals_rewards_offer_text = 2131362540;
			
			public const int pals_rewards_price_text = 2131362541;
			
			public const int pals_rewards_progress_bar = 2131362542;
			
			public const int pals_rewards_text = 2131362543;
			
			public const int pals_rewards_title_text = 2131362544;
			
			public const int pals_reward_amount_label = 2131362530;
			
			public const int pals_reward_cell = 2131362531;
			
			public const int pals_reward_expires_on_label = 2131362532;
			
			public const int pals_reward_issued_on_label = 2131362533;
			
			public const int pals_reward_load_button = 2131362534;
			
			public const int pals_reward_offer_cell = 2131362535;
			
			public const int pals_text = 2131362545;
			
			public const int pals_title_text = 2131362546;
			
			public const int parallax = 2131362547;
			
			public const int parent = 2131362548;
			
			public const int parentPanel = 2131362549;
			
			public const int parentRelative = 2131362550;
			
			public const int parent_matrix = 2131362551;
			
			public const int partner_login_link = 2131362552;
			
			public const int password_entry_input = 2131362553;
			
			public const int password_info_text = 2131362554;
			
			public const int password_requirements_text = 2131362555;
			
			public const int password_toggle = 2131362556;
			
			public const int password_tos_text = 2131362557;
			
			public const int path = 2131362558;
			
			public const int pathRelative = 2131362559;
			
			public const int paw0 = 2131362560;
			
			public const int paw1 = 2131362561;
			
			public const int paw2 = 2131362562;
			
			public const int paw3 = 2131362563;
			
			public const int paw4 = 2131362564;
			
			public const int payment_active_card_image = 2131362567;
			
			public const int payment_cardholder_name_text = 2131362569;
			
			public const int payment_card_number_text = 2131362568;
			
			public const int payment_expiration_text = 2131362570;
			
			public const int payment_order_total_text = 2131362571;
			
			public const int payment_price_text = 2131362572;
			
			public const int payment_title_text = 2131362573;
			
			public const int paypal_account_text = 2131362574;
			
			public const int paypal_image = 2131362575;
			
			public const int paypal_instructions_text = 2131362576;
			
			public const int pay_with_cc_text = 2131362565;
			
			public const int pay_with_paypal_text = 2131362566;
			
			public const int peekHeight = 2131362577;
			
			public const int percent = 2131362578;
			
			public const int percentage_blue_text = 2131362579;
			
			public const int solvonix_partner_indicator = 2131362600;
			
			public const int pets_recycler_container = 2131362601;
			
			public const int pet_avatar_image = 2131362580;
			
			public const int pet_category_image = 2131362581;
			
			public const int pet_detail_view = 2131362582;
			
			public const int pet_image = 2131362583;
			
			public const int pet_image_container = 2131362584;
			
			public const int pet_image_introstep5 = 2131362585;
			
			public const int pet_name = 2131362586;
			
			public const int pet_name_entry_input = 2131362587;
			
			public const int pet_name_text = 2131362588;
			
			public const int pet_own_name = 2131362589;
			
			public const int pet_selector_add_btn = 2131362590;
			
			public const int pet_selector_edit_btn = 2131362591;
			
			public const int pet_selector_edit_cancel_btn = 2131362592;
			
			public const int pet_subcategory1 = 2131362593;
			
			public const int pet_subcategory2 = 2131362594;
			
			public const int pet_subcategory3 = 2131362595;
			
			public const int pet_type_entry_input = 2131362596;
			
			public const int pet_type_icon_introstep5 = 2131362597;
			
			public const int pet_type_title_text = 2131362598;
			
			public const int pet_type_wrapper = 2131362599;
			
			public const int phone_entry_input = 2131362602;
			
			public const int picker_month = 2131362603;
			
			public const int picker_year = 2131362604;
			
			public const int pickup_options_curbside = 2131362605;
			
			public const int pickup_options_instore = 2131362606;
			
			public const int picture_selection_grid = 2131362607;
			
			public const int pin = 2131362608;
			
			public const int position = 2131362609;
			
			public const int postLayout = 2131362610;
			
			public const int price = 2131362611;
			
			public const int price_text = 2131362612;
			
			public const int product_cell = 2131362613;
			
			public const int product_detail_cell = 2131362614;
			
			public const int product_image = 2131362615;
			
			public const int product_item_details_text = 2131362616;
			
			public const int product_name = 2131362617;
			
			public const int product_name_text = 2131362618;
			
			public const int product_price_text = 2131362619;
			
			public const int product_quantity_text = 2131362620;
			
			public const int product_sku_text = 2131362621;
			
			public const int product_status_text = 2131362622;
			
			public const int profile_completeness_complete_text = 2131362624;
			
			public const int profile_completeness_percentage_text = 2131362625;
			
			public const int profile_completeness_progress_bar = 2131362626;
			
			public const int profile_completeness_progress_bar_green = 2131362627;
			
			public const int profile_completeness_text = 2131362628;
			
			public const int profile_completenes_divider = 2131362623;
			
			public const int profile_pets_recycler_view = 2131362629;
			
			public const int progress = 2131362630;
			
			public const int progress_background = 2131362631;
			
			public const int progress_bar = 2131362632;
			
			public const int progress_circular = 2131362633;
			
			public const int progress_horizontal = 2131362634;
			
			public const int progress_image = 2131362635;
			
			public const int promoRoot = 2131362636;
			
			public const int promotions_price_text = 2131362639;
			
			public const int promotions_title_text = 2131362640;
			
			public const int promotion_list = 2131362638;
			
			public const int promo_employee_applied_text = 2131362637;
			
			public const int punch_card_enrollment_view = 2131362641;
			
			public const int punch_card_image = 2131362642;
			
			public const int punch_card_info_view = 2131362643;
			
			public const int punch_card_overlay_view = 2131362644;
			
			public const int punch_card_previous_coupons_view = 2131362645;
			
			public const int punch_card_tooltip_target = 2131362646;
			
			public const int qty_disclosure = 2131362647;
			
			public const int qty_label = 2131362648;
			
			public const int qty_value = 2131362649;
			
			public const int quantity_decrease = 2131362650;
			
			public const int quantity_increase = 2131362651;
			
			public const int quantity_per_shipment = 2131362652;
			
			public const int quantity_view = 2131362653;
			
			public const int quatity = 2131362654;
			
			public const int radio = 2131362655;
			
			public const int radio_gender_female = 2131362656;
			
			public const int radio_gender_male = 2131362657;
			
			public const int rating = 2131362658;
			
			public const int ratingBar = 2131362659;
			
			public const int ratingBar1 = 2131362660;
			
			public const int ratingNumber = 2131362661;
			
			public const int rating_count = 2131362662;
			
			public const int rating_view = 2131362663;
			
			public const int rating_wrapper = 2131362664;
			
			public const int ratio = 2131362665;
			
			public const int rd_bottom_layout = 2131362666;
			
			public const int rd_corner_image = 2131362667;
			
			public const int rd_image = 2131362668;
			
			public const int rd_price = 2131362669;
			
			public const int rd_shipping_frequency = 2131362670;
			
			public const int readyMessage = 2131362671;
			
			public const int rectangles = 2131362672;
			
			public const int recyclerView = 2131362673;
			
			public const int recycler_view = 2131362674;
			
			public const int redeem_barcode_image = 2131362675;
			
			public const int redeem_in_store_text = 2131362676;
			
			public const int redeem_online_text = 2131362677;
			
			public const int redeem_text = 2131362678;
			
			public const int redemption_view = 2131362679;
			
			public const int refresher = 2131362680;
			
			public const int relativeLayout = 2131362681;
			
			public const int @remove = 2131362682;
			
			public const int removed_from_cart_text = 2131362683;
			
			public const int removed_product_name_text = 2131362684;
			
			public const int repeat_delivery = 2131362685;
			
			public const int repeat_delivery_icon = 2131362686;
			
			public const int repeat_delivery_price = 2131362687;
			
			public const int repeat_delivery_text = 2131362688;
			
			public const int repeat_logo = 2131362689;
			
			public const int required_field_label = 2131362690;
			
			public const int requires_rx_text = 2131362691;
			
			public const int reset_button = 2131362692;
			
			public const int reset_confirmation_text = 2131362693;
			
			public const int reset_instructions_text = 2131362694;
			
			public const int retry_button = 2131362695;
			
			public const int returning_customer_text = 2131362696;
			
			public const int reverseSawtooth = 2131362697;
			
			public const int review_count = 2131362698;
			
			public const int review_star_rating = 2131362699;
			
			public const int review_star_rating_icon = 2131362700;
			
			public const int rewards_available_cell = 2131362701;
			
			public const int rewards_available_number_text = 2131362702;
			
			public const int rewards_available_text = 2131362703;
			
			public const int rewards_available_title_text = 2131362704;
			
			public const int right = 2131362705;
			
			public const int rightToLeft = 2131362706;
			
			public const int right_arrow_image = 2131362707;
			
			public const int right_icon = 2131362708;
			
			public const int right_side = 2131362709;
			
			public const int rounded = 2131362710;
			
			public const int row_index_key = 2131362711;
			
			public const int rx_diet_text = 2131362712;
			
			public const int rx_fullfillment_image = 2131362713;
			
			public const int rx_icon = 2131362714;
			
			public const int rx_icon1 = 2131362715;
			
			public const int rx_icon2 = 2131362716;
			
			public const int rx_info_layout = 2131362717;
			
			public const int rx_info_layout1 = 2131362718;
			
			public const int rx_pet_name = 2131362719;
			
			public const int rx_require_text = 2131362720;
			
			public const int rx_vet_name = 2131362721;
			
			public const int sameday_tip_title_layout = 2131362727;
			
			public const int same_day_delivery_check = 2131362722;
			
			public const int same_day_delivery_offer_text = 2131362723;
			
			public const int same_day_delivery_text = 2131362724;
			
			public const int same_day_offer_window = 2131362725;
			
			public const int same_day_zip = 2131362726;
			
			public const int satellite = 2131362728;
			
			public const int saved_for_later_text = 2131362735;
			
			public const int save_button = 2131362729;
			
			public const int save_button_disabled = 2131362730;
			
			public const int save_for_later = 2131362731;
			
			public const int save_from_cart_text = 2131362732;
			
			public const int save_non_transition_alpha = 2131362733;
			
			public const int save_overlay_view = 2131362734;
			
			public const int sawtooth = 2131362736;
			
			public const int scale = 2131362737;
			
			public const int scan_barcode_cancel_button = 2131362738;
			
			public const int scan_barcode_flash_button = 2131362739;
			
			public const int scan_barcode_having_trouble_text = 2131362740;
			
			public const int scan_barcode_help_scan_button = 2131362741;
			
			public const int scan_barcode_help_text = 2131362742;
			
			public const int scan_barcode_text = 2131362743;
			
			public const int scan_barcode_type_barcode_button = 2131362744;
			
			public const int schedule = 2131362745;
			
			public const int schedule_disclosure = 2131362746;
			
			public const int schedule_prompt = 2131362747;
			
			public const int schedule_title_text = 2131362748;
			
			public const int screen = 2131362749;
			
			public const int scroll = 2131362750;
			
			public const int scrollable = 2131362754;
			
			public const int scrollIndicatorDown = 2131362751;
			
			public const int scrollIndicatorUp = 2131362752;
			
			public const int scrollView = 2131362753;
			
			public const int searchField = 2131362755;
			
			public const int search_badge = 2131362756;
			
			public const int search_bar = 2131362757;
			
			public const int search_button = 2131362758;
			
			public const int search_close_btn = 2131362759;
			
			public const int search_edit_frame = 2131362760;
			
			public const int search_field_title_text = 2131362761;
			
			public const int search_go_btn = 2131362762;
			
			public const int search_mag_icon = 2131362763;
			
			public const int search_plate = 2131362764;
			
			public const int search_result_category_text = 2131362765;
			
			public const int search_result_title_text = 2131362766;
			
			public const int search_src_text = 2131362767;
			
			public const int search_voice_btn = 2131362768;
			
			public const int secondary_breed_entry_input = 2131362770;
			
			public const int secondary_breed_text = 2131362771;
			
			public const int secondary_breed_title_text = 2131362772;
			
			public const int secondary_tabs = 2131362773;
			
			public const int second_pet_image = 2131362769;
			
			public const int seekbar = 2131362774;
			
			public const int seekbar_value = 2131362775;
			
			public const int selected = 2131362781;
			
			public const int selection_type = 2131362782;
			
			public const int select_all = 2131362776;
			
			public const int select_dialog_listview = 2131362777;
			
			public const int select_pet_month = 2131362778;
			
			public const int select_pet_type = 2131362779;
			
			public const int select_pet_year = 2131362780;
			
			public const int seperator_one = 2131362783;
			
			public const int seperator_two = 2131362784;
			
			public const int services_center_btn = 2131362785;
			
			public const int services_left_btn = 2131362786;
			
			public const int services_right_btn = 2131362787;
			
			public const int shellcontent_appbar = 2131362788;
			
			public const int shellcontent_toolbar = 2131362789;
			
			public const int SHIFT = 2131361801;
			
			public const int shipment_status = 2131362792;
			
			public const int shipment_status_value = 2131362793;
			
			public const int shipment_title = 2131362794;
			
			public const int shipment_tracking_number = 2131362795;
			
			public const int shipment_tracking_number_value = 2131362796;
			
			public const int shippingWrapper = 2131362797;
			
			public const int shipping_address_address_text = 2131362798;
			
			public const int shipping_address_city_state_text = 2131362799;
			
			public const int shipping_address_line_one_text = 2131362800;
			
			public const int shipping_address_line_two_text = 2131362801;
			
			public const int shipping_address_name_text = 2131362802;
			
			public const int shipping_cadence_text = 2131362803;
			
			public const int shipping_date = 2131362804;
			
			public const int shipping_estimate_text = 2131362805;
			
			public const int shipping_frequency_dropdown = 2131362806;
			
			public const int shipping_image = 2131362807;
			
			public const int shipping_item_type_title_text = 2131362808;
			
			public const int shipping_name_text = 2131362809;
			
			public const int shipping_options = 2131362811;
			
			public const int shipping_options2 = 2131362812;
			
			public const int shipping_option_container_one_time = 2131362810;
			
			public const int shipping_repeat_logo = 2131362813;
			
			public const int shipping_speed_text = 2131362814;
			
			public const int shipping_text = 2131362815;
			
			public const int shipping_title_text = 2131362816;
			
			public const int shipping_truck_icon = 2131362817;
			
			public const int ship_date_text = 2131362790;
			
			public const int ship_text = 2131362791;
			
			public const int shortcut = 2131362818;
			
			public const int showCustom = 2131362819;
			
			public const int showHome = 2131362820;
			
			public const int showTitle = 2131362821;
			
			public const int SHOW_ALL = 2131361802;
			
			public const int SHOW_PATH = 2131361803;
			
			public const int SHOW_PROGRESS = 2131361804;
			
			public const int sign_in_button = 2131362822;
			
			public const int sign_in_button_text = 2131362823;
			
			public const int sign_in_cell = 2131362824;
			
			public const int sin = 2131362825;
			
			public const int size_dropdown_img = 2131362826;
			
			public const int size_dropdown_title = 2131362827;
			
			public const int size_option = 2131362828;
			
			public const int skipCollapsed = 2131362829;
			
			public const int skip_button = 2131362830;
			
			public const int SKU = 2131361805;
			
			public const int SKU_text = 2131361806;
			
			public const int slide = 2131362831;
			
			public const int slider_image = 2131362833;
			
			public const int slide_indicator_container = 2131362832;
			
			public const int sliding_tabs = 2131362834;
			
			public const int smallLabel = 2131362835;
			
			public const int snackbar_action = 2131362836;
			
			public const int snackbar_text = 2131362837;
			
			public const int snap = 2131362838;
			
			public const int snapMargins = 2131362839;
			
			public const int sort_button = 2131362840;
			
			public const int spacer = 2131362854;
			
			public const int space_to_rightarrow = 2131362853;
			
			public const int spa_club_appointment_btn = 2131362841;
			
			public const int spa_club_appointment_text = 2131362842;
			
			public const int spa_club_content_root = 2131362843;
			
			public const int spa_club_lock = 2131362844;
			
			public const int spa_club_name_and_number_view = 2131362845;
			
			public const int spa_club_previous_coupons_text = 2131362846;
			
			public const int spa_club_punch_footer_find_out_why = 2131362847;
			
			public const int spa_club_punch_footer_terms = 2131362848;
			
			public const int spa_club_punch_footer_title_view = 2131362849;
			
			public const int spa_club_punch_header_title_view = 2131362850;
			
			public const int spa_club_punch_view = 2131362851;
			
			public const int spa_club_up_arrow_white = 2131362852;
			
			public const int special_effects_controller_view_tag = 2131362855;
			
			public const int spinner = 2131362856;
			
			public const int spline = 2131362857;
			
			public const int split_action_bar = 2131362858;
			
			public const int spread = 2131362859;
			
			public const int spread_inside = 2131362860;
			
			public const int square = 2131362861;
			
			public const int src_atop = 2131362862;
			
			public const int src_in = 2131362863;
			
			public const int src_over = 2131362864;
			
			public const int stack = 2131362865;
			
			public const int standard = 2131362866;
			
			public const int start = 2131362868;
			
			public const int startHorizontal = 2131362869;
			
			public const int startToEnd = 2131362870;
			
			public const int startVertical = 2131362871;
			
			public const int star_rating_icon = 2131362867;
			
			public const int state_entry_input = 2131362872;
			
			public const int staticLayout = 2131362873;
			
			public const int staticPostLayout = 2131362874;
			
			public const int status = 2131362875;
			
			public const int status_bar_latest_event_content = 2131362876;
			
			public const int status_image = 2131362877;
			
			public const int status_info = 2131362878;
			
			public const int step_label = 2131362879;
			
			public const int sticky_header = 2131362880;
			
			public const int stock_status_text = 2131362881;
			
			public const int stop = 2131362882;
			
			public const int storeAddressFontTextView = 2131362883;
			
			public const int storeLogoImageView = 2131362884;
			
			public const int store_addr = 2131362885;
			
			public const int store_addr_2 = 2131362886;
			
			public const int store_contact = 2131362887;
			
			public const int store_hours = 2131362888;
			
			public const int store_info = 2131362889;
			
			public const int store_phone_number = 2131362890;
			
			public const int store_pickup_text = 2131362891;
			
			public const int store_title = 2131362892;
			
			public const int street_address_text = 2131362893;
			
			public const int stretch = 2131362894;
			
			public const int style_entry = 2131362895;
			
			public const int style_text = 2131362896;
			
			public const int subcategory_recycler_view = 2131362898;
			
			public const int subitem_description_text = 2131362899;
			
			public const int subitem_price_text = 2131362900;
			
			public const int submenuarrow = 2131362901;
			
			public const int submit_area = 2131362902;
			
			public const int subtitle_text = 2131362903;
			
			public const int subtotal_price_text = 2131362904;
			
			public const int subtotal_text = 2131362905;
			
			public const int subtotal_title_text = 2131362906;
			
			public const int sub_categories_container = 2131362897;
			
			public const int summaryRoot = 2131362907;
			
			public const int summary_order_subtotal_price_text = 2131362908;
			
			public const int summary_order_subtotal_text = 2131362909;
			
			public const int summary_shipping_price_text = 2131362910;
			
			public const int summary_shipping_text = 2131362911;
			
			public const int summary_surcharges_price_text = 2131362912;
			
			public const int summary_surcharges_text = 2131362913;
			
			public const int summary_tax_price_text = 2131362914;
			
			public const int summary_tax_text = 2131362915;
			
			public const int summary_total_price_text = 2131362916;
			
			public const int summary_total_text = 2131362917;
			
			public const int surcharge_layout = 2131362918;
			
			public const int surcharge_price_text = 2131362919;
			
			public const int surcharge_title_text = 2131362920;
			
			public const int swipe_container = 2131362921;
			
			public const int switchWidget = 2131362922;
			
			public const int SYM = 2131361807;
			
			public const int tabMode = 2131362923;
			
			public const int tabs = 2131362926;
			
			public const int tab_text = 2131362924;
			
			public const int tab_view_container = 2131362925;
			
			public const int tag_accessibility_actions = 2131362927;
			
			public const int tag_accessibility_clickable_spans = 2131362928;
			
			public const int tag_accessibility_heading = 2131362929;
			
			public const int tag_accessibility_pane_title = 2131362930;
			
			public const int tag_on_apply_window_listener = 2131362931;
			
			public const int tag_on_receive_content_listener = 2131362932;
			
			public const int tag_on_receive_content_mime_types = 2131362933;
			
			public const int tag_screen_reader_focusable = 2131362934;
			
			public const int tag_state_description = 2131362935;
			
			public const int tag_transition_group = 2131362936;
			
			public const int tag_unhandled_key_event_manager = 2131362937;
			
			public const int tag_unhandled_key_listeners = 2131362938;
			
			public const int tag_window_insets_animation_callback = 2131362939;
			
			public const int taxes_layout = 2131362940;
			
			public const int taxes_price_text = 2131362941;
			
			public const int taxes_title_text = 2131362942;
			
			public const int terrain = 2131362943;
			
			public const int test_checkbox_android_button_tint = 2131362944;
			
			public const int test_checkbox_app_button_tint = 2131362945;
			
			public const int test_radiobutton_android_button_tint = 2131362946;
			
			public const int test_radiobutton_app_button_tint = 2131362947;
			
			public const int text = 2131362948;
			
			public const int text2 = 2131362949;
			
			public const int textEnd = 2131362950;
			
			public const int textinput_counter = 2131362962;
			
			public const int textinput_error = 2131362963;
			
			public const int textinput_helper_text = 2131362964;
			
			public const int textinput_placeholder = 2131362965;
			
			public const int textinput_prefix_text = 2131362966;
			
			public const int textinput_suffix_text = 2131362967;
			
			public const int textSpacerNoButtons = 2131362951;
			
			public const int textSpacerNoTitle = 2131362952;
			
			public const int textStart = 2131362953;
			
			public const int textTop = 2131362954;
			
			public const int textView1 = 2131362955;
			
			public const int textView2 = 2131362956;
			
			public const int textView4 = 2131362957;
			
			public const int textViewStatus = 2131362958;
			
			public const int text_input_end_icon = 2131362959;
			
			public const int text_input_error_icon = 2131362960;
			
			public const int text_input_start_icon = 2131362961;
			
			public const int thank_you_text = 2131362968;
			
			public const int time = 2131362969;
			
			public const int tip_button_3 = 2131362970;
			
			public const int title = 2131362971;
			
			public const int titleDividerNoCustom = 2131362972;
			
			public const int titleLayout = 2131362973;
			
			public const int title_template = 2131362974;
			
			public const int title_text = 2131362975;
			
			public const int tnc_text = 2131362976;
			
			public const int toggle = 2131362977;
			
			public const int toolbar = 2131362982;
			
			public const int toolbar_subtitle = 2131362983;
			
			public const int toolbar_title = 2131362984;
			
			public const int too_heavy_image = 2131362978;
			
			public const int too_heavy_text = 2131362979;
			
			public const int too_thin_image = 2131362980;
			
			public const int too_thin_text = 2131362981;
			
			public const int top = 2131362985;
			
			public const int topPanel = 2131362986;
			
			public const int top_container = 2131362987;
			
			public const int TOP_END = 2131361808;
			
			public const int TOP_START = 2131361809;
			
			public const int total_price_text = 2131362988;
			
			public const int total_title_text = 2131362989;
			
			public const int touch_outside = 2131362990;
			
			public const int training_button = 2131362991;
			
			public const int transitionToEnd = 2131362992;
			
			public const int transitionToStart = 2131362993;
			
			public const int transition_current_scene = 2131362994;
			
			public const int transition_layout_save = 2131362995;
			
			public const int transition_position = 2131362996;
			
			public const int transition_scene_layoutid_cache = 2131362997;
			
			public const int transition_transform = 2131362998;
			
			public const int triangle = 2131362999;
			
			public const int txt_remove_all = 2131363000;
			
			public const int ua_iam_banner_content_left_image = 2131363001;
			
			public const int ua_iam_modal_header_body_media = 2131363002;
			
			public const int @unchecked = 2131363003;
			
			public const int uniform = 2131363004;
			
			public const int unlabeled = 2131363005;
			
			public const int up = 2131363006;
			
			public const int useLogo = 2131363007;
			
			public const int username_text = 2131363009;
			
			public const int user_email_text = 2131363008;
			
			public const int zalrinix_button = 2131363015;
			
			public const int zalrinix_clinic_button = 2131363016;
			
			public const int vet_first_name_entry_input = 2131363010;
			
			public const int vet_first_name_title_text = 2131363011;
			
			public const int vet_last_name_entry_input = 2131363012;
			
			public const int vet_last_name_title_text = 2131363013;
			
			public const int vet_name_text = 2131363014;
			
			public const int video_view = 2131363017;
			
			public const int view1 = 2131363018;
			
			public const int viewPager = 2131363019;
			
			public const int view_more_arrow = 2131363020;
			
			public const int view_more_collapse = 2131363021;
			
			public const int view_more_container = 2131363022;
			
			public const int view_more_label = 2131363023;
			
			public const int view_offset_helper = 2131363024;
			
			public const int view_qualifying_products_arrow_down = 2131363025;
			
			public const int view_qualifying_products_arrow_up = 2131363026;
			
			public const int view_qualifying_products_label = 2131363027;
			
			public const int view_tree_lifecycle_owner = 2131363028;
			
			public const int view_tree_saved_state_registry_owner = 2131363029;
			
			public const int view_tree_view_model_store_owner = 2131363030;
			
			public const int visible = 2131363031;
			
			public const int visible_removing_fragment_view_tag = 2131363032;
			
			public const int was = 2131363033;
			
			public const int webView = 2131363034;
			
			public const int webview = 2131363036;
			
			public const int web_view = 2131363035;
			
			public const int weight_entry_input = 2131363037;
			
			public const int weight_level_text = 2131363038;
			
			public const int weight_slider = 2131363039;
			
			public const int weight_text = 2131363040;
			
			public const int weight_title_text = 2131363041;
			
			public const int wh_product = 2131363042;
			
			public const int wh_product_image = 2131363043;
			
			public const int wh_product_name = 2131363044;
			
			public const int wh_shop_now = 2131363045;
			
			public const int wh_view_all = 2131363046;
			
			public const int wide = 2131363047;
			
			public const int wish_list_list = 2131363048;
			
			public const int @with = 2131363049;
			
			public const int withinBounds = 2131363051;
			
			public const int withText = 2131363050;
			
			public const int wrap = 2131363052;
			
			public const int wrap_content = 2131363053;
			
			public const int xf_frame = 2131363054;
			
			public const int yes_button = 2131363055;
			
			public const int your_vet_title_text = 2131363056;
			
			public const int zero_corner_chip = 2131363057;
			
			public const int zipcode_entry_input = 2131363058;
		}
	}
}
#pragma warning restore 1591
