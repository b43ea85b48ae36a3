/*
 * Names the app's image assets as strings, grouped by screen or feature such as navigation,
 * payment cards, store maps, weight scales and curbside pickup. The fields are static readonly
 * rather than const, so callers read the values at run time. A changed name therefore takes effect
 * without recompiling other assemblies that use it. Nearly every value is identical to its field
 * name. Variants of one picture differ only by a suffix for colour, direction or selection state.
 */
namespace Solvonix.Core
{
    public static class ImageStrings
    {
        /// <summary>
        /// Callers receive the string, not the field name, so renaming a field alone leaves the
        /// looked-up text unchanged.
        /// </summary>
        public static readonly string ic_partner_badge = "ic_partner_badge";

        /* Carat Icons */

        public static readonly string ic_carat_right_blue = "ic_carat_right_blue";
        public static readonly string ic_carat_right_darkgrey = "ic_carat_right_darkgrey";
        public static readonly string ic_carat_right_white = "ic_carat_right_white";

        public static readonly string ic_carat_left_blue = "ic_carat_left_blue";
        public static readonly string ic_carat_left_darkgrey = "ic_carat_left_darkgrey";
        public static readonly string ic_carat_left_white = "ic_carat_left_white";

        public static readonly string ic_carat_up_blue = "ic_carat_up_blue";
        public static readonly string ic_carat_up_darkgrey = "ic_carat_up_darkgrey";
        public static readonly string ic_carat_up_white = "ic_carat_up_white";

        public static readonly string ic_carat_down_blue = "ic_carat_down_blue";
        public static readonly string ic_carat_down_darkgrey = "ic_carat_down_darkgrey";
        public static readonly string ic_carat_down_white = "ic_carat_down_white";

        /* Bottom Navigation bar*/

        public static readonly string ic_pets_bottom_nav_selected = "ic_pets_bottom_nav_selected";
        public static readonly string ic_pets_bottom_nav = "ic_pets_bottom_nav";
        public static readonly string ic_shop_bottom_nav_selected = "ic_shop_bottom_nav_selected";
        public static readonly string ic_shop_bottom_nav = "ic_shop_bottom_nav";

        /* Header Images */
        public static readonly string ic_scan = "ic_scan";
        public static readonly string ic_search_magnify = "ic_search_magnify";
        public static readonly string ic_search_magnify_white = "ic_search_magnify_white";

        /* Drawer Images */

        public static readonly string ic_sign_out = "ic_sign_out";
        public static readonly string ic_grooming = "ic_grooming";
        public static readonly string ic_my_store = "ic_my_store";
        public static readonly string ic_pals_rewards = "ic_pals_rewards";
        public static readonly string ic_rd_account = "ic_rd_account";
        public static readonly string ic_buy_again = "ic_buy_again";
        public static readonly string ic_orders = "ic_orders";
        public static readonly string ic_info = "ic_info";
        /// <summary>
        /// From here the drawer group also lists bottom navigation icons, whose selected forms
        /// follow in the next block.
        /// </summary>
        public static readonly string ic_repeat_delivery_bottom_nav = "ic_repeat_delivery_bottom_nav";
        public static readonly string ic_account_bottom_nav = "ic_account_bottom_nav";
        public static readonly string ic_account_badge_bottom_nav = "ic_account_badge_bottom_nav";
        public static readonly string ic_cart_bottom_nav = "ic_cart_bottom_nav";
        public static readonly string ic_grooming_calendar_bottom_nav = "ic_grooming_calendar_bottom_nav";
        public static readonly string ic_home_bottom_nav = "ic_home_bottom_nav";

        public static readonly string ic_repeat_delivery_bottom_nav_selected = "ic_repeat_delivery_bottom_nav";
        /// <summary>
        /// Each name here is its unselected partner above with _selected appended, for account,
        /// cart, account badge, grooming calendar and home.
        /// </summary>
        public static readonly string ic_account_bottom_nav_selected = "ic_account_bottom_nav_selected";
        public static readonly string ic_cart_bottom_nav_selected = "ic_cart_bottom_nav_selected";
        public static readonly string ic_account_badge_bottom_nav_selected = "ic_account_badge_bottom_nav_selected";
        public static readonly string ic_grooming_calendar_bottom_nav_selected = "ic_grooming_calendar_bottom_nav_selected";
        public static readonly string ic_home_bottom_nav_selected = "ic_home_bottom_nav_selected";

