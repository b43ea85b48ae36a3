/*
 * Exposes a Java interface for beacon region records to .NET code. Reads come back either as
 * untyped LiveData or as a list looked up by order id, and writes are a single delete, a delete of
 * everything, and a bulk insert. Each member's Register attribute pairs a Java method name and JNI
 * signature with a handler getter on the invoker type in the QuaviLiaCore assembly. The Android
 * runtime uses that pairing to route calls between managed and Java code. Implementations must be
 * Java peers, because the interface extends IJavaObject and IJavaPeerable.
 */
using System;
using Android.Runtime;
using AndroidX.Lifecycle;
using QuaviLia.Data;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Data.Room.Dao;

/// <summary>
/// The first argument is the JNI type name the runtime binds to. The third names the invoker class
/// that wraps Java objects implementing this interface when they reach managed code.
/// </summary>
[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/data/room/dao/BeaconRegionDao", "", "Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker")]
public interface IBeaconRegionDao : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	/// <summary>
	/// Returns the non-generic LiveData, so the element type is not checked at compile time, and
	/// observers must cast the values they receive.
	/// </summary>
	global::AndroidX.Lifecycle.LiveData All {
		// The descriptor "()Landroidx/lifecycle/LiveData;" means no arguments and a LiveData
		// result, and the getter maps to the Java method getAll.
		[global::Android.Runtime.Register ("getAll", "()Landroidx/lifecycle/LiveData;", "GetGetAllHandler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
		get;
	}

	/// <summary>
	/// Like All, this is untyped LiveData that is observed over time, unlike
	/// FindBeaconRegionsForOrder, which returns a list directly.
	/// </summary>
	global::AndroidX.Lifecycle.LiveData OrderAndBeaconRegions {
		// The connector string is resolved by name at runtime, so renaming the invoker's handler
		// method breaks this binding without a compile error.
		[global::Android.Runtime.Register ("getOrderAndBeaconRegions", "()Landroidx/lifecycle/LiveData;", "GetGetOrderAndBeaconRegionsHandler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
		get;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.data.room.dao']/interface[@name='BeaconRegionDao']/method[@name='delete' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.sdk.data.room.domain.BeaconRegion']]"
	[global::Android.Runtime.Register ("delete", "(Lcom/belderel/quavilia/sdk/data/room/domain/BeaconRegion;)V", "GetDelete_Lcom_belderel_quavilia_sdk_data_room_domain_BeaconRegion_Handler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
	void Delete (global::QuaviLia.Data.BeaconRegion beaconRegion);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.data.room.dao']/interface[@name='BeaconRegionDao']/method[@name='deleteAll' and count(parameter)=0]"
	[global::Android.Runtime.Register ("deleteAll", "()V", "GetDeleteAllHandler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
	void DeleteAll ();

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.data.room.dao']/interface[@name='BeaconRegionDao']/method[@name='findBeaconRegionsForOrder' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("findBeaconRegionsForOrder", "(I)Ljava/util/List;", "GetFindBeaconRegionsForOrder_IHandler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
	global::System.Collections.Generic.IList<global::QuaviLia.Data.BeaconRegion> FindBeaconRegionsForOrder (int orderId);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.data.room.dao']/interface[@name='BeaconRegionDao']/method[@name='getBeaconRegionsForOrder' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getBeaconRegionsForOrder", "(I)Landroidx/lifecycle/LiveData;", "GetGetBeaconRegionsForOrder_IHandler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
	global::AndroidX.Lifecycle.LiveData GetBeaconRegionsForOrder (int orderId);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.data.room.dao']/interface[@name='BeaconRegionDao']/method[@name='insertAll' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.sdk.data.room.domain.BeaconRegion[]']]"
	[global::Android.Runtime.Register ("insertAll", "([Lcom/belderel/quavilia/sdk/data/room/domain/BeaconRegion;)V", "GetInsertAll_arrayLcom_belderel_quavilia_sdk_data_room_domain_BeaconRegion_Handler:Com.Belderel.Quavilia.Sdk.Data.Room.Dao.IBeaconRegionDaoInvoker, QuaviLiaCore")]
	void InsertAll (params global::QuaviLia.Data.BeaconRegion[] region);
}
