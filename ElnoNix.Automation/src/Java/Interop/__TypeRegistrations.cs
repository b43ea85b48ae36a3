/*
 * Resolves Java class names to .NET types for the Android runtime. RegisterPackages hands the
 * runtime ten Java package names, each paired with a lookup delegate. When the runtime asks a
 * delegate about a class, the delegate builds its package's table on the first call and passes it
 * to Lookup. Lookup finds the managed type name for the requested Java name and loads the type by
 * that name. Each table is kept in a static field, so later calls for the same package reuse it.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>
	/// Holds one name table per Java package. Types in a package are found only through that
	/// package's delegate.
	/// </summary>
	internal class __TypeRegistrations {
		/// <summary>
		/// Each of these fields is null until its package's delegate first runs, then holds that
		/// delegate's table for the rest of the process.
		/// </summary>
		static string[] package_com_elnonix_automation_actions_mappings;
		static string[] package_com_elnonix_automation_mappings;
		static string[] package_com_elnonix_iam_assets_mappings;
		static string[] package_com_elnonix_iam_banner_mappings;
		static string[] package_com_elnonix_iam_mappings;
		static string[] package_com_elnonix_iam_custom_mappings;
		static string[] package_com_elnonix_iam_fullscreen_mappings;
		static string[] package_com_elnonix_iam_html_mappings;
		static string[] package_com_elnonix_iam_modal_mappings;
		static string[] package_com_elnonix_iam_view_mappings;
		
		/// <summary>
		/// Needs to run before the runtime can resolve any class in these packages, since the
		/// runtime only knows a delegate through this call.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the package name at index i goes with the delegate at
			// index i. Both have ten entries here, so adding, removing or reordering a package
			// means changing both arrays in the same way, or a package would be paired with the
			// wrong table.
			TypeManager.RegisterPackages (
					new string[]{"com/elnonix/automation/actions", "com/elnonix/automation", "com/elnonix/iam/assets", "com/elnonix/iam/banner", "com/elnonix/iam", "com/elnonix/iam/custom", "com/elnonix/iam/fullscreen", "com/elnonix/iam/html", "com/elnonix/iam/modal", "com/elnonix/iam/view"},
					new System.Converter<string, Type> [] {
						lookup_com_elnonix_automation_actions_package,
						lookup_com_elnonix_automation_package,
						lookup_com_elnonix_iam_assets_package,
						lookup_com_elnonix_iam_banner_package,
						lookup_com_elnonix_iam_package,
						lookup_com_elnonix_iam_custom_package,
						lookup_com_elnonix_iam_fullscreen_package,
						lookup_com_elnonix_iam_html_package,
						lookup_com_elnonix_iam_modal_package,
						lookup_com_elnonix_iam_view_package,
					}
			);
		}
		
		/// <summary>
		/// Shared by all ten package delegates. They differ only in which table they pass, and each
		/// returns Lookup's result unchanged.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// Each entry has the form "java/internal/Name:Managed.Type.Name", split at the colon.
			// Java inner classes use '$' on the left and '/' on the right, as in
			// "com/elnonix/automation/Audience$Builder" mapping to
			// "ElnoNix.Automation.Audience/Builder".
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// When the mapping call gives back null, this returns null without loading anything,
			// and the runtime gets null for this Java name.
			if (type == null)
					return null;
			// Type.GetType with only a type name, and no assembly in it, looks in the calling
			// assembly and the core library. It returns null rather than throwing when no type
			// with that name is found there.
			return Type.GetType (type);
		}
		
		/// <summary>
		/// Covers only com/elnonix/automation/actions, and its table has four entries. A nested
		/// Java class such as Actions$Builder has its own entry, next to the entry for its outer
		/// class.
		/// </summary>
		static Type lookup_com_elnonix_automation_actions_package (string klass)
		{
			// The table is built on the first call only. After that the stored array is reused, so
			// each call after the first skips building it again.
			if (package_com_elnonix_automation_actions_mappings == null) {
				// The part after the colon is the exact name given to Type.GetType. Changing a
				// managed class name or namespace means changing that part of its entry too.
				package_com_elnonix_automation_actions_mappings = new string [] {
					"com/elnonix/automation/actions/Actions:ElnoNix.Automation.Actions.Actions",
					"com/elnonix/automation/actions/Actions$Builder:ElnoNix.Automation.Actions.Actions/Builder",
					"com/elnonix/automation/actions/CancelSchedulesAction:ElnoNix.Automation.Actions.CancelSchedulesAction",
					"com/elnonix/automation/actions/ScheduleAction:ElnoNix.Automation.Actions.ScheduleAction",
				}
			;
			}
			// klass is the Java name the runtime passes for a class in this package, and it is
			// matched against the left side of each entry.
			return Lookup (package_com_elnonix_automation_actions_mappings, klass);
		}
		
		/// <summary>
		/// Only classes directly in com/elnonix/automation belong here. Classes in its actions
		/// subpackage have their own table and delegate.
		/// </summary>
		static Type lookup_com_elnonix_automation_package (string klass)
		{
			// The table has 25 entries. Triggers has seven nested builder classes, and each one is
			// listed on its own.
			if (package_com_elnonix_automation_mappings == null) {
				package_com_elnonix_automation_mappings = new string [] {
					"com/elnonix/automation/Audience:ElnoNix.Automation.Audience",
					"com/elnonix/automation/Audience$Builder:ElnoNix.Automation.Audience/Builder",
					"com/elnonix/automation/AudienceChecks:ElnoNix.Automation.AudienceChecks",
					"com/elnonix/automation/AutomationEngine:ElnoNix.Automation.AutomationEngine",
					"com/elnonix/automation/BuildConfig:ElnoNix.Automation.BuildConfig",
					"com/elnonix/automation/InAppAutomation:ElnoNix.Automation.InAppAutomation",
					"com/elnonix/automation/NetworkMonitor:ElnoNix.Automation.NetworkMonitor",
					"com/elnonix/automation/RemoteDataAccess:ElnoNix.Automation.RemoteDataAccess",
					"com/elnonix/automation/RemoteDataAccess$WhenMappings:ElnoNix.Automation.RemoteDataAccess/WhenMappings",
					"com/elnonix/automation/Schedule:ElnoNix.Automation.Schedule",
					"com/elnonix/automation/Schedule$Builder:ElnoNix.Automation.Schedule/Builder",
					"com/elnonix/automation/ScheduleDelay:ElnoNix.Automation.ScheduleDelay",
					"com/elnonix/automation/ScheduleDelay$Builder:ElnoNix.Automation.ScheduleDelay/Builder",
					"com/elnonix/automation/ScheduleEdits:ElnoNix.Automation.ScheduleEdits",
					"com/elnonix/automation/ScheduleEdits$Builder:ElnoNix.Automation.ScheduleEdits/Builder",
					"com/elnonix/automation/Trigger:ElnoNix.Automation.Trigger",
					"com/elnonix/automation/TriggerContext:ElnoNix.Automation.TriggerContext",
					"com/elnonix/automation/Triggers:ElnoNix.Automation.Triggers",
					"com/elnonix/automation/Triggers$ActiveSessionTriggerBuilder:ElnoNix.Automation.Triggers/ActiveSessionTriggerBuilder",
					"com/elnonix/automation/Triggers$CustomEventTriggerBuilder:ElnoNix.Automation.Triggers/CustomEventTriggerBuilder",
					"com/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder:ElnoNix.Automation.Triggers/FeatureFlagEventTriggerBuilder",
					"com/elnonix/automation/Triggers$LifeCycleTriggerBuilder:ElnoNix.Automation.Triggers/LifeCycleTriggerBuilder",
					"com/elnonix/automation/Triggers$RegionTriggerBuilder:ElnoNix.Automation.Triggers/RegionTriggerBuilder",
					"com/elnonix/automation/Triggers$ScreenTriggerBuilder:ElnoNix.Automation.Triggers/ScreenTriggerBuilder",
					"com/elnonix/automation/Triggers$VersionTriggerBuilder:ElnoNix.Automation.Triggers/VersionTriggerBuilder",
				}
			;
			}
			// A Java name that has no entry here, such as a class in the actions subpackage, gets
			// a null result from this delegate.
			return Lookup (package_com_elnonix_automation_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/assets, with three entries and no nested classes.
		/// </summary>
		static Type lookup_com_elnonix_iam_assets_package (string klass)
		{
			if (package_com_elnonix_iam_assets_mappings == null) {
				package_com_elnonix_iam_assets_mappings = new string [] {
					"com/elnonix/iam/assets/AirshipPrepareAssetsDelegate:ElnoNix.Iam.Assets.AirshipPrepareAssetsDelegate",
					"com/elnonix/iam/assets/AssetManager:ElnoNix.Iam.Assets.AssetManager",
					"com/elnonix/iam/assets/Assets:ElnoNix.Iam.Assets.Assets",
				}
			;
			}
			// Same lazy, cached lookup as the other package delegates, over the three assets
			// entries.
			return Lookup (package_com_elnonix_iam_assets_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/banner, with six entries. BannerDisplayContent$Builder is the
		/// only nested class.
		/// </summary>
		static Type lookup_com_elnonix_iam_banner_package (string klass)
		{
			if (package_com_elnonix_iam_banner_mappings == null) {
				package_com_elnonix_iam_banner_mappings = new string [] {
					"com/elnonix/iam/banner/BannerAdapter:ElnoNix.Iam.Banner.BannerAdapter",
					"com/elnonix/iam/banner/BannerAdapterFactory:ElnoNix.Iam.Banner.BannerAdapterFactory",
					"com/elnonix/iam/banner/BannerDismissLayout:ElnoNix.Iam.Banner.BannerDismissLayout",
					"com/elnonix/iam/banner/BannerDisplayContent:ElnoNix.Iam.Banner.BannerDisplayContent",
					"com/elnonix/iam/banner/BannerDisplayContent$Builder:ElnoNix.Iam.Banner.BannerDisplayContent/Builder",
					"com/elnonix/iam/banner/BannerView:ElnoNix.Iam.Banner.BannerView",
				}
			;
			}
			return Lookup (package_com_elnonix_iam_banner_mappings, klass);
		}
		
		/// <summary>
		/// Only classes directly in com/elnonix/iam belong here. Each subpackage, such as banner,
		/// html, modal or view, has its own table.
		/// </summary>
		static Type lookup_com_elnonix_iam_package (string klass)
		{
			// The table has 21 entries. Five of them are nested Builder classes, each listed next
			// to its outer class.
			if (package_com_elnonix_iam_mappings == null) {
				package_com_elnonix_iam_mappings = new string [] {
					"com/elnonix/iam/ButtonInfo:ElnoNix.Iam.ButtonInfo",
					"com/elnonix/iam/ButtonInfo$Builder:ElnoNix.Iam.ButtonInfo/Builder",
					"com/elnonix/iam/DisplayCoordinator:ElnoNix.Iam.DisplayCoordinator",
					"com/elnonix/iam/DisplayHandler:ElnoNix.Iam.DisplayHandler",
					"com/elnonix/iam/ForegroundDisplayAdapter:ElnoNix.Iam.ForegroundDisplayAdapter",
					"com/elnonix/iam/InAppActionUtils:ElnoNix.Iam.InAppActionUtils",
					"com/elnonix/iam/InAppActivityMonitor:ElnoNix.Iam.InAppActivityMonitor",
					"com/elnonix/iam/InAppMessage:ElnoNix.Iam.InAppMessage",
					"com/elnonix/iam/InAppMessage$Builder:ElnoNix.Iam.InAppMessage/Builder",
					"com/elnonix/iam/InAppMessageActivity:ElnoNix.Iam.InAppMessageActivity",
					"com/elnonix/iam/InAppMessageManager:ElnoNix.Iam.InAppMessageManager",
					"com/elnonix/iam/InAppMessageWebViewClient:ElnoNix.Iam.InAppMessageWebViewClient",
					"com/elnonix/iam/LegacyInAppMessage:ElnoNix.Iam.LegacyInAppMessage",
					"com/elnonix/iam/LegacyInAppMessage$Builder:ElnoNix.Iam.LegacyInAppMessage/Builder",
					"com/elnonix/iam/LegacyInAppMessageManager:ElnoNix.Iam.LegacyInAppMessageManager",
					"com/elnonix/iam/MediaDisplayAdapter:ElnoNix.Iam.MediaDisplayAdapter",
					"com/elnonix/iam/MediaInfo:ElnoNix.Iam.MediaInfo",
					"com/elnonix/iam/MediaInfo$Builder:ElnoNix.Iam.MediaInfo/Builder",
					"com/elnonix/iam/ResolutionInfo:ElnoNix.Iam.ResolutionInfo",
					"com/elnonix/iam/TextInfo:ElnoNix.Iam.TextInfo",
					"com/elnonix/iam/TextInfo$Builder:ElnoNix.Iam.TextInfo/Builder",
				}
			;
			}
			return Lookup (package_com_elnonix_iam_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/custom. Its table holds one entry, so any other name in this
		/// package gets null.
		/// </summary>
		static Type lookup_com_elnonix_iam_custom_package (string klass)
		{
			if (package_com_elnonix_iam_custom_mappings == null) {
				package_com_elnonix_iam_custom_mappings = new string [] {
					"com/elnonix/iam/custom/CustomDisplayContent:ElnoNix.Iam.Custom.CustomDisplayContent",
				}
			;
			}
			return Lookup (package_com_elnonix_iam_custom_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/fullscreen, with five entries.
		/// </summary>
		static Type lookup_com_elnonix_iam_fullscreen_package (string klass)
		{
			if (package_com_elnonix_iam_fullscreen_mappings == null) {
				// The Java package is lowercase "fullscreen", but the managed namespace is
				// ElnoNix.Iam.FullScreen. The managed side is read as written in each entry and is
				// not built from the Java path, so its casing can differ.
				package_com_elnonix_iam_fullscreen_mappings = new string [] {
					"com/elnonix/iam/fullscreen/FullScreenActivity:ElnoNix.Iam.FullScreen.FullScreenActivity",
					"com/elnonix/iam/fullscreen/FullScreenAdapter:ElnoNix.Iam.FullScreen.FullScreenAdapter",
					"com/elnonix/iam/fullscreen/FullScreenAdapterFactory:ElnoNix.Iam.FullScreen.FullScreenAdapterFactory",
					"com/elnonix/iam/fullscreen/FullScreenDisplayContent:ElnoNix.Iam.FullScreen.FullScreenDisplayContent",
					"com/elnonix/iam/fullscreen/FullScreenDisplayContent$Builder:ElnoNix.Iam.FullScreen.FullScreenDisplayContent/Builder",
				}
			;
			}
			return Lookup (package_com_elnonix_iam_fullscreen_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/html, with six entries. HtmlDisplayContent$Builder is the only
		/// nested class.
		/// </summary>
		static Type lookup_com_elnonix_iam_html_package (string klass)
		{
			if (package_com_elnonix_iam_html_mappings == null) {
				package_com_elnonix_iam_html_mappings = new string [] {
					"com/elnonix/iam/html/HtmlActivity:ElnoNix.Iam.Html.HtmlActivity",
					"com/elnonix/iam/html/HtmlAdapterFactory:ElnoNix.Iam.Html.HtmlAdapterFactory",
					"com/elnonix/iam/html/HtmlDisplayAdapter:ElnoNix.Iam.Html.HtmlDisplayAdapter",
					"com/elnonix/iam/html/HtmlDisplayContent:ElnoNix.Iam.Html.HtmlDisplayContent",
					"com/elnonix/iam/html/HtmlDisplayContent$Builder:ElnoNix.Iam.Html.HtmlDisplayContent/Builder",
					"com/elnonix/iam/html/HtmlWebViewClient:ElnoNix.Iam.Html.HtmlWebViewClient",
				}
			;
			}
			return Lookup (package_com_elnonix_iam_html_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/modal, with five entries. The pattern matches fullscreen: an
		/// activity, an adapter and its factory, and the display content with its builder.
		/// </summary>
		static Type lookup_com_elnonix_iam_modal_package (string klass)
		{
			if (package_com_elnonix_iam_modal_mappings == null) {
				package_com_elnonix_iam_modal_mappings = new string [] {
					"com/elnonix/iam/modal/ModalActivity:ElnoNix.Iam.Modal.ModalActivity",
					"com/elnonix/iam/modal/ModalAdapter:ElnoNix.Iam.Modal.ModalAdapter",
					"com/elnonix/iam/modal/ModalAdapterFactory:ElnoNix.Iam.Modal.ModalAdapterFactory",
					"com/elnonix/iam/modal/ModalDisplayContent:ElnoNix.Iam.Modal.ModalDisplayContent",
					"com/elnonix/iam/modal/ModalDisplayContent$Builder:ElnoNix.Iam.Modal.ModalDisplayContent/Builder",
				}
			;
			}
			return Lookup (package_com_elnonix_iam_modal_mappings, klass);
		}
		
		/// <summary>
		/// Covers com/elnonix/iam/view, with eight entries and no nested classes.
		/// </summary>
		static Type lookup_com_elnonix_iam_view_package (string klass)
		{
			if (package_com_elnonix_iam_view_mappings == null) {
				package_com_elnonix_iam_view_mappings = new string [] {
					"com/elnonix/iam/view/BackgroundDrawableBuilder:ElnoNix.Iam.View.BackgroundDrawableBuilder",
					"com/elnonix/iam/view/BorderRadius:ElnoNix.Iam.View.BorderRadius",
					"com/elnonix/iam/view/BoundedFrameLayout:ElnoNix.Iam.View.BoundedFrameLayout",
					"com/elnonix/iam/view/BoundedLinearLayout:ElnoNix.Iam.View.BoundedLinearLayout",
					"com/elnonix/iam/view/InAppButton:ElnoNix.Iam.View.InAppButton",
					"com/elnonix/iam/view/InAppButtonLayout:ElnoNix.Iam.View.InAppButtonLayout",
					"com/elnonix/iam/view/InAppViewUtils:ElnoNix.Iam.View.InAppViewUtils",
					"com/elnonix/iam/view/MediaView:ElnoNix.Iam.View.MediaView",
				}
			;
			}
			// Like the other nine delegates, this returns the type Lookup loads, or null when the
			// name is not in the table or no type is found.
			return Lookup (package_com_elnonix_iam_view_mappings, klass);
		}
	}
}
