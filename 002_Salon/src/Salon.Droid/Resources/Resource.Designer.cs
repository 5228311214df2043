#pragma warning disable 1591

namespace Salon.Droid {
    
    
    /// <summary>
    ///  Aapt 生成的资源的包装类
    ///  此类是根据资产资源自动生成的。
    ///  应用程序构建应用时，必须重新生成到此类中的任何更改将丢失。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        public partial class Drawable {
            /// <summary>Resource identifier for the "abc_ab_share_pack_mtrl_alpha" resource.</summary>
            public const int abc_ab_share_pack_mtrl_alpha = 2131165190;

            /// <summary>Resource identifier for the "abc_action_bar_item_background_material" resource.</summary>
            public const int abc_action_bar_item_background_material = 2131165191;

            /// <summary>Resource identifier for the "abc_btn_borderless_material" resource.</summary>
            public const int abc_btn_borderless_material = 2131165192;

            /// <summary>Resource identifier for the "abc_btn_check_material" resource.</summary>
            public const int abc_btn_check_material = 2131165193;

            /// <summary>Resource identifier for the "abc_btn_check_material_anim" resource.</summary>
            public const int abc_btn_check_material_anim = 2131165194;

            /// <summary>Resource identifier for the "abc_btn_check_to_on_mtrl_000" resource.</summary>
            public const int abc_btn_check_to_on_mtrl_000 = 2131165195;

            /// <summary>Resource identifier for the "abc_btn_check_to_on_mtrl_015" resource.</summary>
            public const int abc_btn_check_to_on_mtrl_015 = 2131165196;

            /// <summary>Resource identifier for the "abc_btn_colored_material" resource.</summary>
            public const int abc_btn_colored_material = 2131165197;

            /// <summary>Resource identifier for the "abc_btn_default_mtrl_shape" resource.</summary>
            public const int abc_btn_default_mtrl_shape = 2131165198;

            /// <summary>Resource identifier for the "abc_btn_radio_material" resource.</summary>
            public const int abc_btn_radio_material = 2131165199;

            /// <summary>Resource identifier for the "abc_btn_radio_material_anim" resource.</summary>
            public const int abc_btn_radio_material_anim = 2131165200;

            /// <summary>Resource identifier for the "abc_btn_radio_to_on_mtrl_000" resource.</summary>
            public const int abc_btn_radio_to_on_mtrl_000 = 2131165201;

            /// <summary>Resource identifier for the "abc_btn_radio_to_on_mtrl_015" resource.</summary>
            public const int abc_btn_radio_to_on_mtrl_015 = 2131165202;

            /// <summary>Resource identifier for the "abc_btn_switch_to_on_mtrl_00001" resource.</summary>
            public const int abc_btn_switch_to_on_mtrl_00001 = 2131165203;

            /// <summary>Resource identifier for the "abc_btn_switch_to_on_mtrl_00012" resource.</summary>
            public const int abc_btn_switch_to_on_mtrl_00012 = 2131165204;

            /// <summary>Resource identifier for the "abc_cab_background_internal_bg" resource.</summary>
            public const int abc_cab_background_internal_bg = 2131165205;

            /// <summary>Resource identifier for the "abc_cab_background_top_material" resource.</summary>
            public const int abc_cab_background_top_material = 2131165206;

            /// <summary>Resource identifier for the "abc_cab_background_top_mtrl_alpha" resource.</summary>
            public const int abc_cab_background_top_mtrl_alpha = 2131165207;

            /// <summary>Resource identifier for the "abc_control_background_material" resource.</summary>
            public const int abc_control_background_material = 2131165208;

            /// <summary>Resource identifier for the "abc_dialog_material_background" resource.</summary>
            public const int abc_dialog_material_background = 2131165209;

            /// <summary>Resource identifier for the "abc_edit_text_material" resource.</summary>
            public const int abc_edit_text_material = 2131165210;

            /// <summary>Resource identifier for the "abc_ic_ab_back_material" resource.</summary>
            public const int abc_ic_ab_back_material = 2131165211;

            /// <summary>Resource identifier for the "abc_ic_arrow_drop_right_black_24dp" resource.</summary>
            public const int abc_ic_arrow_drop_right_black_24dp = 2131165212;

            /// <summary>Resource identifier for the "abc_ic_clear_material" resource.</summary>
            public const int abc_ic_clear_material = 2131165213;

            /// <summary>Resource identifier for the "abc_ic_commit_search_api_mtrl_alpha" resource.</summary>
            public const int abc_ic_commit_search_api_mtrl_alpha = 2131165214;

            /// <summary>Resource identifier for the "abc_ic_go_search_api_material" resource.</summary>
            public const int abc_ic_go_search_api_material = 2131165215;

            /// <summary>Resource identifier for the "abc_ic_menu_copy_mtrl_am_alpha" resource.</summary>
            public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165216;

            /// <summary>Resource identifier for the "abc_ic_menu_cut_mtrl_alpha" resource.</summary>
            public const int abc_ic_menu_cut_mtrl_alpha = 2131165217;

            /// <summary>Resource identifier for the "abc_ic_menu_overflow_material" resource.</summary>
            public const int abc_ic_menu_overflow_material = 2131165218;

            /// <summary>Resource identifier for the "abc_ic_menu_paste_mtrl_am_alpha" resource.</summary>
            public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165219;

            /// <summary>Resource identifier for the "abc_ic_menu_selectall_mtrl_alpha" resource.</summary>
            public const int abc_ic_menu_selectall_mtrl_alpha = 2131165220;

            /// <summary>Resource identifier for the "abc_ic_menu_share_mtrl_alpha" resource.</summary>
            public const int abc_ic_menu_share_mtrl_alpha = 2131165221;

            /// <summary>Resource identifier for the "abc_ic_search_api_material" resource.</summary>
            public const int abc_ic_search_api_material = 2131165222;

            /// <summary>Resource identifier for the "abc_ic_star_black_16dp" resource.</summary>
            public const int abc_ic_star_black_16dp = 2131165223;

            /// <summary>Resource identifier for the "abc_ic_star_black_36dp" resource.</summary>
            public const int abc_ic_star_black_36dp = 2131165224;

            /// <summary>Resource identifier for the "abc_ic_star_black_48dp" resource.</summary>
            public const int abc_ic_star_black_48dp = 2131165225;

            /// <summary>Resource identifier for the "abc_ic_star_half_black_16dp" resource.</summary>
            public const int abc_ic_star_half_black_16dp = 2131165226;

            /// <summary>Resource identifier for the "abc_ic_star_half_black_36dp" resource.</summary>
            public const int abc_ic_star_half_black_36dp = 2131165227;

            /// <summary>Resource identifier for the "abc_ic_star_half_black_48dp" resource.</summary>
            public const int abc_ic_star_half_black_48dp = 2131165228;

            /// <summary>Resource identifier for the "abc_ic_voice_search_api_material" resource.</summary>
            public const int abc_ic_voice_search_api_material = 2131165229;

            /// <summary>Resource identifier for the "abc_item_background_holo_dark" resource.</summary>
            public const int abc_item_background_holo_dark = 2131165230;

            /// <summary>Resource identifier for the "abc_item_background_holo_light" resource.</summary>
            public const int abc_item_background_holo_light = 2131165231;

            /// <summary>Resource identifier for the "abc_list_divider_material" resource.</summary>
            public const int abc_list_divider_material = 2131165232;

            /// <summary>Resource identifier for the "abc_list_divider_mtrl_alpha" resource.</summary>
            public const int abc_list_divider_mtrl_alpha = 2131165233;

            /// <summary>Resource identifier for the "abc_list_focused_holo" resource.</summary>
            public const int abc_list_focused_holo = 2131165234;

            /// <summary>Resource identifier for the "abc_list_longpressed_holo" resource.</summary>
            public const int abc_list_longpressed_holo = 2131165235;

            /// <summary>Resource identifier for the "abc_list_pressed_holo_dark" resource.</summary>
            public const int abc_list_pressed_holo_dark = 2131165236;

            /// <summary>Resource identifier for the "abc_list_pressed_holo_light" resource.</summary>
            public const int abc_list_pressed_holo_light = 2131165237;

            /// <summary>Resource identifier for the "abc_list_selector_background_transition_holo_dark" resource.</summary>
            public const int abc_list_selector_background_transition_holo_dark = 2131165238;

            /// <summary>Resource identifier for the "abc_list_selector_background_transition_holo_light" resource.</summary>
            public const int abc_list_selector_background_transition_holo_light = 2131165239;

