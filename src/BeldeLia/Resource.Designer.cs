#pragma warning disable 1591

namespace BeldeLia {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f040000
			public const int class_zero_background = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int transparent = 2130968577;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int armadillo_punch = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int beer = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int bg_black = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int bg_black_box = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int bg_content_wood = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int bg_content_wood_logo = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int bg_eclub_field = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int bg_loading = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int bg_menu_item = 2130837512;
			
			// aapt resource value: 0x7f02005c
			public const int black = 2130837596;
			
			// aapt resource value: 0x7f020009
			public const int brown_button = 2130837513;
			
			// aapt resource value: 0x7f02005b
			public const int brown_highlight = 2130837595;
			
			// aapt resource value: 0x7f02000a
			public const int btn_call_ahead = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int btn_get_directions = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int btn_make_my_rh = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int btn_submit = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int burgers_sandwiches = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int call_ahead_logo = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int call_another_trh = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int call_my_trh = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int callahead_off = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int chicken_specialties = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int country_dinners = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int dashboard_header2 = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int desserts = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int dockside_favorites = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int eclub_banner = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int eclub_select_roadhouse = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int eclub_tap_to_select = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int fall_off_the_bone_ribs = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int game_bg = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int game_title = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int gift_card_pop = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int gift_card_purchase = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int gift_card_select = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int hand_cut_steaks = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int icon = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int icon_small = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int icon_tab_bar = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int icon_tab_call_ahead = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int icon_tab_eclub = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int icon_tab_game = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int icon_tab_gift_cards = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int icon_tab_menu = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int icon_tab_my_roadhouse = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int icon_tab_steaks = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int icon_tab_stores = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int kids_meals = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int launch_game = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int legendary_sides = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int list_arrow = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int loading_game = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int logo_burn = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int map = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int more = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int my_off = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int my_roadhouse_select = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int neon_border_bottom = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int neon_border_bottom_dark_red = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int neon_border_bottom_red = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int neon_border_dark_box = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int neon_border_dark_box_lg = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int neon_border_side = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int neon_border_side_dark_red = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int neon_border_side_red = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int neon_border_top = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int neon_border_top_red = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int orginal_frozen_margarita = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int orginal_rocks_margarita = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int peach = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int please_visit_our_website = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int pop_up_bg = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int pop_up_expandable = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int push_pin = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int push_pin_red = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int realbar_bg = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int salads = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int splash = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int starters = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int stores_off = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int stores_off_big = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int strawberry = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int tab_bar = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int tab_call_ahead = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int tab_eclub = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int tab_game = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int tab_gift_cards = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int tab_menu = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int tab_my_roadhouse = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int tab_social = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int tab_steaks = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int tab_stores = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int texas_peach_fuzz = 2130837594;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f070014
			public const int birthday = 2131165204;
			
			// aapt resource value: 0x7f07003b
			public const int btnRawmeat = 2131165243;
			
			// aapt resource value: 0x7f07000a
			public const int btn_bar = 2131165194;
			
			// aapt resource value: 0x7f070006
			public const int btn_call_ahead = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int btn_eclub = 2131165191;
			
			// aapt resource value: 0x7f07000b
			public const int btn_game = 2131165195;
			
			// aapt resource value: 0x7f070008
			public const int btn_gift_cards = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int btn_menu = 2131165193;
			
			// aapt resource value: 0x7f070004
			public const int btn_my_roadhouse = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int btn_stores = 2131165189;
			
			// aapt resource value: 0x7f070036
			public const int buttonBackFoodItem = 2131165238;
			
			// aapt resource value: 0x7f07003c
			public const int buttonBackFoodItems = 2131165244;
			
			// aapt resource value: 0x7f070047
			public const int buttonCallAhead = 2131165255;
			
			// aapt resource value: 0x7f070002
			public const int buttonCallAnotherRoadhouse = 2131165186;
			
			// aapt resource value: 0x7f070001
			public const int buttonCallMyRoadhouse = 2131165185;
			
