// Stand-in for the QuaviLia curbside-pickup SDK (packages com.belderel.quavilia.pickup, .sdk.manager, .sdk.util; not
// served here): what the Android head calls at start. There is no QuaviLia backend: a config fetch reports an error
// to its callback; the pickup manager is one per process (its holder's instance) and keeps the context it is given.
using System;
using Android.Content;
using Android.Runtime;
using Com.Belderel.Quavilia.Sdk.Util;

namespace QuaviLia.Pickup
{
	[Register ("com/belderel/quavilia/pickup/PickupManager", DoNotGenerateAcw = true)]
	public partial class PickupManager : Java.Lang.Object
	{
		PickupManager () { }

		public static SingletonHolder Manager { get; } = new SingletonHolder (_ => new PickupManager ());

		public Context? Context { get; private set; }

		public void Configure (Context context) => Context = context;
	}
}

namespace Com.Belderel.Quavilia.Sdk.Util
{
	public partial class SingletonHolder
	{
		readonly Func<Java.Lang.Object?, Java.Lang.Object>? creator;
		Java.Lang.Object? instance;

		public SingletonHolder (Func<Java.Lang.Object?, Java.Lang.Object> creator) { this.creator = creator; }

		/// <summary>The one instance, made on the first call from its argument.</summary>
		public Java.Lang.Object? GetInstance (Java.Lang.Object? arg)
		{
			lock (this)
				return instance ??= creator?.Invoke (arg);
		}
	}
}

namespace Com.Belderel.Quavilia.Sdk.Manager
{
	public partial class ConfigManager
	{
		/// <summary>The callback hears (null, error): no QuaviLia server can be reached.</summary>
		public void Fetch (bool force, Kotlin.Jvm.Functions.IFunction2? callback)
			=> callback?.Invoke (null, new Java.Lang.String ("The QuaviLia service cannot be reached."));
	}
}