            /// <summary>Resource identifier for the "abc_list_selector_disabled_holo_dark" resource.</summary>
            public const int abc_list_selector_disabled_holo_dark = 2131165240;

            /// <summary>Resource identifier for the "abc_list_selector_disabled_holo_light" resource.</summary>
            public const int abc_list_selector_disabled_holo_light = 2131165241;

            /// <summary>Resource identifier for the "abc_list_selector_holo_dark" resource.</summary>
            public const int abc_list_selector_holo_dark = 2131165242;

            /// <summary>Resource identifier for the "abc_list_selector_holo_light" resource.</summary>
            public const int abc_list_selector_holo_light = 2131165243;

            /// <summary>Resource identifier for the "abc_menu_hardkey_panel_mtrl_mult" resource.</summary>
            public const int abc_menu_hardkey_panel_mtrl_mult = 2131165244;

            /// <summary>Resource identifier for the "abc_popup_background_mtrl_mult" resource.</summary>
            public const int abc_popup_background_mtrl_mult = 2131165245;

            /// <summary>Resource identifier for the "abc_ratingbar_indicator_material" resource.</summary>
            public const int abc_ratingbar_indicator_material = 2131165246;

            /// <summary>Resource identifier for the "abc_ratingbar_material" resource.</summary>
            public const int abc_ratingbar_material = 2131165247;

            /// <summary>Resource identifier for the "abc_ratingbar_small_material" resource.</summary>
            public const int abc_ratingbar_small_material = 2131165248;

            /// <summary>Resource identifier for the "abc_scrubber_control_off_mtrl_alpha" resource.</summary>
            public const int abc_scrubber_control_off_mtrl_alpha = 2131165249;

            /// <summary>Resource identifier for the "abc_scrubber_control_to_pressed_mtrl_000" resource.</summary>
            public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165250;

            /// <summary>Resource identifier for the "abc_scrubber_control_to_pressed_mtrl_005" resource.</summary>
            public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165251;

            /// <summary>Resource identifier for the "abc_scrubber_primary_mtrl_alpha" resource.</summary>
            public const int abc_scrubber_primary_mtrl_alpha = 2131165252;

            /// <summary>Resource identifier for the "abc_scrubber_track_mtrl_alpha" resource.</summary>
            public const int abc_scrubber_track_mtrl_alpha = 2131165253;

            /// <summary>Resource identifier for the "abc_seekbar_thumb_material" resource.</summary>
            public const int abc_seekbar_thumb_material = 2131165254;

            /// <summary>Resource identifier for the "abc_seekbar_tick_mark_material" resource.</summary>
            public const int abc_seekbar_tick_mark_material = 2131165255;

            /// <summary>Resource identifier for the "abc_seekbar_track_material" resource.</summary>
            public const int abc_seekbar_track_material = 2131165256;

            /// <summary>Resource identifier for the "abc_spinner_mtrl_am_alpha" resource.</summary>
            public const int abc_spinner_mtrl_am_alpha = 2131165257;

            /// <summary>Resource identifier for the "abc_spinner_textfield_background_material" resource.</summary>
            public const int abc_spinner_textfield_background_material = 2131165258;

            /// <summary>Resource identifier for the "abc_switch_thumb_material" resource.</summary>
            public const int abc_switch_thumb_material = 2131165259;

            /// <summary>Resource identifier for the "abc_switch_track_mtrl_alpha" resource.</summary>
            public const int abc_switch_track_mtrl_alpha = 2131165260;

            /// <summary>Resource identifier for the "abc_tab_indicator_material" resource.</summary>
            public const int abc_tab_indicator_material = 2131165261;

            /// <summary>Resource identifier for the "abc_tab_indicator_mtrl_alpha" resource.</summary>
            public const int abc_tab_indicator_mtrl_alpha = 2131165262;

            /// <summary>Resource identifier for the "abc_textfield_activated_mtrl_alpha" resource.</summary>
            public const int abc_textfield_activated_mtrl_alpha = 2131165270;

            /// <summary>Resource identifier for the "abc_textfield_default_mtrl_alpha" resource.</summary>
            public const int abc_textfield_default_mtrl_alpha = 2131165271;

            /// <summary>Resource identifier for the "abc_textfield_search_activated_mtrl_alpha" resource.</summary>
            public const int abc_textfield_search_activated_mtrl_alpha = 2131165272;

            /// <summary>Resource identifier for the "abc_textfield_search_default_mtrl_alpha" resource.</summary>
            public const int abc_textfield_search_default_mtrl_alpha = 2131165273;

            /// <summary>Resource identifier for the "abc_textfield_search_material" resource.</summary>
            public const int abc_textfield_search_material = 2131165274;

            /// <summary>Resource identifier for the "abc_text_cursor_material" resource.</summary>
            public const int abc_text_cursor_material = 2131165263;

            /// <summary>Resource identifier for the "abc_text_select_handle_left_mtrl_dark" resource.</summary>
            public const int abc_text_select_handle_left_mtrl_dark = 2131165264;

            /// <summary>Resource identifier for the "abc_text_select_handle_left_mtrl_light" resource.</summary>
            public const int abc_text_select_handle_left_mtrl_light = 2131165265;

            /// <summary>Resource identifier for the "abc_text_select_handle_middle_mtrl_dark" resource.</summary>
            public const int abc_text_select_handle_middle_mtrl_dark = 2131165266;

            /// <summary>Resource identifier for the "abc_text_select_handle_middle_mtrl_light" resource.</summary>
            public const int abc_text_select_handle_middle_mtrl_light = 2131165267;

            /// <summary>Resource identifier for the "abc_text_select_handle_right_mtrl_dark" resource.</summary>
            public const int abc_text_select_handle_right_mtrl_dark = 2131165268;

            /// <summary>Resource identifier for the "abc_text_select_handle_right_mtrl_light" resource.</summary>
            public const int abc_text_select_handle_right_mtrl_light = 2131165269;

            /// <summary>Resource identifier for the "abc_vector_test" resource.</summary>
            public const int abc_vector_test = 2131165275;

            /// <summary>Resource identifier for the "amex" resource.</summary>
            public const int amex = 2131165276;

            /// <summary>Resource identifier for the "amu_bubble_mask" resource.</summary>
            public const int amu_bubble_mask = 2131165277;

            /// <summary>Resource identifier for the "amu_bubble_shadow" resource.</summary>
            public const int amu_bubble_shadow = 2131165278;

            /// <summary>Resource identifier for the "arrow_back" resource.</summary>
            public const int arrow_back = 2131165279;

            /// <summary>Resource identifier for the "autocomplete_bg_active" resource.</summary>
            public const int autocomplete_bg_active = 2131165280;

            /// <summary>Resource identifier for the "autocomplete_bg_normal" resource.</summary>
            public const int autocomplete_bg_normal = 2131165281;

            /// <summary>Resource identifier for the "autocomplete_default_background" resource.</summary>
            public const int autocomplete_default_background = 2131165282;

            /// <summary>Resource identifier for the "autocomplete_focusable_bg" resource.</summary>
            public const int autocomplete_focusable_bg = 2131165283;

            /// <summary>Resource identifier for the "avd_hide_password" resource.</summary>
            public const int avd_hide_password = 2131165284;

            /// <summary>Resource identifier for the "avd_show_password" resource.</summary>
            public const int avd_show_password = 2131165285;

            /// <summary>Resource identifier for the "bg" resource.</summary>
            public const int bg = 2131165286;

            /// <summary>Resource identifier for the "book" resource.</summary>
            public const int book = 2131165287;

            /// <summary>Resource identifier for the "booking" resource.</summary>
            public const int booking = 2131165289;

            /// <summary>Resource identifier for the "book_selected" resource.</summary>
            public const int book_selected = 2131165288;

            /// <summary>Resource identifier for the "border" resource.</summary>
            public const int border = 2131165290;

            /// <summary>Resource identifier for the "btn_checkbox_checked_mtrl" resource.</summary>
            public const int btn_checkbox_checked_mtrl = 2131165291;

            /// <summary>Resource identifier for the "btn_checkbox_checked_to_unchecked_mtrl_animation" resource.</summary>
            public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131165292;

            /// <summary>Resource identifier for the "btn_checkbox_unchecked_mtrl" resource.</summary>
            public const int btn_checkbox_unchecked_mtrl = 2131165293;

            /// <summary>Resource identifier for the "btn_checkbox_unchecked_to_checked_mtrl_animation" resource.</summary>
            public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131165294;

            /// <summary>Resource identifier for the "btn_radio_off_mtrl" resource.</summary>
            public const int btn_radio_off_mtrl = 2131165295;