        /* Miscellaneous */
        public static readonly string ic_locate = "ic_locate";
        public static readonly string ic_add_white = "ic_add_white";

        /* Buttons */
        public static readonly string btn_arrow_forward = "btn_arrow_forward";
        public static readonly string btn_arrow_forward_disabled = "btn_arrow_forward_disabled";
        public static readonly string btn_radio_empty = "btn_radio_empty";
        public static readonly string btn_radio_filled_blue = "btn_radio_filled_blue";

        /* Icons */
        public static readonly string ic_cart = "ic_cart";
        public static readonly string ic_confirmation_check = "ic_confirmation_check";
        public static readonly string ic_error = "ic_error";
        public static readonly string ic_minus_collapse = "ic_minus_collapse";
        public static readonly string ic_plus_expand = "ic_plus_expand";
        public static readonly string ic_reviewStars_empty = "ic_reviewStars_empty";
        public static readonly string ic_reviewStars_filled = "ic_reviewStars_filled";

        /* Logos */
        public static readonly string logo_solvonix = "logo_solvonix";
        public static readonly string logo_solvonix_new_blue = "logo_solvonix_new_blue";
        public static readonly string logo_store_locator = "logo_store_locator";

        /// <summary>
        /// Arrow names here use both the btn_ and ic_ prefixes. btn_add and btn_subtract each have
        /// a _disabled partner.
        /// </summary>
        public static readonly string btn_arrow_up = "btn_arrow_up";
        public static readonly string btn_arrow_down = "btn_arrow_down";
        public static readonly string ic_arrow_down_gray = "ic_arrow_down_gray";
        public static readonly string ic_arrow_up_gray = "ic_arrow_up_gray";
        /// <summary>
        /// btn_arrow_up_white adds a colour suffix to btn_arrow_up. btn_arrow_down has no white
        /// form in this class.
        /// </summary>
        public static readonly string btn_arrow_up_white = "btn_arrow_up_white";
        public static readonly string btn_add_pet_all = "btn_add_pet_all";
        public static readonly string btn_X = "btn_X";
        public static readonly string btn_add = "btn_add";
        public static readonly string btn_paused = "btn_paused";
        public static readonly string ic_wallet = "ic_wallet";
        public static readonly string ic_address_book = "ic_address_book";
        public static readonly string ic_scissors_cyan = "ic_scissors_cyan";
        public static readonly string ic_my_vet = "ic_my_vet";
        public static readonly string btn_add_disabled = "btn_add_disabled";
        public static readonly string btn_subtract = "btn_subtract";
        public static readonly string btn_subtract_disabled = "btn_subtract_disabled";
        public static readonly string ic_arrow_back = "ic_arrow_back";
        public static readonly string ic_avatar_profile = "ic_avatar_profile";
        /* Bottom navigation */

        public static readonly string ic_tabbar_profile_selected = "ic_tabbar_profile_selected";
        public static readonly string ic_tabbar_profile_unselected = "ic_tabbar_profile_unselected";
        public static readonly string ic_tabbar_shop_selected = "ic_tabbar_shop_selected";
        public static readonly string ic_tabbar_shop_unselected = "ic_tabbar_shop_unselected";
        public static readonly string ic_tabbar_repeatDelivery_selected = "ic_tabbar_repeatDelivery_selected";
        public static readonly string ic_tabbar_repeatDelivery_unselected = "ic_tabbar_repeatDelivery_unselected";
        public static readonly string ic_tabbar_search_selected = "ic_tabbar_search_selected";
        public static readonly string ic_tabbar_search_unselected = "ic_tabbar_search_unselected";
        public static readonly string ic_tabbar_buyAgain_selected = "ic_tabbar_buyAgain_selected";
        public static readonly string ic_tabbar_buyAgain_unselected = "ic_tabbar_buyAgain_unselected";
        public static readonly string ic_tabbar_help_selected = "ic_tabbar_help_selected";
        public static readonly string ic_tabbar_help_unselected = "ic_tabbar_help_unselected";
        public static readonly string ic_tabbar_home_selected = "ic_tabbar_home_selected";
        public static readonly string ic_tabbar_home_unselected = "ic_tabbar_home_unselected";
        public static readonly string ic_tabbar_stores_selected = "ic_tabbar_stores_selected";
        public static readonly string ic_tabbar_stores_unselected = "ic_tabbar_stores_unselected";

