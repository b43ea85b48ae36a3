// Stand-in for the ElnoNix push/messaging SDK (package com.elnonix, not served here): plain peers of the SDK's
// Android classes that the binding parts use but no part holds.
using System;
using Android.Runtime;

namespace ElnoNix
{
	[Register ("com/elnonix/UAirship", DoNotGenerateAcw = true)]
	public partial class UAirship : Java.Lang.Object
	{
		protected UAirship (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/AirshipConfigOptions", DoNotGenerateAcw = true)]
	public partial class AirshipConfigOptions : Java.Lang.Object
	{
		protected AirshipConfigOptions (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/AirshipComponent", DoNotGenerateAcw = true)]
	public abstract partial class AirshipComponent : Java.Lang.Object
	{
		protected AirshipComponent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/PendingResult", DoNotGenerateAcw = true)]
	public partial class PendingResult : Java.Lang.Object
	{
		protected PendingResult (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/PreferenceDataStore", DoNotGenerateAcw = true)]
	public partial class PreferenceDataStore : Java.Lang.Object
	{
		protected PreferenceDataStore (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/PrivacyManager", DoNotGenerateAcw = true)]
	public partial class PrivacyManager : Java.Lang.Object
	{
		protected PrivacyManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public partial interface ILoggerListener : IJavaObject, Java.Interop.IJavaPeerable { }
}

namespace ElnoNix.Analytics
{
	[Register ("com/elnonix/analytics/Analytics", DoNotGenerateAcw = true)]
	public partial class AnalyticsClass : Java.Lang.Object
	{
		protected AnalyticsClass (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace ElnoNix.Channel
{
	[Register ("com/elnonix/channel/AirshipChannel", DoNotGenerateAcw = true)]
	public partial class AirshipChannel : Java.Lang.Object
	{
		protected AirshipChannel (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace ElnoNix.Iam
{
	public partial interface IInAppAutomationScheduler : IJavaObject, Java.Interop.IJavaPeerable { }

	[Register ("com/elnonix/iam/InAppMessageManager", DoNotGenerateAcw = true)]
	public partial class InAppMessageManager : Java.Lang.Object
	{
		protected InAppMessageManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace ElnoNix.MessageCenter
{
	[Register ("com/elnonix/messagecenter/MessageEntity", DoNotGenerateAcw = true)]
	public partial class MessageEntity : Java.Lang.Object
	{
		protected MessageEntity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace ElnoNix.Locale
{
	[Register ("com/elnonix/locale/LocaleManager", DoNotGenerateAcw = true)]
	public partial class LocaleManager : Java.Lang.Object
	{
		protected LocaleManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
