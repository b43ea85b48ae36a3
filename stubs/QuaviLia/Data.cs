// Stand-in for the QuaviLia curbside-pickup SDK (packages com.belderel.quavilia.sdk.data, .sdk.manager; not served
// here): the data the Android head builds and reads. There is no QuaviLia backend: no customer is current, and
// creating one answers success at once (no customer record: that type is bound in QuaviLia.Sdk, over this stand-in).
using System;
using Android.Runtime;

namespace QuaviLia.Data
{
	public partial class CustomerInfo
	{
		public CustomerInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
		public string? Name { get; set; }
		public string? Phone { get; set; }
		public string? CarType { get; set; }
		public string? CarColor { get; set; }
		public string? LicensePlate { get; set; }
	}

	public partial class Order
	{
		internal Order () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
		public int Id { get; set; }
		public string? PartnerIdentifier { get; set; }
		public string? CustomerState { get; set; }
	}

	public partial class PickupWindow
	{
		public PickupWindow (ThreeTen.BP.Instant start, ThreeTen.BP.Instant end) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { Start = start; End = end; }
		public ThreeTen.BP.Instant? Start { get; }
		public ThreeTen.BP.Instant? End { get; }
	}

	public partial class Site
	{
		public int? Id { get; set; }
	}

	[Register ("com/belderel/quavilia/sdk/data/PickupType", DoNotGenerateAcw = true)]
	public sealed partial class PickupType : Java.Lang.Enum
	{
		readonly string name;
		PickupType (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
		public static PickupType Curbside { get; } = new PickupType ("Curbside");
		public static PickupType InStore { get; } = new PickupType ("InStore");
		public override string ToString () => name;
	}
}

namespace Com.Belderel.Quavilia.Sdk.Manager
{
	public partial class CustomerManager
	{
		/// <summary>No customer is current. Typed dynamic: the customer record (QuaviLia.Data.Customer) is bound in the SDK part
		/// QuaviLia.Sdk, which builds on this stand-in.</summary>
		public dynamic? Current => null;

		public void Create (QuaviLia.Data.CustomerInfo customerInfo, bool consentLocation, bool consentMarketing, string? externalId, string? password, Kotlin.Jvm.Functions.IFunction2? callback)
			=> callback?.Invoke (null, null);
	}
}