        /// <summary>
        /// The barcode, settings, ships-by and veterinarian icons sit outside any group comment.
        /// </summary>
        public static readonly string ic_barcode = "ic_barcode";
        public static readonly string ic_settings = "ic_settings";
        /// <summary>
        /// ic_shipsBy and ic_ships_by differ only in spelling and case, yet they are separate
        /// strings.
        /// </summary>
        public static readonly string ic_shipsBy = "ic_shipsBy";
        public static readonly string ic_ships_by = "ic_ships_by";
        public static readonly string ic_veterinarians = "ic_veterinarians";

        // Credit card icons
        public static readonly string ic_CC_AmEx_color = "ic_CC_AmEx_color";
        public static readonly string ic_CC_AmEx_gray = "ic_CC_AmEx_gray";
        public static readonly string ic_CC_Discover_color = "ic_CC_Discover_color";
        public static readonly string ic_CC_Discover_gray = "ic_CC_Discover_gray";
        public static readonly string ic_CC_Master_color = "ic_CC_Master_color";
        public static readonly string ic_CC_Master_gray = "ic_CC_Master_gray";
        public static readonly string ic_CC_PayPal_color = "ic_CC_PayPal_color";
        public static readonly string ic_CC_PayPal_gray = "ic_CC_PayPal_gray";
        public static readonly string ic_CC_Visa_color = "ic_CC_Visa_color";
        public static readonly string ic_CC_Visa_gray = "ic_CC_Visa_gray";
        public static readonly string ic_GiftCard_color = "ic_GiftCard_color";
        public static readonly string ic_GiftCard_gray = "ic_GiftCard_gray";
        public static readonly string ic_SolvonixPay_color = "ic_SolvonixPay_color";
        public static readonly string ic_SolvonixPay_gray = "ic_SolvonixPay_gray";

        /* Onboarding Images */
        public static readonly string img_onboarding_FPOBanner = "img_onboarding_FPOBanner";

        /* Landing Page Images */
        public static readonly string img_landing_AdoptAtSolvonix = "img_landing_AdoptAtSolvonix";
        public static readonly string img_landing_PetTrainingGrooming = "img_landing_PetTrainingGrooming";
        public static readonly string img_landing_WholeHearted = "img_landing_WholeHearted";

        //Credit card
        public static readonly string img_cc_empty = "img_cc_empty";

        //My stores page
        public static readonly string ic_location_favorite      =   "ic_location_favorite";
        public static readonly string ic_location_unleashed     =   "ic_location_unleashed";
        public static readonly string ic_location_solvonix         =   "ic_location_solvonix";
        public static readonly string ic_location_grey          =   "ic_location_grey";
        /// <summary>
        /// ic_store_map_pin is a separate string from ic_mystore_map_pin in a later block.
        /// </summary>
        public static readonly string ic_store_map_pin          =   "ic_store_map_pin";
        /// <summary>
        /// store_pin_white, store_pin_navy and store_pin_charcoal lack the ic_ prefix that the pin
        /// names further down carry, so the two sets are six different strings.
        /// </summary>
        public static readonly string store_pin_white           =   "store_pin_white";
        public static readonly string store_pin_navy            =   "store_pin_navy";
        public static readonly string store_pin_charcoal        =   "store_pin_charcoal";
        /// <summary>
        /// logo_unleashed_detailpage shares only its logo_ prefix with the other logo names. It is
        /// declared here, next to the store pins.
        /// </summary>
        public static readonly string logo_unleashed_detailpage = "logo_unleashed_detailpage";

        public static readonly string ic_logout = "ic_logout";
        public static readonly string ic_email = "ic_email";
        public static readonly string ic_comm_prefs = "ic_comm_prefs";
        public static readonly string ic_shipment = "ic_shipment";
        public static readonly string ic_phone = "ic_phone";
        /// <summary>
        /// ic_allorders and ic_orders in the drawer group are distinct strings, as are ic_logout
        /// here and ic_sign_out.
        /// </summary>
        public static readonly string ic_allorders = "ic_allorders";
        public static readonly string img_empty_order = "img_empty_order";
        public static readonly string img_no_image = "img_no_image";
        public static readonly string bell_icon = "bell_icon";