            /// <summary>Resource identifier for the "btn_radio_off_to_on_mtrl_animation" resource.</summary>
            public const int btn_radio_off_to_on_mtrl_animation = 2131165296;

            /// <summary>Resource identifier for the "btn_radio_on_mtrl" resource.</summary>
            public const int btn_radio_on_mtrl = 2131165297;

            /// <summary>Resource identifier for the "btn_radio_on_to_off_mtrl_animation" resource.</summary>
            public const int btn_radio_on_to_off_mtrl_animation = 2131165298;

            /// <summary>Resource identifier for the "calendar" resource.</summary>
            public const int calendar = 2131165299;

            /// <summary>Resource identifier for the "cart" resource.</summary>
            public const int cart = 2131165300;

            /// <summary>Resource identifier for the "check" resource.</summary>
            public const int check = 2131165301;

            /// <summary>Resource identifier for the "checkout" resource.</summary>
            public const int checkout = 2131165302;

            /// <summary>Resource identifier for the "circle_blue" resource.</summary>
            public const int circle_blue = 2131165303;

            /// <summary>Resource identifier for the "circle_blue_fill" resource.</summary>
            public const int circle_blue_fill = 2131165304;

            /// <summary>Resource identifier for the "circle_pink" resource.</summary>
            public const int circle_pink = 2131165305;

            /// <summary>Resource identifier for the "circle_pink_fill" resource.</summary>
            public const int circle_pink_fill = 2131165306;

            /// <summary>Resource identifier for the "circle_yellow" resource.</summary>
            public const int circle_yellow = 2131165307;

            /// <summary>Resource identifier for the "circle_yellow_fill" resource.</summary>
            public const int circle_yellow_fill = 2131165308;

            /// <summary>Resource identifier for the "closed" resource.</summary>
            public const int closed = 2131165309;

            /// <summary>Resource identifier for the "common_full_open_on_phone" resource.</summary>
            public const int common_full_open_on_phone = 2131165310;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_dark" resource.</summary>
            public const int common_google_signin_btn_icon_dark = 2131165311;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_dark_focused" resource.</summary>
            public const int common_google_signin_btn_icon_dark_focused = 2131165312;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_dark_normal" resource.</summary>
            public const int common_google_signin_btn_icon_dark_normal = 2131165313;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_dark_normal_background" resource.</summary>
            public const int common_google_signin_btn_icon_dark_normal_background = 2131165314;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_disabled" resource.</summary>
            public const int common_google_signin_btn_icon_disabled = 2131165315;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_light" resource.</summary>
            public const int common_google_signin_btn_icon_light = 2131165316;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_light_focused" resource.</summary>
            public const int common_google_signin_btn_icon_light_focused = 2131165317;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_light_normal" resource.</summary>
            public const int common_google_signin_btn_icon_light_normal = 2131165318;

            /// <summary>Resource identifier for the "common_google_signin_btn_icon_light_normal_background" resource.</summary>
            public const int common_google_signin_btn_icon_light_normal_background = 2131165319;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_dark" resource.</summary>
            public const int common_google_signin_btn_text_dark = 2131165320;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_dark_focused" resource.</summary>
            public const int common_google_signin_btn_text_dark_focused = 2131165321;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_dark_normal" resource.</summary>
            public const int common_google_signin_btn_text_dark_normal = 2131165322;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_dark_normal_background" resource.</summary>
            public const int common_google_signin_btn_text_dark_normal_background = 2131165323;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_disabled" resource.</summary>
            public const int common_google_signin_btn_text_disabled = 2131165324;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_light" resource.</summary>
            public const int common_google_signin_btn_text_light = 2131165325;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_light_focused" resource.</summary>
            public const int common_google_signin_btn_text_light_focused = 2131165326;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_light_normal" resource.</summary>
            public const int common_google_signin_btn_text_light_normal = 2131165327;

            /// <summary>Resource identifier for the "common_google_signin_btn_text_light_normal_background" resource.</summary>
            public const int common_google_signin_btn_text_light_normal_background = 2131165328;

            /// <summary>Resource identifier for the "contact" resource.</summary>
            public const int contact = 2131165329;

            /// <summary>Resource identifier for the "contact_selected" resource.</summary>
            public const int contact_selected = 2131165330;

            /// <summary>Resource identifier for the "dataform_number_picker_background" resource.</summary>
            public const int dataform_number_picker_background = 2131165336;

            /// <summary>Resource identifier for the "data_form_invalid_background" resource.</summary>
            public const int data_form_invalid_background = 2131165331;

            /// <summary>Resource identifier for the "data_form_invalid_icon" resource.</summary>
            public const int data_form_invalid_icon = 2131165332;

            /// <summary>Resource identifier for the "data_form_list_item_states" resource.</summary>
            public const int data_form_list_item_states = 2131165333;

            /// <summary>Resource identifier for the "data_form_valid_background" resource.</summary>
            public const int data_form_valid_background = 2131165334;

            /// <summary>Resource identifier for the "data_form_valid_icon" resource.</summary>
            public const int data_form_valid_icon = 2131165335;

            /// <summary>Resource identifier for the "dc" resource.</summary>
            public const int dc = 2131165337;

            /// <summary>Resource identifier for the "default_card" resource.</summary>
            public const int default_card = 2131165338;

            /// <summary>Resource identifier for the "default_image" resource.</summary>
            public const int default_image = 2131165339;

            /// <summary>Resource identifier for the "design_bottom_navigation_item_background" resource.</summary>
            public const int design_bottom_navigation_item_background = 2131165340;

            /// <summary>Resource identifier for the "design_fab_background" resource.</summary>
            public const int design_fab_background = 2131165341;

            /// <summary>Resource identifier for the "design_ic_visibility" resource.</summary>
            public const int design_ic_visibility = 2131165342;

            /// <summary>Resource identifier for the "design_ic_visibility_off" resource.</summary>
            public const int design_ic_visibility_off = 2131165343;

            /// <summary>Resource identifier for the "design_password_eye" resource.</summary>
            public const int design_password_eye = 2131165344;

            /// <summary>Resource identifier for the "design_snackbar_background" resource.</summary>
            public const int design_snackbar_background = 2131165345;

            /// <summary>Resource identifier for the "discover" resource.</summary>
            public const int discover = 2131165346;

            /// <summary>Resource identifier for the "downarrow" resource.</summary>
            public const int downarrow = 2131165348;

            /// <summary>Resource identifier for the "down_arrow_green" resource.</summary>
            public const int down_arrow_green = 2131165347;

            /// <summary>Resource identifier for the "events_popup_bg" resource.</summary>
            public const int events_popup_bg = 2131165349;

            /// <summary>Resource identifier for the "eye" resource.</summary>
            public const int eye = 2131165350;

            /// <summary>Resource identifier for the "facebook" resource.</summary>
            public const int facebook = 2131165351;

            /// <summary>Resource identifier for the "fb" resource.</summary>
            public const int fb = 2131165352;

            /// <summary>Resource identifier for the "flip" resource.</summary>
            public const int flip = 2131165353;

            /// <summary>Resource identifier for the "gggf" resource.</summary>
            public const int gggf = 2131165354;

            /// <summary>Resource identifier for the "giftcard" resource.</summary>
            public const int giftcard = 2131165357;

            /// <summary>Resource identifier for the "gift_card" resource.</summary>
            public const int gift_card = 2131165355;

            /// <summary>Resource identifier for the "gift_card_selected" resource.</summary>
            public const int gift_card_selected = 2131165356;

            /// <summary>Resource identifier for the "gingerbread_background" resource.</summary>
            public const int gingerbread_background = 2131165358;

            /// <summary>Resource identifier for the "googleg_disabled_color_18" resource.</summary>
            public const int googleg_disabled_color_18 = 2131165359;

            /// <summary>Resource identifier for the "googleg_standard_color_18" resource.</summary>
            public const int googleg_standard_color_18 = 2131165360;

            /// <summary>Resource identifier for the "hamburger" resource.</summary>
            public const int hamburger = 2131165361;

            /// <summary>Resource identifier for the "hmb" resource.</summary>
            public const int hmb = 2131165362;

            /// <summary>Resource identifier for the "icon" resource.</summary>
            public const int icon = 2131165556;

            /// <summary>Resource identifier for the "icon_back" resource.</summary>
            public const int icon_back = 2131165557;

            /// <summary>Resource identifier for the "icon_calendar" resource.</summary>
            public const int icon_calendar = 2131165558;