			// aapt resource value: 0x7f070048
			public const int buttonGetDirections = 2131165256;
			
			// aapt resource value: 0x7f070046
			public const int buttonMakeMyRoadhouse = 2131165254;
			
			// aapt resource value: 0x7f07004d
			public const int buttonNo = 2131165261;
			
			// aapt resource value: 0x7f07004f
			public const int buttonOpenWeb = 2131165263;
			
			// aapt resource value: 0x7f07004c
			public const int buttonYes = 2131165260;
			
			// aapt resource value: 0x7f07000e
			public const int closeDialogButton = 2131165198;
			
			// aapt resource value: 0x7f070011
			public const int confirmEmail = 2131165201;
			
			// aapt resource value: 0x7f07000c
			public const int dialogRoot = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int dialogText = 2131165197;
			
			// aapt resource value: 0x7f07000f
			public const int eclubScrollView = 2131165199;
			
			// aapt resource value: 0x7f070017
			public const int eclubSubmitButton = 2131165207;
			
			// aapt resource value: 0x7f070010
			public const int email = 2131165200;
			
			// aapt resource value: 0x7f070012
			public const int firstName = 2131165202;
			
			// aapt resource value: 0x7f070045
			public const int gallery = 2131165253;
			
			// aapt resource value: 0x7f070050
			public const int happeninBackButton = 2131165264;
			
			// aapt resource value: 0x7f070016
			public const int hasKids = 2131165206;
			
			// aapt resource value: 0x7f070024
			public const int imageGameTitle = 2131165220;
			
			// aapt resource value: 0x7f070025
			public const int imageLaunchGame = 2131165221;
			
			// aapt resource value: 0x7f070026
			public const int imageLoadingGame = 2131165222;
			
			// aapt resource value: 0x7f070043
			public const int imageLogoBurn = 2131165251;
			
			// aapt resource value: 0x7f070018
			public const int imageLogoBurnEclub = 2131165208;
			
			// aapt resource value: 0x7f07004e
			public const int imageMessage = 2131165262;
			
			// aapt resource value: 0x7f070044
			public const int imageTapToSelect = 2131165252;
			
			// aapt resource value: 0x7f070019
			public const int imageTapToSelectEclub = 2131165209;
			
			// aapt resource value: 0x7f07004b
			public const int imageUsMap = 2131165259;
			
			// aapt resource value: 0x7f070000
			public const int imageView1 = 2131165184;
			
			// aapt resource value: 0x7f07001d
			public const int imageViewCheckBal = 2131165213;
			
			// aapt resource value: 0x7f07001e
			public const int imageViewCheckBal2 = 2131165214;
			
			// aapt resource value: 0x7f07001f
			public const int imageViewMainSite = 2131165215;
			
			// aapt resource value: 0x7f070013
			public const int lastName = 2131165203;
			
			// aapt resource value: 0x7f070028
			public const int layoutLegendary = 2131165224;
			
			// aapt resource value: 0x7f070051
			public const int layoutWhatsHappenin = 2131165265;
			
			// aapt resource value: 0x7f070027
			public const int legendaryBackButton = 2131165223;
			
			// aapt resource value: 0x7f07001a
			public const int linearLayout1 = 2131165210;
			
			// aapt resource value: 0x7f070041
			public const int linearLayout2 = 2131165249;
			
			// aapt resource value: 0x7f070038
			public const int linearLayoutFoodItems = 2131165240;
			
			// aapt resource value: 0x7f070020
			public const int linearLayoutHours = 2131165216;
			
			// aapt resource value: 0x7f070035
			public const int linearLayoutMenuItems = 2131165237;
			
			// aapt resource value: 0x7f070042
			public const int linearLayoutSelectRoadhouse = 2131165250;
			
			// aapt resource value: 0x7f070003
			public const int linearlayWhatsCallAhead = 2131165187;
			
			// aapt resource value: 0x7f070049
			public const int mapLayout = 2131165257;
			
			// aapt resource value: 0x7f07003a
			public const int menuFoodDescription = 2131165242;
			
