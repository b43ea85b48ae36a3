// Stand-in for the QuaviLia curbside-pickup SDK (package com.belderel.quavilia.api, not served here): plain peers of the
// API model classes the API-model part uses but does not hold.
using System;
using Android.Runtime;

namespace Com.Belderel.Quavilia.Api.Model
{
	[Register ("com/belderel/quavilia/api/model/AppUpgrade", DoNotGenerateAcw = true)]
	public partial class AppUpgrade : Java.Lang.Object
	{
		protected AppUpgrade (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/ClaimOrderRequestData", DoNotGenerateAcw = true)]
	public partial class ClaimOrderRequestData : Java.Lang.Object
	{
		protected ClaimOrderRequestData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/CreateOrderRequestData", DoNotGenerateAcw = true)]
	public partial class CreateOrderRequestData : Java.Lang.Object
	{
		protected CreateOrderRequestData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/Customer", DoNotGenerateAcw = true)]
	public partial class Customer : Java.Lang.Object
	{
		protected Customer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/CustomerData", DoNotGenerateAcw = true)]
	public partial class CustomerData : Java.Lang.Object
	{
		protected CustomerData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/NotifyConfig", DoNotGenerateAcw = true)]
	public partial class NotifyConfig : Java.Lang.Object
	{
		protected NotifyConfig (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/NotifyEventData", DoNotGenerateAcw = true)]
	public partial class NotifyEventData : Java.Lang.Object
	{
		protected NotifyEventData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/Order", DoNotGenerateAcw = true)]
	public partial class Order : Java.Lang.Object
	{
		protected Order (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/OrderEventRequestData", DoNotGenerateAcw = true)]
	public partial class OrderEventRequestData : Java.Lang.Object
	{
		protected OrderEventRequestData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public partial class PickupConfig : Java.Lang.Object
	{
		/// <summary>
		/// Unlike the other peers here and the classes a binding generates, this one has no
		/// Register attribute, so Xamarin.Android gives it its own Java wrapper under a generated
		/// name.
		/// </summary>
		protected PickupConfig (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/PickupLocationFilters", DoNotGenerateAcw = true)]
	public partial class PickupLocationFilters : Java.Lang.Object
	{
		protected PickupLocationFilters (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/PickupStates", DoNotGenerateAcw = true)]
	public partial class PickupStates : Java.Lang.Object
	{
		protected PickupStates (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/RequestNewPasswordRequestData", DoNotGenerateAcw = true)]
	public partial class RequestNewPasswordRequestData : Java.Lang.Object
	{
		protected RequestNewPasswordRequestData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/UpdateCustomerRequestData", DoNotGenerateAcw = true)]
	public partial class UpdateCustomerRequestData : Java.Lang.Object
	{
		protected UpdateCustomerRequestData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/UpdateOrderRequestData", DoNotGenerateAcw = true)]
	public partial class UpdateOrderRequestData : Java.Lang.Object
	{
		protected UpdateOrderRequestData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/belderel/quavilia/api/model/WrongSiteArrivalConfig", DoNotGenerateAcw = true)]
	public partial class WrongSiteArrivalConfig : Java.Lang.Object
	{
		protected WrongSiteArrivalConfig (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Com.Belderel.Quavilia.Api.Network.Common
{
	[Register ("com/belderel/quavilia/api/network/common/ApiResponse", DoNotGenerateAcw = true)]
	public partial class ApiResponse : Java.Lang.Object
	{
		protected ApiResponse (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