        /*Subcategory icon images*/
        public static readonly string img_food = "img_food";
        public static readonly string img_treats = "img_treats";
        public static readonly string img_play_wear = "img_play_wear";
        public static readonly string img_receipt = "img_receipt";
        public static readonly string ic_play = "ic_play";
        public static readonly string ic_shipping_truck_green = "ic_shipping_truck_green";
        public static readonly string ic_alert_red = "ic_alert_red";
        public static readonly string my_store_white = "my_store_white";

        /*Product gallery*/
        public static readonly string ic_sled = "ic_sled";

        /* Weight management dog fat scale */
        public static readonly string ic_weight_ideal_mark_cat = "ic_weight_ideal_mark_cat";
        public static readonly string ic_weight_ideal_mark_dog = "ic_weight_ideal_mark_dog";
        public static readonly string ic_weight_ideal_LGmark_cat_green = "ic_weight_ideal_LGmark_cat_green";
        public static readonly string ic_weight_ideal_LGmark_dog_green = "ic_weight_ideal_LGmark_dog_green";
        public static readonly string ic_weight_ideal_LGmark_cat_grey = "ic_weight_ideal_LGmark_cat_grey";
        public static readonly string ic_weight_ideal_LGmark_dog_grey = "ic_weight_ideal_LGmark_dog_grey";
        public static readonly string ic_weight_tooFat_mark_cat = "ic_weight_tooFat_mark_cat";
        public static readonly string ic_weight_tooFat_mark_dog = "ic_weight_tooFat_mark_dog";
        public static readonly string ic_weight_tooFat_LGmark_cat_green = "ic_weight_tooFat_LGmark_cat_green";
        public static readonly string ic_weight_tooFat_LGmark_dog_green = "ic_weight_tooFat_LGmark_dog_green";
        public static readonly string ic_weight_tooFat_LGmark_cat_grey = "ic_weight_tooFat_LGmark_cat_grey";
        public static readonly string ic_weight_tooFat_LGmark_dog_grey = "ic_weight_tooFat_LGmark_dog_grey";
        public static readonly string ic_weight_tooThin_mark_cat = "ic_weight_tooThin_mark_cat";
        public static readonly string ic_weight_tooThin_mark_dog = "ic_weight_tooThin_mark_dog";
        public static readonly string ic_weight_tooThin_LGmark_cat_green = "ic_weight_tooThin_LGmark_cat_green";
        public static readonly string ic_weight_tooThin_LGmark_dog_green = "ic_weight_tooThin_LGmark_dog_green";
        public static readonly string ic_weight_tooThin_LGmark_cat_grey = "ic_weight_tooThin_LGmark_cat_grey";
        public static readonly string ic_weight_tooThin_LGmark_dog_grey = "ic_weight_tooThin_LGmark_dog_grey";

        /* PetType images */
        public static readonly string img_pettype_ = "img_pettype_";

        /* Complete Care Collection */
        public static readonly string ic_ccare_dental_care = "ic_ccare_dental_care";
        public static readonly string ic_ccare_flea_tick = "ic_ccare_flea_tick";
        public static readonly string ic_ccare_food = "ic_ccare_food";
        public static readonly string ic_ccare_grooming = "ic_ccare_grooming";
        public static readonly string ic_ccare_toys = "ic_ccare_toys";
        public static readonly string ic_ccare_treat_chews = "ic_ccare_treat_chews";
        public static readonly string ic_ccare_no_products_icon = "ic_ccare_no_products_icon";
        public static readonly string ic_ccare_has_product_icon = "ic_ccare_has_product_icon";
        public static readonly string ic_ccare_gray_checkbox = "ic_ccare_gray_checkbox";
        public static readonly string ic_ccare_green_checkbox = "ic_ccare_green_checkbox";
        public static readonly string ic_ccare_background_ombre = "ic_ccare_background_ombre";
        /// <summary>
        /// The six pet type suffixes are dog, cat, bird, reptile, fish and smallpet, the last
        /// written as one word.
        /// </summary>
        public static readonly string ic_ccare_pettype_dog = "ic_ccare_pettype_dog";
        public static readonly string ic_ccare_pettype_cat = "ic_ccare_pettype_cat";
        public static readonly string ic_ccare_pettype_bird = "ic_ccare_pettype_bird";
        public static readonly string ic_ccare_pettype_reptile = "ic_ccare_pettype_reptile";
        public static readonly string ic_ccare_pettype_fish = "ic_ccare_pettype_fish";
        public static readonly string ic_ccare_pettype_smallpet = "ic_ccare_pettype_smallpet";
        public static readonly string ic_ccare_no_image = "ic_ccare_no_image";
        public static readonly string ic_ccare_hz_green = "ic_ccare_hz_green";
        public static readonly string ic_ccare_hz_red = "ic_ccare_hz_red";
        public static readonly string ic_ccare_hz_gray = "ic_ccare_hz_gray";

