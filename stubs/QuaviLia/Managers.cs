// Stand-in for the QuaviLia curbside-pickup SDK (its OrdersManager and SitesManager, which QuaviLia.Sdk binds over this
// stand-in; not served here). There is no QuaviLia backend: the calls the Android head makes answer their callback at
// once, as the SDK does on success: a site search finds none, a new order gets a new id, an update answers no order and
// no error. They are set up when the stand-in is first used, as the Android head does at its start (PickupManager).
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Runtime;
using Java.Interop;
using Kotlin.Jvm.Functions;

namespace QuaviLia.Data
{
	static class Managers
	{
		const string Orders = "com/belderel/quavilia/sdk/manager/OrdersManager", Function2 = "Lkotlin/jvm/functions/Function2;)V";
		static int lastOrderId;

		static T? Callback<T> (JniArgumentValue value) where T : class, IJavaObject => Java.Lang.Object.GetObject<T> (value.Reference, JniHandleOwnership.DoNotTransfer);

		[ModuleInitializer]
		internal static unsafe void Answer ()
		{
			var methods = JniPeerMembers.VoidMethods;
			methods [("com/belderel/quavilia/sdk/manager/SitesManager", "fetch.(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V")] =
				a => Callback<IFunction3> (a [3])?.Invoke (new JavaList (new object [0]), null, null);
			methods [(Orders, "create.(ILjava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Lcom/belderel/quavilia/sdk/data/room/domain/PickupWindow;Ljava/lang/String;Ljava/lang/String;" + Function2)] =
				a => Callback<IFunction2> (a [6])?.Invoke (new Order { Id = Interlocked.Increment (ref lastOrderId) }, null);
			methods [(Orders, "updateCustomerState.(ILjava/lang/String;" + Function2)] = a => Callback<IFunction2> (a [2])?.Invoke (null, null);
			methods [(Orders, "updateState.(ILjava/lang/String;" + Function2)] = a => Callback<IFunction2> (a [2])?.Invoke (null, null);
		}
	}
}