            /// <summary>Resource identifier for the "icon_calender_pink" resource.</summary>
            public const int icon_calender_pink = 2131165559;

            /// <summary>Resource identifier for the "icon_call" resource.</summary>
            public const int icon_call = 2131165560;

            /// <summary>Resource identifier for the "icon_cancel" resource.</summary>
            public const int icon_cancel = 2131165561;

            /// <summary>Resource identifier for the "icon_cancel_pink" resource.</summary>
            public const int icon_cancel_pink = 2131165562;

            /// <summary>Resource identifier for the "icon_cross" resource.</summary>
            public const int icon_cross = 2131165563;

            /// <summary>Resource identifier for the "icon_cvc" resource.</summary>
            public const int icon_cvc = 2131165564;

            /// <summary>Resource identifier for the "icon_direction" resource.</summary>
            public const int icon_direction = 2131165565;

            /// <summary>Resource identifier for the "icon_down_expand" resource.</summary>
            public const int icon_down_expand = 2131165566;

            /// <summary>Resource identifier for the "icon_email" resource.</summary>
            public const int icon_email = 2131165567;

            /// <summary>Resource identifier for the "icon_giftcard_green" resource.</summary>
            public const int icon_giftcard_green = 2131165568;

            /// <summary>Resource identifier for the "icon_hours" resource.</summary>
            public const int icon_hours = 2131165569;

            /// <summary>Resource identifier for the "icon_left_arrow_green" resource.</summary>
            public const int icon_left_arrow_green = 2131165570;

            /// <summary>Resource identifier for the "icon_left_collapse" resource.</summary>
            public const int icon_left_collapse = 2131165571;

            /// <summary>Resource identifier for the "icon_mail" resource.</summary>
            public const int icon_mail = 2131165572;

            /// <summary>Resource identifier for the "icon_me" resource.</summary>
            public const int icon_me = 2131165573;

            /// <summary>Resource identifier for the "icon_month" resource.</summary>
            public const int icon_month = 2131165574;

            /// <summary>Resource identifier for the "icon_mybooking" resource.</summary>
            public const int icon_mybooking = 2131165575;

            /// <summary>Resource identifier for the "icon_price" resource.</summary>
            public const int icon_price = 2131165576;

            /// <summary>Resource identifier for the "icon_print" resource.</summary>
            public const int icon_print = 2131165577;

            /// <summary>Resource identifier for the "icon_question" resource.</summary>
            public const int icon_question = 2131165578;

            /// <summary>Resource identifier for the "icon_reschedule" resource.</summary>
            public const int icon_reschedule = 2131165579;

            /// <summary>Resource identifier for the "icon_reschedule_red" resource.</summary>
            public const int icon_reschedule_red = 2131165580;

            /// <summary>Resource identifier for the "icon_right_arrow_green" resource.</summary>
            public const int icon_right_arrow_green = 2131165581;

            /// <summary>Resource identifier for the "icon_setting" resource.</summary>
            public const int icon_setting = 2131165582;

            /// <summary>Resource identifier for the "icon_share" resource.</summary>
            public const int icon_share = 2131165583;

            /// <summary>Resource identifier for the "icon_team" resource.</summary>
            public const int icon_team = 2131165584;

            /// <summary>Resource identifier for the "icon_time" resource.</summary>
            public const int icon_time = 2131165585;

            /// <summary>Resource identifier for the "icon_tm" resource.</summary>
            public const int icon_tm = 2131165586;

            /// <summary>Resource identifier for the "icon_web" resource.</summary>
            public const int icon_web = 2131165587;

            /// <summary>Resource identifier for the "ic_audiotrack_dark" resource.</summary>
            public const int ic_audiotrack_dark = 2131165363;

            /// <summary>Resource identifier for the "ic_audiotrack_light" resource.</summary>
            public const int ic_audiotrack_light = 2131165364;

            /// <summary>Resource identifier for the "ic_checked_checkbox" resource.</summary>
            public const int ic_checked_checkbox = 2131165365;

            /// <summary>Resource identifier for the "ic_clear" resource.</summary>
            public const int ic_clear = 2131165366;

            /// <summary>Resource identifier for the "ic_collapse" resource.</summary>
            public const int ic_collapse = 2131165367;

            /// <summary>Resource identifier for the "ic_collapse_dataform_group" resource.</summary>
            public const int ic_collapse_dataform_group = 2131165368;

            /// <summary>Resource identifier for the "ic_dialog_close_dark" resource.</summary>
            public const int ic_dialog_close_dark = 2131165369;

            /// <summary>Resource identifier for the "ic_dialog_close_light" resource.</summary>
            public const int ic_dialog_close_light = 2131165370;

            /// <summary>Resource identifier for the "ic_errorstatus" resource.</summary>
            public const int ic_errorstatus = 2131165371;

            /// <summary>Resource identifier for the "ic_expand" resource.</summary>
            public const int ic_expand = 2131165372;

            /// <summary>Resource identifier for the "ic_expand_dataform_group" resource.</summary>
            public const int ic_expand_dataform_group = 2131165373;

            /// <summary>Resource identifier for the "ic_group_collapse_00" resource.</summary>
            public const int ic_group_collapse_00 = 2131165374;

            /// <summary>Resource identifier for the "ic_group_collapse_01" resource.</summary>
            public const int ic_group_collapse_01 = 2131165375;

            /// <summary>Resource identifier for the "ic_group_collapse_02" resource.</summary>
            public const int ic_group_collapse_02 = 2131165376;

            /// <summary>Resource identifier for the "ic_group_collapse_03" resource.</summary>
            public const int ic_group_collapse_03 = 2131165377;

            /// <summary>Resource identifier for the "ic_group_collapse_04" resource.</summary>
            public const int ic_group_collapse_04 = 2131165378;

            /// <summary>Resource identifier for the "ic_group_collapse_05" resource.</summary>
            public const int ic_group_collapse_05 = 2131165379;

            /// <summary>Resource identifier for the "ic_group_collapse_06" resource.</summary>
            public const int ic_group_collapse_06 = 2131165380;

            /// <summary>Resource identifier for the "ic_group_collapse_07" resource.</summary>
            public const int ic_group_collapse_07 = 2131165381;

            /// <summary>Resource identifier for the "ic_group_collapse_08" resource.</summary>
            public const int ic_group_collapse_08 = 2131165382;

            /// <summary>Resource identifier for the "ic_group_collapse_09" resource.</summary>
            public const int ic_group_collapse_09 = 2131165383;

            /// <summary>Resource identifier for the "ic_group_collapse_10" resource.</summary>
            public const int ic_group_collapse_10 = 2131165384;

            /// <summary>Resource identifier for the "ic_group_collapse_11" resource.</summary>
            public const int ic_group_collapse_11 = 2131165385;

            /// <summary>Resource identifier for the "ic_group_collapse_12" resource.</summary>
            public const int ic_group_collapse_12 = 2131165386;

            /// <summary>Resource identifier for the "ic_group_collapse_13" resource.</summary>
            public const int ic_group_collapse_13 = 2131165387;

            /// <summary>Resource identifier for the "ic_group_collapse_14" resource.</summary>
            public const int ic_group_collapse_14 = 2131165388;

            /// <summary>Resource identifier for the "ic_group_collapse_15" resource.</summary>
            public const int ic_group_collapse_15 = 2131165389;

            /// <summary>Resource identifier for the "ic_group_expand_00" resource.</summary>
            public const int ic_group_expand_00 = 2131165390;

            /// <summary>Resource identifier for the "ic_group_expand_01" resource.</summary>
            public const int ic_group_expand_01 = 2131165391;

            /// <summary>Resource identifier for the "ic_group_expand_02" resource.</summary>
            public const int ic_group_expand_02 = 2131165392;

            /// <summary>Resource identifier for the "ic_group_expand_03" resource.</summary>
            public const int ic_group_expand_03 = 2131165393;

            /// <summary>Resource identifier for the "ic_group_expand_04" resource.</summary>
            public const int ic_group_expand_04 = 2131165394;

            /// <summary>Resource identifier for the "ic_group_expand_05" resource.</summary>
            public const int ic_group_expand_05 = 2131165395;

            /// <summary>Resource identifier for the "ic_group_expand_06" resource.</summary>
            public const int ic_group_expand_06 = 2131165396;

            /// <summary>Resource identifier for the "ic_group_expand_07" resource.</summary>
            public const int ic_group_expand_07 = 2131165397;

            /// <summary>Resource identifier for the "ic_group_expand_08" resource.</summary>
            public const int ic_group_expand_08 = 2131165398;

