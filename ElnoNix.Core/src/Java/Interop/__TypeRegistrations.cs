/*
 * Maps slash-form Java class names in the com/elnonix packages to managed types for the Java
 * interop type manager. RegisterPackages gives TypeManager twenty package names, each paired with
 * a converter delegate at the same position. The first time a converter runs, it builds its
 * package's table of "java:managed" strings and caches it in a static field. It then passes that
 * table and the requested name to Lookup. Lookup asks TypeManager.LookupTypeMapping for the
 * managed name and resolves it with Type.GetType, returning null when either step finds nothing.
 */
using System;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>
	/// Holds only static members: the per-package table caches, RegisterPackages, the shared Lookup
	/// and one converter for each registered package.
	/// </summary>
	internal class __TypeRegistrations
	{
		/// <summary>
		/// Each of these twenty fields caches one package's mapping table. A field starts null and
		/// is set by its own converter on that converter's first call, so a package whose converter
		/// never runs never allocates its table. No lock guards the first assignment. If two
		/// threads pass the null check together, each builds an array with the same entries, and
		/// the later assignment replaces the earlier one.
		/// </summary>
		static string[] package_com_elnonix_actions_mappings;
		static string[] package_com_elnonix_actions_tags_mappings;
		static string[] package_com_elnonix_mappings;
		static string[] package_com_elnonix_analytics_mappings;
		static string[] package_com_elnonix_app_mappings;
		static string[] package_com_elnonix_audience_mappings;
		static string[] package_com_elnonix_channel_mappings;
		static string[] package_com_elnonix_google_mappings;
		static string[] package_com_elnonix_images_mappings;
		static string[] package_com_elnonix_job_mappings;
		static string[] package_com_elnonix_json_mappings;
		static string[] package_com_elnonix_json_matchers_mappings;
		static string[] package_com_elnonix_locale_mappings;
		static string[] package_com_elnonix_push_mappings;
		static string[] package_com_elnonix_push_notifications_mappings;
		static string[] package_com_elnonix_reactive_mappings;
		static string[] package_com_elnonix_remotedata_mappings;
		static string[] package_com_elnonix_util_mappings;
		static string[] package_com_elnonix_wallet_mappings;
		static string[] package_com_elnonix_webkit_mappings;

		/// <summary>
		/// Registers all twenty packages in one call. The package-name array and the converter
		/// array are parallel: the converter at position i serves the package at position i. For
		/// example, "com/elnonix/json/matchers" at position 11 pairs with
		/// lookup_com_elnonix_json_matchers_package. Adding a package takes a new field, a new
		/// converter, and an entry at the same position in both arrays. Shifting one array without
		/// the other would send a package's names to another package's table.
		/// </summary>
		public static void RegisterPackages ()
		{
			// Package names are slash-separated with no trailing slash. Nested packages such as
			// "com/elnonix/actions" and "com/elnonix/actions/tags" are separate entries, each with
			// its own converter and table, and the tags classes appear only in the tags table.
			// Each method group in the second array converts to a Converter<string, Type>, whose
			// string parameter receives the Java name and whose return value is the resolved Type
			// or null.
			TypeManager.RegisterPackages (
					new[]{
						"com/elnonix/actions",
						"com/elnonix/actions/tags",
						"com/elnonix",
						"com/elnonix/analytics",
						"com/elnonix/app",
						"com/elnonix/audience",
						"com/elnonix/channel",
						"com/elnonix/google",
						"com/elnonix/images",
						"com/elnonix/job",
						"com/elnonix/json",
						"com/elnonix/json/matchers",
						"com/elnonix/locale",
						"com/elnonix/push",
						"com/elnonix/push/notifications",
						"com/elnonix/reactive",
						"com/elnonix/remotedata",
						"com/elnonix/util",
						"com/elnonix/wallet",
						"com/elnonix/webkit",
					},
					new Converter<string, Type>[]{
						__TypeRegistrations.lookup_com_elnonix_actions_package,
						__TypeRegistrations.lookup_com_elnonix_actions_tags_package,
						__TypeRegistrations.lookup_com_elnonix_package,
						__TypeRegistrations.lookup_com_elnonix_analytics_package,
						__TypeRegistrations.lookup_com_elnonix_app_package,
						__TypeRegistrations.lookup_com_elnonix_audience_package,
						__TypeRegistrations.lookup_com_elnonix_channel_package,
						__TypeRegistrations.lookup_com_elnonix_google_package,
						__TypeRegistrations.lookup_com_elnonix_images_package,
						__TypeRegistrations.lookup_com_elnonix_job_package,
						__TypeRegistrations.lookup_com_elnonix_json_package,
						__TypeRegistrations.lookup_com_elnonix_json_matchers_package,
						__TypeRegistrations.lookup_com_elnonix_locale_package,
						__TypeRegistrations.lookup_com_elnonix_push_package,
						__TypeRegistrations.lookup_com_elnonix_push_notifications_package,
						__TypeRegistrations.lookup_com_elnonix_reactive_package,
						__TypeRegistrations.lookup_com_elnonix_remotedata_package,
						__TypeRegistrations.lookup_com_elnonix_util_package,
						__TypeRegistrations.lookup_com_elnonix_wallet_package,
						__TypeRegistrations.lookup_com_elnonix_webkit_package,
					}
			);
		}


		/// <summary>
		/// Shared by every package converter. mappings is that package's table, and javaType is the
		/// full slash-form class name, for example "com/elnonix/job/JobInfo$Builder".
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// The whole cached table goes in together with the requested name; a null result means
			// LookupTypeMapping produced no managed name, and Lookup stops there without calling
			// Type.GetType.
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			// With a name that carries no assembly part, Type.GetType searches the currently
			// executing assembly and the core library. This one-argument overload returns null
			// rather than throwing when nothing matches. So a converter returns null both for an
			// unknown Java name and for a managed name that does not resolve.
			return Type.GetType (managedType);
		}

		/// <summary>
		/// Converter for "com/elnonix/actions". The first call allocates the table and stores it in
		/// the static field, and later calls reuse that same array.
		/// </summary>
		static Type lookup_com_elnonix_actions_package (string klass)
		{
			if (package_com_elnonix_actions_mappings == null) {
				// Entries are in ordinal order of the Java name, compared by char code. "$" is
				// 0x24, below every letter, so "ActionRegistry$Entry" falls after "ActionRegistry"
				// and before "ActionResult". The array goes to LookupTypeMapping exactly as built,
				// so new entries should keep this order. Java "$" inner classes are written here
				// with "/" on the managed side, as in "ElnoNix.Actions.ActionRegistry/Entry".
				package_com_elnonix_actions_mappings = new []{
					"com/elnonix/actions/Action:ElnoNix.Actions.Action",
					"com/elnonix/actions/ActionArguments:ElnoNix.Actions.ActionArguments",
					"com/elnonix/actions/ActionRegistry:ElnoNix.Actions.ActionRegistry",
					"com/elnonix/actions/ActionRegistry$Entry:ElnoNix.Actions.ActionRegistry/Entry",
					"com/elnonix/actions/ActionResult:ElnoNix.Actions.ActionResult",
					"com/elnonix/actions/ActionRunRequest:ElnoNix.Actions.ActionRunRequest",
					"com/elnonix/actions/ActionRunRequestFactory:ElnoNix.Actions.ActionRunRequestFactory",
					"com/elnonix/actions/ActionValue:ElnoNix.Actions.ActionValue",
					"com/elnonix/actions/ActionValueException:ElnoNix.Actions.ActionValueException",
					"com/elnonix/actions/AddCustomEventAction:ElnoNix.Actions.AddCustomEventAction",
					"com/elnonix/actions/AddCustomEventAction$AddCustomEventActionPredicate:ElnoNix.Actions.AddCustomEventAction/AddCustomEventActionPredicate",
					"com/elnonix/actions/ClipboardAction:ElnoNix.Actions.ClipboardAction",
					"com/elnonix/actions/DeepLinkAction:ElnoNix.Actions.DeepLinkAction",
					"com/elnonix/actions/EnableFeatureAction:ElnoNix.Actions.EnableFeatureAction",
					"com/elnonix/actions/FetchDeviceInfoAction:ElnoNix.Actions.FetchDeviceInfoAction",
					"com/elnonix/actions/FetchDeviceInfoAction$FetchDeviceInfoPredicate:ElnoNix.Actions.FetchDeviceInfoAction/FetchDeviceInfoPredicate",
					"com/elnonix/actions/OpenExternalUrlAction:ElnoNix.Actions.OpenExternalUrlAction",
					"com/elnonix/actions/PermissionResultReceiver:ElnoNix.Actions.PermissionResultReceiver",
					"com/elnonix/actions/PromptPermissionAction:ElnoNix.Actions.PromptPermissionAction",
					"com/elnonix/actions/PromptPermissionAction$Args:ElnoNix.Actions.PromptPermissionAction/Args",
					"com/elnonix/actions/RateAppAction:ElnoNix.Actions.RateAppAction",
					"com/elnonix/actions/RateAppActivity:ElnoNix.Actions.RateAppActivity",
					"com/elnonix/actions/SetAttributesAction:ElnoNix.Actions.SetAttributesAction",
					"com/elnonix/actions/SetAttributesAction$SetAttributesPredicate:ElnoNix.Actions.SetAttributesAction/SetAttributesPredicate",
					"com/elnonix/actions/ShareAction:ElnoNix.Actions.ShareAction",
					"com/elnonix/actions/SubscriptionListAction:ElnoNix.Actions.SubscriptionListAction",
					"com/elnonix/actions/ToastAction:ElnoNix.Actions.ToastAction",
					"com/elnonix/actions/WalletAction:ElnoNix.Actions.WalletAction",
					"com/elnonix/actions/WalletLoadingActivity:ElnoNix.Actions.WalletLoadingActivity",
				};
			}
			// A name such as "com/elnonix/actions/ActionRegistry$Entry" has its own entry here.
			// Names from the tags subpackage have no entry in this array, because they live in the
			// separate tags table.
			return Lookup (package_com_elnonix_actions_mappings, klass);
		}

		/// <summary>
		/// Converter for the tags subpackage, whose five entries include two nested predicate
		/// classes. Its table is separate from the actions table even though the two package names
		/// share a prefix.
		/// </summary>
		static Type lookup_com_elnonix_actions_tags_package (string klass)
		{
			if (package_com_elnonix_actions_tags_mappings == null) {
				// The order runs "AddTagsAction", "AddTagsAction$AddTagsPredicate", then
				// "BaseTagsAction": the nested name extends the outer name, and 'A' sorts before
				// 'B'. Likewise "RemoveTagsAction$RemoveTagsPredicate" follows "RemoveTagsAction"
				// because the shorter string is its prefix.
				package_com_elnonix_actions_tags_mappings = new []{
					"com/elnonix/actions/tags/AddTagsAction:ElnoNix.Actions.Tags.AddTagsAction",
					"com/elnonix/actions/tags/AddTagsAction$AddTagsPredicate:ElnoNix.Actions.Tags.AddTagsAction/AddTagsPredicate",
					"com/elnonix/actions/tags/BaseTagsAction:ElnoNix.Actions.Tags.BaseTagsAction",
					"com/elnonix/actions/tags/RemoveTagsAction:ElnoNix.Actions.Tags.RemoveTagsAction",
					"com/elnonix/actions/tags/RemoveTagsAction$RemoveTagsPredicate:ElnoNix.Actions.Tags.RemoveTagsAction/RemoveTagsPredicate",
				};
			}
			return Lookup (package_com_elnonix_actions_tags_mappings, klass);
		}

		/// <summary>
		/// Converter for the root "com/elnonix" package. Its managed names sit directly in the
		/// ElnoNix namespace with no sub-namespace, so "com/elnonix/Autopilot" maps to
		/// "ElnoNix.Autopilot".
		/// </summary>
		static Type lookup_com_elnonix_package (string klass)
		{
			if (package_com_elnonix_mappings == null) {
				// Ordinal order puts every uppercase letter before every lowercase one. "UALog"
				// precedes "UAirship" because 'L' (0x4C) is less than 'i' (0x69), and "UAirship"
				// precedes "UrlAllowList" because 'A' is less than 'r'. Likewise
				// "PreferenceDataDao" precedes "PreferenceDataDao_Impl", which precedes
				// "PreferenceDataStore".
				package_com_elnonix_mappings = new []{
					"com/elnonix/AirshipComponent:ElnoNix.AirshipComponent",
					"com/elnonix/AirshipConfigOptions:ElnoNix.AirshipConfigOptions",
					"com/elnonix/AirshipConfigOptions$Builder:ElnoNix.AirshipConfigOptions/Builder",
					"com/elnonix/AirshipConfigOptions$ConfigException:ElnoNix.AirshipConfigOptions/ConfigException",
					"com/elnonix/AirshipDispatchers:ElnoNix.AirshipDispatchers",
					"com/elnonix/AirshipExecutors:ElnoNix.AirshipExecutors",
					"com/elnonix/AirshipInitializer:ElnoNix.AirshipInitializer",
					"com/elnonix/AirshipLoopers:ElnoNix.AirshipLoopers",
					"com/elnonix/ApplicationMetrics:ElnoNix.ApplicationMetrics",
					"com/elnonix/Autopilot:ElnoNix.Autopilot",
					"com/elnonix/BuildConfig:ElnoNix.BuildConfig",
					"com/elnonix/CancelableOperation:ElnoNix.CancelableOperation",
					"com/elnonix/ChannelCapture:ElnoNix.ChannelCapture",
					"com/elnonix/DefaultLogHandler:ElnoNix.DefaultLogHandler",
					"com/elnonix/Fonts:ElnoNix.Fonts",
					"com/elnonix/NoDependencyAirshipInitializer:ElnoNix.NoDependencyAirshipInitializer",
					"com/elnonix/PendingResult:ElnoNix.PendingResult",
					"com/elnonix/PreferenceData:ElnoNix.PreferenceData",
					"com/elnonix/PreferenceDataDao:ElnoNix.PreferenceDataDao",
					"com/elnonix/PreferenceDataDao_Impl:ElnoNix.PreferenceDataDao_Impl",
					"com/elnonix/PreferenceDataStore:ElnoNix.PreferenceDataStore",
					"com/elnonix/PrivacyManager:ElnoNix.PrivacyManager",
					"com/elnonix/PushProviders:ElnoNix.PushProviders",
					"com/elnonix/UALog:ElnoNix.UALog",
					"com/elnonix/UAirship:ElnoNix.UAirship",
					"com/elnonix/UrlAllowList:ElnoNix.UrlAllowList",
				};
			}
			// Classes from subpackages such as com/elnonix/push are not in this array; each
			// subpackage has its own table and converter.
			return Lookup (package_com_elnonix_mappings, klass);
		}

		/// <summary>
		/// Converter for the analytics package. One managed name differs from its Java simple name:
		/// "com/elnonix/analytics/Analytics" resolves to "ElnoNix.Analytics.AnalyticsClass". The
		/// right-hand side of each entry is therefore the actual managed type name, not one derived
		/// mechanically from the Java name.
		/// </summary>
		static Type lookup_com_elnonix_analytics_package (string klass)
		{
			if (package_com_elnonix_analytics_mappings == null) {
				// "AccountEventTemplate" comes before "Analytics" because 'c' is less than 'n'.
				// "CustomEvent" comes before "CustomEvent$Builder" as its prefix, and "Event"
				// follows both.
				package_com_elnonix_analytics_mappings = new []{
					"com/elnonix/analytics/AccountEventTemplate:ElnoNix.Analytics.AccountEventTemplate",
					"com/elnonix/analytics/Analytics:ElnoNix.Analytics.AnalyticsClass",
					"com/elnonix/analytics/AssociatedIdentifiers:ElnoNix.Analytics.AssociatedIdentifiers",
					"com/elnonix/analytics/AssociatedIdentifiers$Editor:ElnoNix.Analytics.AssociatedIdentifiers/Editor",
					"com/elnonix/analytics/CustomEvent:ElnoNix.Analytics.CustomEvent",
					"com/elnonix/analytics/CustomEvent$Builder:ElnoNix.Analytics.CustomEvent/Builder",
					"com/elnonix/analytics/Event:ElnoNix.Analytics.Event",
					"com/elnonix/analytics/InstallReceiver:ElnoNix.Analytics.InstallReceiver",
					"com/elnonix/analytics/InteractiveNotificationEvent:ElnoNix.Analytics.InteractiveNotificationEvent",
					"com/elnonix/analytics/MediaEventTemplate:ElnoNix.Analytics.MediaEventTemplate",
					"com/elnonix/analytics/PushArrivedEvent:ElnoNix.Analytics.PushArrivedEvent",
					"com/elnonix/analytics/RetailEventTemplate:ElnoNix.Analytics.RetailEventTemplate",
					"com/elnonix/analytics/SearchEventTemplate:ElnoNix.Analytics.SearchEventTemplate",
				};
			}
			return Lookup (package_com_elnonix_analytics_mappings, klass);
		}

		/// <summary>
		/// Converter for the app package; all six entries are top-level classes, so no nested "$"
		/// names occur in this table.
		/// </summary>
		static Type lookup_com_elnonix_app_package (string klass)
		{
			if (package_com_elnonix_app_mappings == null) {
				package_com_elnonix_app_mappings = new []{
					"com/elnonix/app/FilteredActivityListener:ElnoNix.App.FilteredActivityListener",
					"com/elnonix/app/ForwardingActivityListener:ElnoNix.App.ForwardingActivityListener",
					"com/elnonix/app/ForwardingApplicationListener:ElnoNix.App.ForwardingApplicationListener",
					"com/elnonix/app/GlobalActivityMonitor:ElnoNix.App.GlobalActivityMonitor",
					"com/elnonix/app/SimpleActivityListener:ElnoNix.App.SimpleActivityListener",
					"com/elnonix/app/SimpleApplicationListener:ElnoNix.App.SimpleApplicationListener",
				};
			}
			return Lookup (package_com_elnonix_app_mappings, klass);
		}

		/// <summary>
		/// Converter for the audience package, whose table holds a single entry; no other class
		/// name in this package has a mapping here.
		/// </summary>
		static Type lookup_com_elnonix_audience_package (string klass)
		{
			if (package_com_elnonix_audience_mappings == null) {
				// This is the only entry that resolves into the Com.Elnonix.Audience namespace
				// rather than ElnoNix. It also joins "$Companion" onto the type name. Type.GetType
				// here matches case exactly, so "Com.Elnonix" and "ElnoNix" are different
				// namespaces.
				package_com_elnonix_audience_mappings = new []{
					"com/elnonix/audience/DeviceInfoProvider$Companion:Com.Elnonix.Audience.DeviceInfoProviderCompanion",
				};
			}
			return Lookup (package_com_elnonix_audience_mappings, klass);
		}

		/// <summary>
		/// Converter for the channel package. One entry, ChannelBatchUpdateApiClientKt, keeps its
		/// Java simple name unchanged in ElnoNix.Channel. LiveUpdateMutation has two nested classes
		/// mapped with the "/" form.
		/// </summary>
		static Type lookup_com_elnonix_channel_package (string klass)
		{
			if (package_com_elnonix_channel_mappings == null) {
				// "LiveUpdateMutation", "LiveUpdateMutation$Remove" and "LiveUpdateMutation$Set"
				// keep ordinal order: the outer name comes first as a prefix, then the nested
				// names with 'R' before 'S'. After the shared "Channel", 'A' < 'B' < 'R' places
				// "ChannelBatchUpdateApiClientKt" between "ChannelAuthTokenProvider" and
				// "ChannelRegistrationPayload".
				package_com_elnonix_channel_mappings = new []{
					"com/elnonix/channel/AirshipChannel:ElnoNix.Channel.AirshipChannel",
					"com/elnonix/channel/AttributeEditor:ElnoNix.Channel.AttributeEditor",
					"com/elnonix/channel/AttributeMutation:ElnoNix.Channel.AttributeMutation",
					"com/elnonix/channel/ChannelAuthTokenProvider:ElnoNix.Channel.ChannelAuthTokenProvider",
					"com/elnonix/channel/ChannelBatchUpdateApiClientKt:ElnoNix.Channel.ChannelBatchUpdateApiClientKt",
					"com/elnonix/channel/ChannelRegistrationPayload:ElnoNix.Channel.ChannelRegistrationPayload",
					"com/elnonix/channel/ChannelRegistrationPayload$Builder:ElnoNix.Channel.ChannelRegistrationPayload/Builder",
					"com/elnonix/channel/LiveUpdateMutation:ElnoNix.Channel.LiveUpdateMutation",
					"com/elnonix/channel/LiveUpdateMutation$Remove:ElnoNix.Channel.LiveUpdateMutation/Remove",
					"com/elnonix/channel/LiveUpdateMutation$Set:ElnoNix.Channel.LiveUpdateMutation/Set",
					"com/elnonix/channel/SubscriptionListEditor:ElnoNix.Channel.SubscriptionListEditor",
					"com/elnonix/channel/SubscriptionListMutation:ElnoNix.Channel.SubscriptionListMutation",
					"com/elnonix/channel/TagEditor:ElnoNix.Channel.TagEditor",
					"com/elnonix/channel/TagGroupsEditor:ElnoNix.Channel.TagGroupsEditor",
					"com/elnonix/channel/TagGroupsMutation:ElnoNix.Channel.TagGroupsMutation",
				};
			}
			return Lookup (package_com_elnonix_channel_mappings, klass);
		}

		/// <summary>
		/// Converter for the google package; PlayServicesErrorActivity and its nested
		/// ErrorDialogFragment both map into ElnoNix.Google.
		/// </summary>
		static Type lookup_com_elnonix_google_package (string klass)
		{
			if (package_com_elnonix_google_mappings == null) {
				// "PlayServicesErrorActivity$ErrorDialogFragment" sorts before "PlayServicesUtils"
				// because, after the shared "PlayServices", 'E' is less than 'U'.
				package_com_elnonix_google_mappings = new []{
					"com/elnonix/google/GooglePlayServicesUtilWrapper:ElnoNix.Google.GooglePlayServicesUtilWrapper",
					"com/elnonix/google/NetworkProviderInstaller:ElnoNix.Google.NetworkProviderInstaller",
					"com/elnonix/google/PlayServicesErrorActivity:ElnoNix.Google.PlayServicesErrorActivity",
					"com/elnonix/google/PlayServicesErrorActivity$ErrorDialogFragment:ElnoNix.Google.PlayServicesErrorActivity/ErrorDialogFragment",
					"com/elnonix/google/PlayServicesUtils:ElnoNix.Google.PlayServicesUtils",
				};
			}
			return Lookup (package_com_elnonix_google_mappings, klass);
		}

		/// <summary>
		/// Converter for the images package, with three entries. ImageRequestOptions and its nested
		/// Builder each have their own entry, so either Java class can be looked up.
		/// </summary>
		static Type lookup_com_elnonix_images_package (string klass)
		{
			if (package_com_elnonix_images_mappings == null) {
				package_com_elnonix_images_mappings = new []{
					"com/elnonix/images/DefaultImageLoader:ElnoNix.Images.DefaultImageLoader",
					"com/elnonix/images/ImageRequestOptions:ElnoNix.Images.ImageRequestOptions",
					"com/elnonix/images/ImageRequestOptions$Builder:ElnoNix.Images.ImageRequestOptions/Builder",
				};
			}
			return Lookup (package_com_elnonix_images_mappings, klass);
		}

		/// <summary>
		/// Converter for the job package, which maps JobInfo, RateLimiter and their nested classes
		/// into ElnoNix.Job.
		/// </summary>
		static Type lookup_com_elnonix_job_package (string klass)
		{
			if (package_com_elnonix_job_mappings == null) {
				// "RateLimiter$LimitStatus" precedes "RateLimiter$Status" because 'L' is below
				// 'S'. Both follow "RateLimiter", since it is their prefix, and both precede
				// "SchedulerException".
				package_com_elnonix_job_mappings = new []{
					"com/elnonix/job/AirshipWorker:ElnoNix.Job.AirshipWorker",
					"com/elnonix/job/JobInfo:ElnoNix.Job.JobInfo",
					"com/elnonix/job/JobInfo$Builder:ElnoNix.Job.JobInfo/Builder",
					"com/elnonix/job/JobResult:ElnoNix.Job.JobResult",
					"com/elnonix/job/RateLimiter:ElnoNix.Job.RateLimiter",
					"com/elnonix/job/RateLimiter$LimitStatus:ElnoNix.Job.RateLimiter/LimitStatus",
					"com/elnonix/job/RateLimiter$Status:ElnoNix.Job.RateLimiter/Status",
					"com/elnonix/job/SchedulerException:ElnoNix.Job.SchedulerException",
				};
			}
			return Lookup (package_com_elnonix_job_mappings, klass);
		}

		/// <summary>
		/// Converter for the json package; names under com/elnonix/json/matchers are kept in their
		/// own table and converter, not here.
		/// </summary>
		static Type lookup_com_elnonix_json_package (string klass)
		{
			if (package_com_elnonix_json_mappings == null) {
				// "JsonMap", "JsonMap$Builder" and "JsonMatcher" show the rule. After the shared
				// "JsonMa", 'p' (0x70) is less than 't' (0x74), so the whole JsonMap group, nested
				// Builder included, comes before JsonMatcher.
				package_com_elnonix_json_mappings = new []{
					"com/elnonix/json/JsonException:ElnoNix.Json.JsonException",
					"com/elnonix/json/JsonExtensionsKt:ElnoNix.Json.JsonExtensionsKt",
					"com/elnonix/json/JsonList:ElnoNix.Json.JsonList",
					"com/elnonix/json/JsonMap:ElnoNix.Json.JsonMap",
					"com/elnonix/json/JsonMap$Builder:ElnoNix.Json.JsonMap/Builder",
					"com/elnonix/json/JsonMatcher:ElnoNix.Json.JsonMatcher",
					"com/elnonix/json/JsonMatcher$Builder:ElnoNix.Json.JsonMatcher/Builder",
					"com/elnonix/json/JsonPredicate:ElnoNix.Json.JsonPredicate",
					"com/elnonix/json/JsonPredicate$Builder:ElnoNix.Json.JsonPredicate/Builder",
					"com/elnonix/json/JsonTypeConverters:ElnoNix.Json.JsonTypeConverters",
					"com/elnonix/json/JsonValue:ElnoNix.Json.JsonValue",
					"com/elnonix/json/ValueMatcher:ElnoNix.Json.ValueMatcher",
				};
			}
			return Lookup (package_com_elnonix_json_mappings, klass);
		}

		/// <summary>
		/// Converter for the json matchers subpackage; its five entries are all top-level classes
		/// under ElnoNix.Json.Matchers.
		/// </summary>
		static Type lookup_com_elnonix_json_matchers_package (string klass)
		{
			if (package_com_elnonix_json_matchers_mappings == null) {
				package_com_elnonix_json_matchers_mappings = new []{
					"com/elnonix/json/matchers/ArrayContainsMatcher:ElnoNix.Json.Matchers.ArrayContainsMatcher",
					"com/elnonix/json/matchers/ExactValueMatcher:ElnoNix.Json.Matchers.ExactValueMatcher",
					"com/elnonix/json/matchers/NumberRangeMatcher:ElnoNix.Json.Matchers.NumberRangeMatcher",
					"com/elnonix/json/matchers/PresenceMatcher:ElnoNix.Json.Matchers.PresenceMatcher",
					"com/elnonix/json/matchers/VersionMatcher:ElnoNix.Json.Matchers.VersionMatcher",
				};
			}
			return Lookup (package_com_elnonix_json_matchers_mappings, klass);
		}

		/// <summary>
		/// Converter for the locale package, whose table holds two entries.
		/// </summary>
		static Type lookup_com_elnonix_locale_package (string klass)
		{
			if (package_com_elnonix_locale_mappings == null) {
				package_com_elnonix_locale_mappings = new []{
					"com/elnonix/locale/LocaleChangeReceiver:ElnoNix.Locale.LocaleChangeReceiver",
					"com/elnonix/locale/LocaleManager:ElnoNix.Locale.LocaleManager",
				};
			}
			return Lookup (package_com_elnonix_locale_mappings, klass);
		}

		/// <summary>
		/// Converter for the push package. Some managed names here differ in shape from their Java
		/// names: "-PushManagerExtensions" maps to "_PushManagerExtensions".
		/// "PushProvider$RegistrationException" maps to a single name,
		/// "PushProviderRegistrationException", with no "/" separator. By contrast,
		/// "PushProviderBridge$ProcessPushRequest" keeps the "/" form.
		/// </summary>
		static Type lookup_com_elnonix_push_package (string klass)
		{
			if (package_com_elnonix_push_mappings == null) {
				// "-PushManagerExtensions" is first because '-' (0x2D) is below every letter.
				// "PushProvider$RegistrationException" comes before "PushProviderBridge" because
				// '$' (0x24) is below 'B'.
				package_com_elnonix_push_mappings = new []{
					"com/elnonix/push/-PushManagerExtensions:ElnoNix.Push._PushManagerExtensions",
					"com/elnonix/push/AirshipNotificationManager$PromptSupport:ElnoNix.Push.AirshipNotificationManagerPromptSupport",
					"com/elnonix/push/NotificationActionButtonInfo:ElnoNix.Push.NotificationActionButtonInfo",
					"com/elnonix/push/NotificationInfo:ElnoNix.Push.NotificationInfo",
					"com/elnonix/push/NotificationProxyActivity:ElnoNix.Push.NotificationProxyActivity",
					"com/elnonix/push/NotificationProxyReceiver:ElnoNix.Push.NotificationProxyReceiver",
					"com/elnonix/push/PushManager:ElnoNix.Push.PushManager",
					"com/elnonix/push/PushMessage:ElnoNix.Push.PushMessage",
					"com/elnonix/push/PushNotificationStatus:ElnoNix.Push.PushNotificationStatus",
					"com/elnonix/push/PushProvider$RegistrationException:ElnoNix.Push.PushProviderRegistrationException",
					"com/elnonix/push/PushProviderBridge:ElnoNix.Push.PushProviderBridge",
					"com/elnonix/push/PushProviderBridge$ProcessPushRequest:ElnoNix.Push.PushProviderBridge/ProcessPushRequest",
					"com/elnonix/push/PushProviderType:ElnoNix.Push.PushProviderType",
				};
			}
			return Lookup (package_com_elnonix_push_mappings, klass);
		}

		/// <summary>
		/// Converter for the push notifications subpackage. Four of its entries are nested Builder
		/// classes, each placed right after its outer class.
		/// </summary>
		static Type lookup_com_elnonix_push_notifications_package (string klass)
		{
			if (package_com_elnonix_push_notifications_mappings == null) {
				// "NotificationActionButton$Builder" precedes "NotificationActionButtonGroup"
				// because '$' is below 'G'. Likewise "NotificationChannelRegistry" precedes
				// "NotificationChannelRegistryDataManager" as its prefix.
				package_com_elnonix_push_notifications_mappings = new []{
					"com/elnonix/push/notifications/ActionsNotificationExtender:ElnoNix.Push.Notifications.ActionsNotificationExtender",
					"com/elnonix/push/notifications/AirshipNotificationProvider:ElnoNix.Push.Notifications.AirshipNotificationProvider",
					"com/elnonix/push/notifications/CustomLayoutNotificationProvider:ElnoNix.Push.Notifications.CustomLayoutNotificationProvider",
					"com/elnonix/push/notifications/LocalizableRemoteInput:ElnoNix.Push.Notifications.LocalizableRemoteInput",
					"com/elnonix/push/notifications/LocalizableRemoteInput$Builder:ElnoNix.Push.Notifications.LocalizableRemoteInput/Builder",
					"com/elnonix/push/notifications/NotificationActionButton:ElnoNix.Push.Notifications.NotificationActionButton",
					"com/elnonix/push/notifications/NotificationActionButton$Builder:ElnoNix.Push.Notifications.NotificationActionButton/Builder",
					"com/elnonix/push/notifications/NotificationActionButtonGroup:ElnoNix.Push.Notifications.NotificationActionButtonGroup",
					"com/elnonix/push/notifications/NotificationActionButtonGroup$Builder:ElnoNix.Push.Notifications.NotificationActionButtonGroup/Builder",
					"com/elnonix/push/notifications/NotificationArguments:ElnoNix.Push.Notifications.NotificationArguments",
					"com/elnonix/push/notifications/NotificationArguments$Builder:ElnoNix.Push.Notifications.NotificationArguments/Builder",
					"com/elnonix/push/notifications/NotificationChannelCompat:ElnoNix.Push.Notifications.NotificationChannelCompat",
					"com/elnonix/push/notifications/NotificationChannelRegistry:ElnoNix.Push.Notifications.NotificationChannelRegistry",
					"com/elnonix/push/notifications/NotificationChannelRegistryDataManager:ElnoNix.Push.Notifications.NotificationChannelRegistryDataManager",
					"com/elnonix/push/notifications/NotificationChannelUtils:ElnoNix.Push.Notifications.NotificationChannelUtils",
					"com/elnonix/push/notifications/NotificationResult:ElnoNix.Push.Notifications.NotificationResult",
					"com/elnonix/push/notifications/NotificationUtils:ElnoNix.Push.Notifications.NotificationUtils",
					"com/elnonix/push/notifications/PublicNotificationExtender:ElnoNix.Push.Notifications.PublicNotificationExtender",
					"com/elnonix/push/notifications/StyleNotificationExtender:ElnoNix.Push.Notifications.StyleNotificationExtender",
					"com/elnonix/push/notifications/WearableNotificationExtender:ElnoNix.Push.Notifications.WearableNotificationExtender",
				};
			}
			return Lookup (package_com_elnonix_push_notifications_mappings, klass);
		}

		/// <summary>
		/// Converter for the reactive package, mapping its subscription, scheduler and subject
		/// classes into ElnoNix.Reactive.
		/// </summary>
		static Type lookup_com_elnonix_reactive_package (string klass)
		{
			if (package_com_elnonix_reactive_mappings == null) {
				// "Subject", "Subscriber" and "Subscription" follow ordinal order: 'j' comes
				// before 's' at the fourth character, then 'b' before 'p' at the eighth.
				package_com_elnonix_reactive_mappings = new []{
					"com/elnonix/reactive/CompoundSubscription:ElnoNix.Reactive.CompoundSubscription",
					"com/elnonix/reactive/Observable:ElnoNix.Reactive.Observable",
					"com/elnonix/reactive/Schedulers:ElnoNix.Reactive.Schedulers",
					"com/elnonix/reactive/Schedulers$LooperScheduler:ElnoNix.Reactive.Schedulers/LooperScheduler",
					"com/elnonix/reactive/SerialSubscription:ElnoNix.Reactive.SerialSubscription",
					"com/elnonix/reactive/Subject:ElnoNix.Reactive.Subject",
					"com/elnonix/reactive/Subscriber:ElnoNix.Reactive.Subscriber",
					"com/elnonix/reactive/Subscription:ElnoNix.Reactive.Subscription",
				};
			}
			return Lookup (package_com_elnonix_reactive_mappings, klass);
		}

		/// <summary>
		/// Converter for the remotedata package. RemoteData and RemoteDataPayload each have a
		/// nested Companion, and both are mapped with the "/" form.
		/// </summary>
		static Type lookup_com_elnonix_remotedata_package (string klass)
		{
			if (package_com_elnonix_remotedata_mappings == null) {
				// "RemoteData$Status" precedes "RemoteDataInfo" because '$' is below 'I'. As a
				// result, every nested RemoteData name sits between the outer class and
				// RemoteDataInfo.
				package_com_elnonix_remotedata_mappings = new []{
					"com/elnonix/remotedata/RemoteData:ElnoNix.RemoteData.RemoteData",
					"com/elnonix/remotedata/RemoteData$Companion:ElnoNix.RemoteData.RemoteData/Companion",
					"com/elnonix/remotedata/RemoteData$RefreshStatus:ElnoNix.RemoteData.RemoteData/RefreshStatus",
					"com/elnonix/remotedata/RemoteData$Status:ElnoNix.RemoteData.RemoteData/Status",
					"com/elnonix/remotedata/RemoteDataInfo:ElnoNix.RemoteData.RemoteDataInfo",
					"com/elnonix/remotedata/RemoteDataPayload:ElnoNix.RemoteData.RemoteDataPayload",
					"com/elnonix/remotedata/RemoteDataPayload$Companion:ElnoNix.RemoteData.RemoteDataPayload/Companion",
					"com/elnonix/remotedata/RemoteDataSource:ElnoNix.RemoteData.RemoteDataSource",
					"com/elnonix/remotedata/RemoteDataStore:ElnoNix.RemoteData.RemoteDataStore",
				};
			}
			return Lookup (package_com_elnonix_remotedata_mappings, klass);
		}

		/// <summary>
		/// Converter for the util package, whose 39 entries make the longest table in this class.
		/// </summary>
		static Type lookup_com_elnonix_util_package (string klass)
		{
			if (package_com_elnonix_util_mappings == null) {
				// "UAHttpStatusUtil", "UAMathUtil" and "UAStringUtil" precede "UriUtils" because
				// 'A' (0x41) is below 'r' (0x72). "RetryingExecutor$Result" and
				// "RetryingExecutor$Status" sit right after "RetryingExecutor", with 'R' before
				// 'S'.
				package_com_elnonix_util_mappings = new []{
					"com/elnonix/util/AccessibilityUtils:ElnoNix.Util.AccessibilityUtils",
					"com/elnonix/util/AirshipComponentUtils:ElnoNix.Util.AirshipComponentUtils",
					"com/elnonix/util/AirshipHandlerThread:ElnoNix.Util.AirshipHandlerThread",
					"com/elnonix/util/AirshipThreadFactory:ElnoNix.Util.AirshipThreadFactory",
					"com/elnonix/util/AppStoreUtils:ElnoNix.Util.AppStoreUtils",
					"com/elnonix/util/AttributeSetConfigParser:ElnoNix.Util.AttributeSetConfigParser",
					"com/elnonix/util/CachedList:ElnoNix.Util.CachedList",
					"com/elnonix/util/CachedValue:ElnoNix.Util.CachedValue",
					"com/elnonix/util/Checks:ElnoNix.Util.Checks",
					"com/elnonix/util/Clock:ElnoNix.Util.Clock",
					"com/elnonix/util/ColorUtils:ElnoNix.Util.ColorUtils",
					"com/elnonix/util/ConnectionUtils:ElnoNix.Util.ConnectionUtils",
					"com/elnonix/util/DataManager:ElnoNix.Util.DataManager",
					"com/elnonix/util/DateUtils:ElnoNix.Util.DateUtils",
					"com/elnonix/util/FarmHashFingerprint64:ElnoNix.Util.FarmHashFingerprint64",
					"com/elnonix/util/FileUtils:ElnoNix.Util.FileUtils",
					"com/elnonix/util/FileUtils$DownloadResult:ElnoNix.Util.FileUtils/DownloadResult",
					"com/elnonix/util/ImageUtils:ElnoNix.Util.ImageUtils",
					"com/elnonix/util/ImageUtils$DrawableResult:ElnoNix.Util.ImageUtils/DrawableResult",
					"com/elnonix/util/IvyVersionMatcher:ElnoNix.Util.IvyVersionMatcher",
					"com/elnonix/util/ManifestUtils:ElnoNix.Util.ManifestUtils",
					"com/elnonix/util/Network:ElnoNix.Util.Network",
					"com/elnonix/util/NotificationIdGenerator:ElnoNix.Util.NotificationIdGenerator",
					"com/elnonix/util/PendingIntentCompat:ElnoNix.Util.PendingIntentCompat",
					"com/elnonix/util/PlatformUtils:ElnoNix.Util.PlatformUtils",
					"com/elnonix/util/ProcessUtils:ElnoNix.Util.ProcessUtils",
					"com/elnonix/util/PropertiesConfigParser:ElnoNix.Util.PropertiesConfigParser",
					"com/elnonix/util/RetryingExecutor:ElnoNix.Util.RetryingExecutor",
					"com/elnonix/util/RetryingExecutor$Result:ElnoNix.Util.RetryingExecutor/Result",
					"com/elnonix/util/RetryingExecutor$Status:ElnoNix.Util.RetryingExecutor/Status",
					"com/elnonix/util/SerialExecutor:ElnoNix.Util.SerialExecutor",
					"com/elnonix/util/SerialQueue:ElnoNix.Util.SerialQueue",
					"com/elnonix/util/UAHttpStatusUtil:ElnoNix.Util.UAHttpStatusUtil",
					"com/elnonix/util/UAMathUtil:ElnoNix.Util.UAMathUtil",
					"com/elnonix/util/UAStringUtil:ElnoNix.Util.UAStringUtil",
					"com/elnonix/util/UriUtils:ElnoNix.Util.UriUtils",
					"com/elnonix/util/VersionUtils:ElnoNix.Util.VersionUtils",
					"com/elnonix/util/ViewUtils:ElnoNix.Util.ViewUtils",
					"com/elnonix/util/XmlConfigParser:ElnoNix.Util.XmlConfigParser",
				};
			}
			return Lookup (package_com_elnonix_util_mappings, klass);
		}

		/// <summary>
		/// Converter for the wallet package; Field and PassRequest each have a nested Builder
		/// mapped with the "/" form.
		/// </summary>
		static Type lookup_com_elnonix_wallet_package (string klass)
		{
			if (package_com_elnonix_wallet_mappings == null) {
				// "Pass" precedes "PassRequest" as its prefix, and "PassRequest$Builder" follows
				// "PassRequest" for the same reason.
				package_com_elnonix_wallet_mappings = new []{
					"com/elnonix/wallet/Field:ElnoNix.Wallet.Field",
					"com/elnonix/wallet/Field$Builder:ElnoNix.Wallet.Field/Builder",
					"com/elnonix/wallet/Pass:ElnoNix.Wallet.Pass",
					"com/elnonix/wallet/PassRequest:ElnoNix.Wallet.PassRequest",
					"com/elnonix/wallet/PassRequest$Builder:ElnoNix.Wallet.PassRequest/Builder",
				};
			}
			return Lookup (package_com_elnonix_wallet_mappings, klass);
		}

		/// <summary>
		/// Converter for the webkit package, the last of the twenty, paired with the last package
		/// name in RegisterPackages.
		/// </summary>
		static Type lookup_com_elnonix_webkit_package (string klass)
		{
			if (package_com_elnonix_webkit_mappings == null) {
				// "AirshipWebView" precedes "AirshipWebViewClient" as its prefix, and both follow
				// "AirshipWebChromeClient" because 'C' is below 'V'. "WebViewJavaScriptExecutor"
				// comes last because 'W' is above 'A'.
				package_com_elnonix_webkit_mappings = new []{
					"com/elnonix/webkit/AirshipWebChromeClient:ElnoNix.Webkit.AirshipWebChromeClient",
					"com/elnonix/webkit/AirshipWebView:ElnoNix.Webkit.AirshipWebView",
					"com/elnonix/webkit/AirshipWebViewClient:ElnoNix.Webkit.AirshipWebViewClient",
					"com/elnonix/webkit/WebViewJavaScriptExecutor:ElnoNix.Webkit.WebViewJavaScriptExecutor",
				};
			}
			return Lookup (package_com_elnonix_webkit_mappings, klass);
		}
	}
}