        /* Curbside */
        public static readonly string curbside_complete = "curbside_complete";
        public static readonly string curbside_im_here = "curbside_im_here";
        public static readonly string curbside_on_my_way = "curbside_on_my_way";
        public static readonly string ic_curbside_car_grey = "ic_curbside_car_grey";
        public static readonly string ic_curbside_car_white = "ic_curbside_car_white";
        public static readonly string solvonix_logo_blue = "solvonix_logo_blue";
        public static readonly string solvonix_logo_white = "solvonix_logo_white";

        /// <summary>
        /// A navy background image and a second set of store pins in navy, white and charcoal, this
        /// time with the ic_ prefix.
        /// </summary>
        public static readonly string img_bg_navy_ombre = "img_bg_navy_ombre";
        public static readonly string ic_store_pin_navy = "ic_store_pin_navy";
        public static readonly string ic_store_pin_white = "ic_store_pin_white";
        public static readonly string ic_store_pin_charcoal = "ic_store_pin_charcoal";
        public static readonly string ic_vital_care = "ic_vital_care";
        public static readonly string ic_mystore_map_pin = "ic_mystore_map_pin";

        /// <summary>
        /// Page control dots come as outline and filled, each with a _grey variant, four names in
        /// all.
        /// </summary>
        public static readonly string img_page_control_outline = "img_page_control_outline";
        public static readonly string img_page_control_filled = "img_page_control_filled";
        public static readonly string img_page_control_outline_grey = "img_page_control_outline_grey";
        public static readonly string img_page_control_filled_grey = "img_page_control_filled_grey";
        public static readonly string ic_customer_home_location = "ic_customer_home_location";
        public static readonly string ic_delivery_person_location = "ic_delivery_person_location";
        public static readonly string ic_foodclub = "ic_foodclub";

        /*Awards*/
        public static readonly string ic_perks_progress_07 = "ic_perks_progress_07";
        public static readonly string ic_perks_progress_17 = "ic_perks_progress_17";
        public static readonly string ic_perks_progress_27 = "ic_perks_progress_27";
        public static readonly string ic_perks_progress_37 = "ic_perks_progress_37";
        public static readonly string ic_perks_progress_47 = "ic_perks_progress_47";
        public static readonly string ic_perks_progress_57 = "ic_perks_progress_57";
        public static readonly string ic_perks_progress_67 = "ic_perks_progress_67";
        public static readonly string ic_perks_progress_77 = "ic_perks_progress_77";
        public static readonly string ic_rewards_indicator_bg = "ic_rewards_indicator_bg";
        /// <summary>
        /// ic_rewards_indicator_bg, ic_grooming_spa_club_rewards and ic_reward_circle do not follow
        /// the numbered pattern of the progress names above.
        /// </summary>
        public static readonly string ic_grooming_spa_club_rewards = "ic_grooming_spa_club_rewards";
        public static readonly string ic_reward_circle = "ic_reward_circle";

        /// <summary>
        /// inbox_white and icon_trash use neither the ic_ nor the btn_ prefix that most names in
        /// this class carry.
        /// </summary>
        public static readonly string inbox_white = "inbox_white";
        public static readonly string icon_trash = "icon_trash";
        public static readonly string ic_apple_pay = "ic_apple_pay";
        public static readonly string ic_whole_health_check = "ic_whole_health_check";
        public static readonly string ic_weight_underweight = "ic_weight_underweight";

    }
}