            /// <summary>Resource identifier for the "ic_group_expand_09" resource.</summary>
            public const int ic_group_expand_09 = 2131165399;

            /// <summary>Resource identifier for the "ic_group_expand_10" resource.</summary>
            public const int ic_group_expand_10 = 2131165400;

            /// <summary>Resource identifier for the "ic_group_expand_11" resource.</summary>
            public const int ic_group_expand_11 = 2131165401;

            /// <summary>Resource identifier for the "ic_group_expand_12" resource.</summary>
            public const int ic_group_expand_12 = 2131165402;

            /// <summary>Resource identifier for the "ic_group_expand_13" resource.</summary>
            public const int ic_group_expand_13 = 2131165403;

            /// <summary>Resource identifier for the "ic_group_expand_14" resource.</summary>
            public const int ic_group_expand_14 = 2131165404;

            /// <summary>Resource identifier for the "ic_group_expand_15" resource.</summary>
            public const int ic_group_expand_15 = 2131165405;

            /// <summary>Resource identifier for the "ic_media_pause_dark" resource.</summary>
            public const int ic_media_pause_dark = 2131165406;

            /// <summary>Resource identifier for the "ic_media_pause_light" resource.</summary>
            public const int ic_media_pause_light = 2131165407;

            /// <summary>Resource identifier for the "ic_media_play_dark" resource.</summary>
            public const int ic_media_play_dark = 2131165408;

            /// <summary>Resource identifier for the "ic_media_play_light" resource.</summary>
            public const int ic_media_play_light = 2131165409;

            /// <summary>Resource identifier for the "ic_media_stop_dark" resource.</summary>
            public const int ic_media_stop_dark = 2131165410;

            /// <summary>Resource identifier for the "ic_media_stop_light" resource.</summary>
            public const int ic_media_stop_light = 2131165411;

            /// <summary>Resource identifier for the "ic_mr_button_connected_00_dark" resource.</summary>
            public const int ic_mr_button_connected_00_dark = 2131165412;

            /// <summary>Resource identifier for the "ic_mr_button_connected_00_light" resource.</summary>
            public const int ic_mr_button_connected_00_light = 2131165413;

            /// <summary>Resource identifier for the "ic_mr_button_connected_01_dark" resource.</summary>
            public const int ic_mr_button_connected_01_dark = 2131165414;

            /// <summary>Resource identifier for the "ic_mr_button_connected_01_light" resource.</summary>
            public const int ic_mr_button_connected_01_light = 2131165415;

            /// <summary>Resource identifier for the "ic_mr_button_connected_02_dark" resource.</summary>
            public const int ic_mr_button_connected_02_dark = 2131165416;

            /// <summary>Resource identifier for the "ic_mr_button_connected_02_light" resource.</summary>
            public const int ic_mr_button_connected_02_light = 2131165417;

            /// <summary>Resource identifier for the "ic_mr_button_connected_03_dark" resource.</summary>
            public const int ic_mr_button_connected_03_dark = 2131165418;

            /// <summary>Resource identifier for the "ic_mr_button_connected_03_light" resource.</summary>
            public const int ic_mr_button_connected_03_light = 2131165419;

            /// <summary>Resource identifier for the "ic_mr_button_connected_04_dark" resource.</summary>
            public const int ic_mr_button_connected_04_dark = 2131165420;

            /// <summary>Resource identifier for the "ic_mr_button_connected_04_light" resource.</summary>
            public const int ic_mr_button_connected_04_light = 2131165421;

            /// <summary>Resource identifier for the "ic_mr_button_connected_05_dark" resource.</summary>
            public const int ic_mr_button_connected_05_dark = 2131165422;

            /// <summary>Resource identifier for the "ic_mr_button_connected_05_light" resource.</summary>
            public const int ic_mr_button_connected_05_light = 2131165423;

            /// <summary>Resource identifier for the "ic_mr_button_connected_06_dark" resource.</summary>
            public const int ic_mr_button_connected_06_dark = 2131165424;

            /// <summary>Resource identifier for the "ic_mr_button_connected_06_light" resource.</summary>
            public const int ic_mr_button_connected_06_light = 2131165425;

            /// <summary>Resource identifier for the "ic_mr_button_connected_07_dark" resource.</summary>
            public const int ic_mr_button_connected_07_dark = 2131165426;

            /// <summary>Resource identifier for the "ic_mr_button_connected_07_light" resource.</summary>
            public const int ic_mr_button_connected_07_light = 2131165427;

            /// <summary>Resource identifier for the "ic_mr_button_connected_08_dark" resource.</summary>
            public const int ic_mr_button_connected_08_dark = 2131165428;

            /// <summary>Resource identifier for the "ic_mr_button_connected_08_light" resource.</summary>
            public const int ic_mr_button_connected_08_light = 2131165429;

            /// <summary>Resource identifier for the "ic_mr_button_connected_09_dark" resource.</summary>
            public const int ic_mr_button_connected_09_dark = 2131165430;

            /// <summary>Resource identifier for the "ic_mr_button_connected_09_light" resource.</summary>
            public const int ic_mr_button_connected_09_light = 2131165431;

            /// <summary>Resource identifier for the "ic_mr_button_connected_10_dark" resource.</summary>
            public const int ic_mr_button_connected_10_dark = 2131165432;

            /// <summary>Resource identifier for the "ic_mr_button_connected_10_light" resource.</summary>
            public const int ic_mr_button_connected_10_light = 2131165433;

            /// <summary>Resource identifier for the "ic_mr_button_connected_11_dark" resource.</summary>
            public const int ic_mr_button_connected_11_dark = 2131165434;

            /// <summary>Resource identifier for the "ic_mr_button_connected_11_light" resource.</summary>
            public const int ic_mr_button_connected_11_light = 2131165435;

            /// <summary>Resource identifier for the "ic_mr_button_connected_12_dark" resource.</summary>
            public const int ic_mr_button_connected_12_dark = 2131165436;

            /// <summary>Resource identifier for the "ic_mr_button_connected_12_light" resource.</summary>
            public const int ic_mr_button_connected_12_light = 2131165437;

            /// <summary>Resource identifier for the "ic_mr_button_connected_13_dark" resource.</summary>
            public const int ic_mr_button_connected_13_dark = 2131165438;

            /// <summary>Resource identifier for the "ic_mr_button_connected_13_light" resource.</summary>
            public const int ic_mr_button_connected_13_light = 2131165439;

            /// <summary>Resource identifier for the "ic_mr_button_connected_14_dark" resource.</summary>
            public const int ic_mr_button_connected_14_dark = 2131165440;

            /// <summary>Resource identifier for the "ic_mr_button_connected_14_light" resource.</summary>
            public const int ic_mr_button_connected_14_light = 2131165441;

            /// <summary>Resource identifier for the "ic_mr_button_connected_15_dark" resource.</summary>
            public const int ic_mr_button_connected_15_dark = 2131165442;

            /// <summary>Resource identifier for the "ic_mr_button_connected_15_light" resource.</summary>
            public const int ic_mr_button_connected_15_light = 2131165443;

            /// <summary>Resource identifier for the "ic_mr_button_connected_16_dark" resource.</summary>
            public const int ic_mr_button_connected_16_dark = 2131165444;

            /// <summary>Resource identifier for the "ic_mr_button_connected_16_light" resource.</summary>
            public const int ic_mr_button_connected_16_light = 2131165445;

            /// <summary>Resource identifier for the "ic_mr_button_connected_17_dark" resource.</summary>
            public const int ic_mr_button_connected_17_dark = 2131165446;

            /// <summary>Resource identifier for the "ic_mr_button_connected_17_light" resource.</summary>
            public const int ic_mr_button_connected_17_light = 2131165447;

            /// <summary>Resource identifier for the "ic_mr_button_connected_18_dark" resource.</summary>
            public const int ic_mr_button_connected_18_dark = 2131165448;

            /// <summary>Resource identifier for the "ic_mr_button_connected_18_light" resource.</summary>
            public const int ic_mr_button_connected_18_light = 2131165449;

            /// <summary>Resource identifier for the "ic_mr_button_connected_19_dark" resource.</summary>
            public const int ic_mr_button_connected_19_dark = 2131165450;

            /// <summary>Resource identifier for the "ic_mr_button_connected_19_light" resource.</summary>
            public const int ic_mr_button_connected_19_light = 2131165451;

            /// <summary>Resource identifier for the "ic_mr_button_connected_20_dark" resource.</summary>
            public const int ic_mr_button_connected_20_dark = 2131165452;

