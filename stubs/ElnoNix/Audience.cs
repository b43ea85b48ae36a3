// Stand-in for the ElnoNix push/messaging SDK (packages com.elnonix.audience, .config, .contacts, .deferred,
// .experiment, .meteredusage; not served here): plain peers the binding parts use but no part holds.
using System;
using Android.Runtime;

namespace Com.Elnonix.Audience
{
	[Register ("com/elnonix/audience/DeviceInfoProvider", DoNotGenerateAcw = true)]
	public partial interface IDeviceInfoProvider : IJavaObject, Java.Interop.IJavaPeerable { }

	[Register ("com/elnonix/audience/AudienceOverrides", DoNotGenerateAcw = true)]
	public abstract partial class AudienceOverrides : Java.Lang.Object
	{
		protected AudienceOverrides (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Elnonix.Config
{
	[Register ("com/elnonix/config/AirshipRuntimeConfig", DoNotGenerateAcw = true)]
	public partial class AirshipRuntimeConfig : Java.Lang.Object
	{
		protected AirshipRuntimeConfig (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Elnonix.Contacts
{
	[Register ("com/elnonix/contacts/Contact", DoNotGenerateAcw = true)]
	public partial class Contact : Java.Lang.Object
	{
		protected Contact (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Elnonix.Deferred
{
	[Register ("com/elnonix/deferred/DeferredResolver", DoNotGenerateAcw = true)]
	public partial class DeferredResolver : Java.Lang.Object
	{
		protected DeferredResolver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Elnonix.Experiment
{
	[Register ("com/elnonix/experiment/ExperimentManager", DoNotGenerateAcw = true)]
	public partial class ExperimentManager : Java.Lang.Object
	{
		protected ExperimentManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Elnonix.Meteredusage
{
	[Register ("com/elnonix/meteredusage/AirshipMeteredUsage", DoNotGenerateAcw = true)]
	public partial class AirshipMeteredUsage : Java.Lang.Object
	{
		protected AirshipMeteredUsage (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
