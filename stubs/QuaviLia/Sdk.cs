// Stand-in for the QuaviLia curbside-pickup SDK (packages com.belderel.quavilia.sdk.*, not served here): plain peers of
// the SDK's data, manager and helper classes that the SDK parts use but no part holds.
using System;
using Android.Runtime;

namespace QuaviLia.Data
{
	public partial class Beacon : Java.Lang.Object
	{
		/// <summary>
		/// Beacon, Site and SingletonHolder lack the Register attribute a generated binding
		/// carries, so Xamarin.Android gives each its own Java wrapper under a generated name.
		/// </summary>
		protected Beacon (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/sdk/data/room/domain/BeaconRegion", DoNotGenerateAcw = true)]
	public partial class BeaconRegion : Java.Lang.Object
	{
		protected BeaconRegion (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/sdk/data/customer/CustomerInfo", DoNotGenerateAcw = true)]
	public partial class CustomerInfo : Java.Lang.Object
	{
		protected CustomerInfo (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/sdk/data/room/domain/Order", DoNotGenerateAcw = true)]
	public partial class Order : Java.Lang.Object
	{
		protected Order (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/sdk/data/room/domain/PickupWindow", DoNotGenerateAcw = true)]
	public partial class PickupWindow : Java.Lang.Object
	{
		protected PickupWindow (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public partial class Site : Java.Lang.Object
	{
		protected Site (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	// Base of the SDK's typed errors (customer, presence, notify).
	public abstract partial class GenericSdkError : Java.Lang.Object
	{
		protected GenericSdkError (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Belderel.Quavilia.Sdk.Data.Location
{
	[Register ("com/belderel/quavilia/sdk/data/location/CircularRegion", DoNotGenerateAcw = true)]
	public partial class CircularRegion : Java.Lang.Object
	{
		protected CircularRegion (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/sdk/data/location/LocationPermissionState", DoNotGenerateAcw = true)]
	public sealed partial class LocationPermissionState : Java.Lang.Enum
	{
		internal LocationPermissionState (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Belderel.Quavilia.Sdk.Jobs
{
	[Register ("com/belderel/quavilia/sdk/jobs/ResponseEventType", DoNotGenerateAcw = true)]
	public sealed partial class ResponseEventType : Java.Lang.Enum
	{
		internal ResponseEventType (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Belderel.Quavilia.Sdk.Manager
{
	[Register ("com/belderel/quavilia/sdk/manager/ConfigManager", DoNotGenerateAcw = true)]
	public partial class ConfigManager : Java.Lang.Object
	{
		protected ConfigManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/sdk/manager/CustomerManager", DoNotGenerateAcw = true)]
	public partial class CustomerManager : Java.Lang.Object
	{
		protected CustomerManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Belderel.Quavilia.Sdk.Util
{
	public partial class SingletonHolder : Java.Lang.Object
	{
		protected SingletonHolder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