            /// <summary>Resource identifier for the "ic_mr_button_connected_20_light" resource.</summary>
            public const int ic_mr_button_connected_20_light = 2131165453;

            /// <summary>Resource identifier for the "ic_mr_button_connected_21_dark" resource.</summary>
            public const int ic_mr_button_connected_21_dark = 2131165454;

            /// <summary>Resource identifier for the "ic_mr_button_connected_21_light" resource.</summary>
            public const int ic_mr_button_connected_21_light = 2131165455;

            /// <summary>Resource identifier for the "ic_mr_button_connected_22_dark" resource.</summary>
            public const int ic_mr_button_connected_22_dark = 2131165456;

            /// <summary>Resource identifier for the "ic_mr_button_connected_22_light" resource.</summary>
            public const int ic_mr_button_connected_22_light = 2131165457;

            /// <summary>Resource identifier for the "ic_mr_button_connected_23_dark" resource.</summary>
            public const int ic_mr_button_connected_23_dark = 2131165458;

            /// <summary>Resource identifier for the "ic_mr_button_connected_23_light" resource.</summary>
            public const int ic_mr_button_connected_23_light = 2131165459;

            /// <summary>Resource identifier for the "ic_mr_button_connected_24_dark" resource.</summary>
            public const int ic_mr_button_connected_24_dark = 2131165460;

            /// <summary>Resource identifier for the "ic_mr_button_connected_24_light" resource.</summary>
            public const int ic_mr_button_connected_24_light = 2131165461;

            /// <summary>Resource identifier for the "ic_mr_button_connected_25_dark" resource.</summary>
            public const int ic_mr_button_connected_25_dark = 2131165462;

            /// <summary>Resource identifier for the "ic_mr_button_connected_25_light" resource.</summary>
            public const int ic_mr_button_connected_25_light = 2131165463;

            /// <summary>Resource identifier for the "ic_mr_button_connected_26_dark" resource.</summary>
            public const int ic_mr_button_connected_26_dark = 2131165464;

            /// <summary>Resource identifier for the "ic_mr_button_connected_26_light" resource.</summary>
            public const int ic_mr_button_connected_26_light = 2131165465;

            /// <summary>Resource identifier for the "ic_mr_button_connected_27_dark" resource.</summary>
            public const int ic_mr_button_connected_27_dark = 2131165466;

            /// <summary>Resource identifier for the "ic_mr_button_connected_27_light" resource.</summary>
            public const int ic_mr_button_connected_27_light = 2131165467;

            /// <summary>Resource identifier for the "ic_mr_button_connected_28_dark" resource.</summary>
            public const int ic_mr_button_connected_28_dark = 2131165468;

            /// <summary>Resource identifier for the "ic_mr_button_connected_28_light" resource.</summary>
            public const int ic_mr_button_connected_28_light = 2131165469;

            /// <summary>Resource identifier for the "ic_mr_button_connected_29_dark" resource.</summary>
            public const int ic_mr_button_connected_29_dark = 2131165470;

            /// <summary>Resource identifier for the "ic_mr_button_connected_29_light" resource.</summary>
            public const int ic_mr_button_connected_29_light = 2131165471;

            /// <summary>Resource identifier for the "ic_mr_button_connected_30_dark" resource.</summary>
            public const int ic_mr_button_connected_30_dark = 2131165472;

            /// <summary>Resource identifier for the "ic_mr_button_connected_30_light" resource.</summary>
            public const int ic_mr_button_connected_30_light = 2131165473;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_00_dark" resource.</summary>
            public const int ic_mr_button_connecting_00_dark = 2131165474;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_00_light" resource.</summary>
            public const int ic_mr_button_connecting_00_light = 2131165475;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_01_dark" resource.</summary>
            public const int ic_mr_button_connecting_01_dark = 2131165476;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_01_light" resource.</summary>
            public const int ic_mr_button_connecting_01_light = 2131165477;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_02_dark" resource.</summary>
            public const int ic_mr_button_connecting_02_dark = 2131165478;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_02_light" resource.</summary>
            public const int ic_mr_button_connecting_02_light = 2131165479;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_03_dark" resource.</summary>
            public const int ic_mr_button_connecting_03_dark = 2131165480;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_03_light" resource.</summary>
            public const int ic_mr_button_connecting_03_light = 2131165481;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_04_dark" resource.</summary>
            public const int ic_mr_button_connecting_04_dark = 2131165482;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_04_light" resource.</summary>
            public const int ic_mr_button_connecting_04_light = 2131165483;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_05_dark" resource.</summary>
            public const int ic_mr_button_connecting_05_dark = 2131165484;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_05_light" resource.</summary>
            public const int ic_mr_button_connecting_05_light = 2131165485;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_06_dark" resource.</summary>
            public const int ic_mr_button_connecting_06_dark = 2131165486;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_06_light" resource.</summary>
            public const int ic_mr_button_connecting_06_light = 2131165487;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_07_dark" resource.</summary>
            public const int ic_mr_button_connecting_07_dark = 2131165488;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_07_light" resource.</summary>
            public const int ic_mr_button_connecting_07_light = 2131165489;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_08_dark" resource.</summary>
            public const int ic_mr_button_connecting_08_dark = 2131165490;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_08_light" resource.</summary>
            public const int ic_mr_button_connecting_08_light = 2131165491;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_09_dark" resource.</summary>
            public const int ic_mr_button_connecting_09_dark = 2131165492;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_09_light" resource.</summary>
            public const int ic_mr_button_connecting_09_light = 2131165493;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_10_dark" resource.</summary>
            public const int ic_mr_button_connecting_10_dark = 2131165494;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_10_light" resource.</summary>
            public const int ic_mr_button_connecting_10_light = 2131165495;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_11_dark" resource.</summary>
            public const int ic_mr_button_connecting_11_dark = 2131165496;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_11_light" resource.</summary>
            public const int ic_mr_button_connecting_11_light = 2131165497;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_12_dark" resource.</summary>
            public const int ic_mr_button_connecting_12_dark = 2131165498;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_12_light" resource.</summary>
            public const int ic_mr_button_connecting_12_light = 2131165499;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_13_dark" resource.</summary>
            public const int ic_mr_button_connecting_13_dark = 2131165500;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_13_light" resource.</summary>
            public const int ic_mr_button_connecting_13_light = 2131165501;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_14_dark" resource.</summary>
            public const int ic_mr_button_connecting_14_dark = 2131165502;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_14_light" resource.</summary>
            public const int ic_mr_button_connecting_14_light = 2131165503;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_15_dark" resource.</summary>
            public const int ic_mr_button_connecting_15_dark = 2131165504;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_15_light" resource.</summary>
            public const int ic_mr_button_connecting_15_light = 2131165505;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_16_dark" resource.</summary>
            public const int ic_mr_button_connecting_16_dark = 2131165506;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_16_light" resource.</summary>
            public const int ic_mr_button_connecting_16_light = 2131165507;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_17_dark" resource.</summary>
            public const int ic_mr_button_connecting_17_dark = 2131165508;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_17_light" resource.</summary>
            public const int ic_mr_button_connecting_17_light = 2131165509;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_18_dark" resource.</summary>
            public const int ic_mr_button_connecting_18_dark = 2131165510;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_18_light" resource.</summary>
            public const int ic_mr_button_connecting_18_light = 2131165511;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_19_dark" resource.</summary>
            public const int ic_mr_button_connecting_19_dark = 2131165512;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_19_light" resource.</summary>
            public const int ic_mr_button_connecting_19_light = 2131165513;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_20_dark" resource.</summary>
            public const int ic_mr_button_connecting_20_dark = 2131165514;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_20_light" resource.</summary>
            public const int ic_mr_button_connecting_20_light = 2131165515;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_21_dark" resource.</summary>
            public const int ic_mr_button_connecting_21_dark = 2131165516;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_21_light" resource.</summary>
            public const int ic_mr_button_connecting_21_light = 2131165517;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_22_dark" resource.</summary>
            public const int ic_mr_button_connecting_22_dark = 2131165518;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_22_light" resource.</summary>
            public const int ic_mr_button_connecting_22_light = 2131165519;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_23_dark" resource.</summary>
            public const int ic_mr_button_connecting_23_dark = 2131165520;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_23_light" resource.</summary>
            public const int ic_mr_button_connecting_23_light = 2131165521;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_24_dark" resource.</summary>
            public const int ic_mr_button_connecting_24_dark = 2131165522;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_24_light" resource.</summary>
            public const int ic_mr_button_connecting_24_light = 2131165523;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_25_dark" resource.</summary>
            public const int ic_mr_button_connecting_25_dark = 2131165524;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_25_light" resource.</summary>
            public const int ic_mr_button_connecting_25_light = 2131165525;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_26_dark" resource.</summary>
            public const int ic_mr_button_connecting_26_dark = 2131165526;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_26_light" resource.</summary>
            public const int ic_mr_button_connecting_26_light = 2131165527;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_27_dark" resource.</summary>
            public const int ic_mr_button_connecting_27_dark = 2131165528;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_27_light" resource.</summary>
            public const int ic_mr_button_connecting_27_light = 2131165529;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_28_dark" resource.</summary>
            public const int ic_mr_button_connecting_28_dark = 2131165530;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_28_light" resource.</summary>
            public const int ic_mr_button_connecting_28_light = 2131165531;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_29_dark" resource.</summary>
            public const int ic_mr_button_connecting_29_dark = 2131165532;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_29_light" resource.</summary>
            public const int ic_mr_button_connecting_29_light = 2131165533;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_30_dark" resource.</summary>
            public const int ic_mr_button_connecting_30_dark = 2131165534;