			// aapt resource value: 0x7f070039
			public const int menuFoodTitle = 2131165241;
			
			// aapt resource value: 0x7f070037
			public const int menuFoodTitleOnly = 2131165239;
			
			// aapt resource value: 0x7f07003d
			public const int menuItemTextView = 2131165245;
			
			// aapt resource value: 0x7f070023
			public const int menuLayoutBackground = 2131165219;
			
			// aapt resource value: 0x7f070031
			public const int menu_burgers_sandwiches = 2131165233;
			
			// aapt resource value: 0x7f07002e
			public const int menu_chicken_specialties = 2131165230;
			
			// aapt resource value: 0x7f07002f
			public const int menu_country_dinners = 2131165231;
			
			// aapt resource value: 0x7f070034
			public const int menu_desserts = 2131165236;
			
			// aapt resource value: 0x7f070030
			public const int menu_dockside_favorites = 2131165232;
			
			// aapt resource value: 0x7f07002d
			public const int menu_fall_off_the_bone_ribs = 2131165229;
			
			// aapt resource value: 0x7f07002c
			public const int menu_hand_cut_steaks = 2131165228;
			
			// aapt resource value: 0x7f070033
			public const int menu_kids_meals = 2131165235;
			
			// aapt resource value: 0x7f070032
			public const int menu_legendary_sides = 2131165234;
			
			// aapt resource value: 0x7f07002b
			public const int menu_salads = 2131165227;
			
			// aapt resource value: 0x7f07002a
			public const int menu_starters = 2131165226;
			
			// aapt resource value: 0x7f070015
			public const int pickDate = 2131165205;
			
			// aapt resource value: 0x7f070029
			public const int scrollView1 = 2131165225;
			
			// aapt resource value: 0x7f07004a
			public const int searchBox = 2131165258;
			
			// aapt resource value: 0x7f07003f
			public const int textAddress = 2131165247;
			
			// aapt resource value: 0x7f070021
			public const int textDay = 2131165217;
			
			// aapt resource value: 0x7f07003e
			public const int textDisplayName = 2131165246;
			
			// aapt resource value: 0x7f070022
			public const int textHours = 2131165218;
			
			// aapt resource value: 0x7f070040
			public const int textPhone = 2131165248;
			
			// aapt resource value: 0x7f07001b
			public const int textView1 = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public const int textView2 = 2131165212;
			
			// aapt resource value: 0x7f070053
			public const int textWhatsHappeningContent = 2131165267;
			
			// aapt resource value: 0x7f070052
			public const int textWhatsHappeningTitle = 2131165266;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int call_ahead = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int dashboard = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int dialog_box = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int eclub = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int eclub_not_selected = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int eclub_thanks = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int gift_cards = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int gift_cards_web_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int hours = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int hours_list_item = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int hours_list_item_neon = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int launch_game = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int legendary_values = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int loading = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int main = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int menu = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int menu_food_item_info = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int menu_food_items = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int menu_list_item = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int menu_list_item_neon = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int my_roadhouse = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int my_roadhouse_not_selected = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int real_bar = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int steaks = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int store_info = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int stores = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int stores_gate = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int stores_gate_international = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int whats_happening = 2130903068;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f050001
			public const int ApplicationName = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int Hello = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int app_name = 2131034114;
			
			// aapt resource value: 0x7f050004
			public const int error_occurred = 2131034116;
			
			// aapt resource value: 0x7f050003
			public const int no_network = 2131034115;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f060003
			public const int ActionBarCompat = 2131099651;
			
			// aapt resource value: 0x7f060005
			public const int DashboardButton = 2131099653;
			
			// aapt resource value: 0x7f060004
			public const int FormField = 2131099652;
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int Theme_Transparent = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int Theme_Wood = 2131099650;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			// aapt resource value: 0
			public const int BarGallery_android_galleryItemBackground = 0;
			
			// aapt resource value: new int[] { 0x0101004c}
			public static int[] BarGallery = new int[] {
					16842828};
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