            /// <summary>Resource identifier for the "ic_mr_button_connecting_30_light" resource.</summary>
            public const int ic_mr_button_connecting_30_light = 2131165535;

            /// <summary>Resource identifier for the "ic_mr_button_disabled_dark" resource.</summary>
            public const int ic_mr_button_disabled_dark = 2131165536;

            /// <summary>Resource identifier for the "ic_mr_button_disabled_light" resource.</summary>
            public const int ic_mr_button_disabled_light = 2131165537;

            /// <summary>Resource identifier for the "ic_mr_button_disconnected_dark" resource.</summary>
            public const int ic_mr_button_disconnected_dark = 2131165538;

            /// <summary>Resource identifier for the "ic_mr_button_disconnected_light" resource.</summary>
            public const int ic_mr_button_disconnected_light = 2131165539;

            /// <summary>Resource identifier for the "ic_mr_button_grey" resource.</summary>
            public const int ic_mr_button_grey = 2131165540;

            /// <summary>Resource identifier for the "ic_mtrl_chip_checked_black" resource.</summary>
            public const int ic_mtrl_chip_checked_black = 2131165541;

            /// <summary>Resource identifier for the "ic_mtrl_chip_checked_circle" resource.</summary>
            public const int ic_mtrl_chip_checked_circle = 2131165542;

            /// <summary>Resource identifier for the "ic_mtrl_chip_close_circle" resource.</summary>
            public const int ic_mtrl_chip_close_circle = 2131165543;

            /// <summary>Resource identifier for the "ic_successstatus" resource.</summary>
            public const int ic_successstatus = 2131165544;

            /// <summary>Resource identifier for the "ic_token_remove" resource.</summary>
            public const int ic_token_remove = 2131165545;

            /// <summary>Resource identifier for the "ic_token_remove_pressed" resource.</summary>
            public const int ic_token_remove_pressed = 2131165546;

            /// <summary>Resource identifier for the "ic_unchecked_checkbox" resource.</summary>
            public const int ic_unchecked_checkbox = 2131165547;

            /// <summary>Resource identifier for the "ic_vol_mute" resource.</summary>
            public const int ic_vol_mute = 2131165548;

            /// <summary>Resource identifier for the "ic_vol_type_speaker_dark" resource.</summary>
            public const int ic_vol_type_speaker_dark = 2131165549;

            /// <summary>Resource identifier for the "ic_vol_type_speaker_group_dark" resource.</summary>
            public const int ic_vol_type_speaker_group_dark = 2131165550;

            /// <summary>Resource identifier for the "ic_vol_type_speaker_group_light" resource.</summary>
            public const int ic_vol_type_speaker_group_light = 2131165551;

            /// <summary>Resource identifier for the "ic_vol_type_speaker_light" resource.</summary>
            public const int ic_vol_type_speaker_light = 2131165552;

            /// <summary>Resource identifier for the "ic_vol_type_tv_dark" resource.</summary>
            public const int ic_vol_type_tv_dark = 2131165553;

            /// <summary>Resource identifier for the "ic_vol_type_tv_light" resource.</summary>
            public const int ic_vol_type_tv_light = 2131165554;

            /// <summary>Resource identifier for the "ic_vol_unmute" resource.</summary>
            public const int ic_vol_unmute = 2131165555;

            /// <summary>Resource identifier for the "img_gradient_blue" resource.</summary>
            public const int img_gradient_blue = 2131165588;

            /// <summary>Resource identifier for the "img_gradient_green" resource.</summary>
            public const int img_gradient_green = 2131165589;

            /// <summary>Resource identifier for the "infoButton" resource.</summary>
            public const int infoButton = 2131165590;

            /// <summary>Resource identifier for the "instagram" resource.</summary>
            public const int instagram = 2131165591;

            /// <summary>Resource identifier for the "jcb" resource.</summary>
            public const int jcb = 2131165592;

            /// <summary>Resource identifier for the "leo_facebook" resource.</summary>
            public const int leo_facebook = 2131165593;

            /// <summary>Resource identifier for the "leo_icon_web" resource.</summary>
            public const int leo_icon_web = 2131165594;

            /// <summary>Resource identifier for the "leo_instagram" resource.</summary>
            public const int leo_instagram = 2131165595;

            /// <summary>Resource identifier for the "leo_pinterest" resource.</summary>
            public const int leo_pinterest = 2131165596;

            /// <summary>Resource identifier for the "leo_twitter" resource.</summary>
            public const int leo_twitter = 2131165597;

            /// <summary>Resource identifier for the "mail" resource.</summary>
            public const int mail = 2131165598;

            /// <summary>Resource identifier for the "mc" resource.</summary>
            public const int mc = 2131165599;

            /// <summary>Resource identifier for the "me" resource.</summary>
            public const int me = 2131165600;

            /// <summary>Resource identifier for the "me_selected" resource.</summary>
            public const int me_selected = 2131165601;

            /// <summary>Resource identifier for the "mr_button_connected_dark" resource.</summary>
            public const int mr_button_connected_dark = 2131165602;

            /// <summary>Resource identifier for the "mr_button_connected_light" resource.</summary>
            public const int mr_button_connected_light = 2131165603;

            /// <summary>Resource identifier for the "mr_button_connecting_dark" resource.</summary>
            public const int mr_button_connecting_dark = 2131165604;

            /// <summary>Resource identifier for the "mr_button_connecting_light" resource.</summary>
            public const int mr_button_connecting_light = 2131165605;

            /// <summary>Resource identifier for the "mr_button_dark" resource.</summary>
            public const int mr_button_dark = 2131165606;

            /// <summary>Resource identifier for the "mr_button_dark_static" resource.</summary>
            public const int mr_button_dark_static = 2131165607;

            /// <summary>Resource identifier for the "mr_button_light" resource.</summary>
            public const int mr_button_light = 2131165608;

            /// <summary>Resource identifier for the "mr_button_light_static" resource.</summary>
            public const int mr_button_light_static = 2131165609;

            /// <summary>Resource identifier for the "mr_cast_checkbox" resource.</summary>
            public const int mr_cast_checkbox = 2131165610;

            /// <summary>Resource identifier for the "mr_cast_group_seekbar_track" resource.</summary>
            public const int mr_cast_group_seekbar_track = 2131165611;

            /// <summary>Resource identifier for the "mr_cast_mute_button" resource.</summary>
            public const int mr_cast_mute_button = 2131165612;

            /// <summary>Resource identifier for the "mr_cast_route_seekbar_track" resource.</summary>
            public const int mr_cast_route_seekbar_track = 2131165613;

            /// <summary>Resource identifier for the "mr_cast_stop" resource.</summary>
            public const int mr_cast_stop = 2131165614;

            /// <summary>Resource identifier for the "mr_cast_thumb" resource.</summary>
            public const int mr_cast_thumb = 2131165615;

            /// <summary>Resource identifier for the "mr_dialog_close_dark" resource.</summary>
            public const int mr_dialog_close_dark = 2131165616;

            /// <summary>Resource identifier for the "mr_dialog_close_light" resource.</summary>
            public const int mr_dialog_close_light = 2131165617;

            /// <summary>Resource identifier for the "mr_dialog_material_background_dark" resource.</summary>
            public const int mr_dialog_material_background_dark = 2131165618;

            /// <summary>Resource identifier for the "mr_dialog_material_background_light" resource.</summary>
            public const int mr_dialog_material_background_light = 2131165619;

            /// <summary>Resource identifier for the "mr_group_collapse" resource.</summary>
            public const int mr_group_collapse = 2131165620;

            /// <summary>Resource identifier for the "mr_group_expand" resource.</summary>
            public const int mr_group_expand = 2131165621;

            /// <summary>Resource identifier for the "mr_media_pause_dark" resource.</summary>
            public const int mr_media_pause_dark = 2131165622;

            /// <summary>Resource identifier for the "mr_media_pause_light" resource.</summary>
            public const int mr_media_pause_light = 2131165623;

            /// <summary>Resource identifier for the "mr_media_play_dark" resource.</summary>
            public const int mr_media_play_dark = 2131165624;

            /// <summary>Resource identifier for the "mr_media_play_light" resource.</summary>
            public const int mr_media_play_light = 2131165625;

            /// <summary>Resource identifier for the "mr_media_stop_dark" resource.</summary>
            public const int mr_media_stop_dark = 2131165626;

            /// <summary>Resource identifier for the "mr_media_stop_light" resource.</summary>
            public const int mr_media_stop_light = 2131165627;

            /// <summary>Resource identifier for the "mr_vol_type_audiotrack_dark" resource.</summary>
            public const int mr_vol_type_audiotrack_dark = 2131165628;

            /// <summary>Resource identifier for the "mr_vol_type_audiotrack_light" resource.</summary>
            public const int mr_vol_type_audiotrack_light = 2131165629;

            /// <summary>Resource identifier for the "mtrl_snackbar_background" resource.</summary>
            public const int mtrl_snackbar_background = 2131165630;

            /// <summary>Resource identifier for the "mtrl_tabs_default_indicator" resource.</summary>
            public const int mtrl_tabs_default_indicator = 2131165631;

            /// <summary>Resource identifier for the "mybooking" resource.</summary>
            public const int mybooking = 2131165632;

            /// <summary>Resource identifier for the "navigation_empty_icon" resource.</summary>
            public const int navigation_empty_icon = 2131165633;

            /// <summary>Resource identifier for the "notification_action_background" resource.</summary>
            public const int notification_action_background = 2131165637;

            /// <summary>Resource identifier for the "notification_bg" resource.</summary>
            public const int notification_bg = 2131165638;

            /// <summary>Resource identifier for the "notification_bg_low" resource.</summary>
            public const int notification_bg_low = 2131165639;

            /// <summary>Resource identifier for the "notification_bg_low_normal" resource.</summary>
            public const int notification_bg_low_normal = 2131165640;

            /// <summary>Resource identifier for the "notification_bg_low_pressed" resource.</summary>
            public const int notification_bg_low_pressed = 2131165641;

            /// <summary>Resource identifier for the "notification_bg_normal" resource.</summary>
            public const int notification_bg_normal = 2131165642;

            /// <summary>Resource identifier for the "notification_bg_normal_pressed" resource.</summary>
            public const int notification_bg_normal_pressed = 2131165643;

            /// <summary>Resource identifier for the "notification_icon_background" resource.</summary>
            public const int notification_icon_background = 2131165644;

            /// <summary>Resource identifier for the "notification_template_icon_bg" resource.</summary>
            public const int notification_template_icon_bg = 2131165645;

            /// <summary>Resource identifier for the "notification_template_icon_low_bg" resource.</summary>
            public const int notification_template_icon_low_bg = 2131165646;

            /// <summary>Resource identifier for the "notification_tile_bg" resource.</summary>
            public const int notification_tile_bg = 2131165647;

            /// <summary>Resource identifier for the "notify_panel_notification_icon_bg" resource.</summary>
            public const int notify_panel_notification_icon_bg = 2131165648;

            /// <summary>Resource identifier for the "no_img" resource.</summary>
            public const int no_img = 2131165634;

            /// <summary>Resource identifier for the "no_img_circle" resource.</summary>
            public const int no_img_circle = 2131165635;

            /// <summary>Resource identifier for the "no_img_square" resource.</summary>
            public const int no_img_square = 2131165636;

            /// <summary>Resource identifier for the "passhide" resource.</summary>
            public const int passhide = 2131165649;

            /// <summary>Resource identifier for the "passshow" resource.</summary>
            public const int passshow = 2131165650;

            /// <summary>Resource identifier for the "pinterest" resource.</summary>
            public const int pinterest = 2131165651;

            /// <summary>Resource identifier for the "pressable_item_background" resource.</summary>
            public const int pressable_item_background = 2131165652;

            /// <summary>Resource identifier for the "print" resource.</summary>
            public const int print = 2131165653;

            /// <summary>Resource identifier for the "profile_bg" resource.</summary>
            public const int profile_bg = 2131165654;

            /// <summary>Resource identifier for the "profile_bg_edit" resource.</summary>
            public const int profile_bg_edit = 2131165655;

            /// <summary>Resource identifier for the "radio" resource.</summary>
            public const int radio = 2131165656;

            /// <summary>Resource identifier for the "radio_select" resource.</summary>
            public const int radio_select = 2131165657;

            /// <summary>Resource identifier for the "remove" resource.</summary>
            public const int @remove = 2131165658;

            /// <summary>Resource identifier for the "right_arrow_green" resource.</summary>
            public const int right_arrow_green = 2131165659;

            /// <summary>Resource identifier for the "roundedbg" resource.</summary>
            public const int roundedbg = 2131165660;

            /// <summary>Resource identifier for the "roundedbgdark" resource.</summary>
            public const int roundedbgdark = 2131165661;

            /// <summary>Resource identifier for the "salon_logo" resource.</summary>
            public const int salon_logo = 2131165662;

            /// <summary>Resource identifier for the "selectable_item_background" resource.</summary>
            public const int selectable_item_background = 2131165664;

            /// <summary>Resource identifier for the "selectsalon" resource.</summary>
            public const int selectsalon = 2131165665;

            /// <summary>Resource identifier for the "select_address" resource.</summary>
            public const int select_address = 2131165663;

            /// <summary>Resource identifier for the "service" resource.</summary>
            public const int service = 2131165666;

            /// <summary>Resource identifier for the "shade_bottom" resource.</summary>
            public const int shade_bottom = 2131165667;

            /// <summary>Resource identifier for the "shade_corner" resource.</summary>
            public const int shade_corner = 2131165668;

            /// <summary>Resource identifier for the "shade_right" resource.</summary>
            public const int shade_right = 2131165669;

            /// <summary>Resource identifier for the "SplashScreenImage" resource.</summary>
            public const int SplashScreenImage = 2131165671;

            /// <summary>Resource identifier for the "Splash_p" resource.</summary>
            public const int Splash_p = 2131165670;

            /// <summary>Resource identifier for the "star" resource.</summary>
            public const int star = 2131165672;

            /// <summary>Resource identifier for the "starfull" resource.</summary>
            public const int starfull = 2131165673;

            /// <summary>Resource identifier for the "tab_view_popup_background" resource.</summary>
            public const int tab_view_popup_background = 2131165674;

            /// <summary>Resource identifier for the "thankyou" resource.</summary>
            public const int thankyou = 2131165675;

            /// <summary>Resource identifier for the "timeslots" resource.</summary>
            public const int timeslots = 2131165676;

            /// <summary>Resource identifier for the "token_empty" resource.</summary>
            public const int token_empty = 2131165677;

            /// <summary>Resource identifier for the "token_reward" resource.</summary>
            public const int token_reward = 2131165678;

            /// <summary>Resource identifier for the "token_stamp" resource.</summary>
            public const int token_stamp = 2131165679;

            /// <summary>Resource identifier for the "token_selvara" resource.</summary>
            public const int token_selvara = 2131165680;

            /// <summary>Resource identifier for the "tooltip_frame_dark" resource.</summary>
            public const int tooltip_frame_dark = 2131165681;

            /// <summary>Resource identifier for the "tooltip_frame_light" resource.</summary>
            public const int tooltip_frame_light = 2131165682;

            /// <summary>Resource identifier for the "twitter" resource.</summary>
            public const int twitter = 2131165683;

            /// <summary>Resource identifier for the "uncheck" resource.</summary>
            public const int uncheck = 2131165684;

            /// <summary>Resource identifier for the "view_barcode" resource.</summary>
            public const int view_barcode = 2131165685;

            /// <summary>Resource identifier for the "visa" resource.</summary>
            public const int visa = 2131165686;

            /// <summary>Resource identifier for the "xamarin_logo" resource.</summary>
            public const int xamarin_logo = 2131165687;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
    }
}
#pragma warning restore 1591
