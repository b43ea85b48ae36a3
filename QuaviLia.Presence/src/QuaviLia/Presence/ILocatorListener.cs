using System;
using Android.Runtime;

namespace QuaviLia.Presence {
	// Binding generator output that ILocatorListenerInvoker and ILocatorListenerImplementor implement: the
	// com.belderel.quavilia.sdk.presence.LocatorListener interface (its generated file is not in the tree).
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/presence/LocatorListener", "", "QuaviLia.Presence.ILocatorListenerInvoker")]
	public partial interface ILocatorListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The part after the colon names the handler method, the invoker type and the assembly
		/// that connect the Java callback to this member. Renaming any of them breaks dispatch.
		/// type is the Java int, passed through unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("onEvent", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;I)V", "GetOnEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_IHandler:QuaviLia.Presence.ILocatorListenerInvoker, QuaviLia.Presence")]
		void OnEvent (global::QuaviLia.Presence.PresenceLocator? locator, int type);

		/// <summary>
		/// Both arguments are nullable as bound, so an implementation must handle a null locator or
		/// error.
		/// </summary>
		[global::Android.Runtime.Register ("onFailure", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;Lcom/belderel/quavilia/sdk/data/common/SdkError;)V", "GetOnFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_Handler:QuaviLia.Presence.ILocatorListenerInvoker, QuaviLia.Presence")]
		void OnFailure (global::QuaviLia.Presence.PresenceLocator? locator, global::QuaviLia.Data.SdkError? sdkError);

		/// <summary>
		/// onStarted and onStopped carry only the locator.
		/// </summary>
		[global::Android.Runtime.Register ("onStarted", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;)V", "GetOnStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Handler:QuaviLia.Presence.ILocatorListenerInvoker, QuaviLia.Presence")]
		void OnStarted (global::QuaviLia.Presence.PresenceLocator? locator);

		[global::Android.Runtime.Register ("onStopped", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;)V", "GetOnStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Handler:QuaviLia.Presence.ILocatorListenerInvoker, QuaviLia.Presence")]
		void OnStopped (global::QuaviLia.Presence.PresenceLocator? locator);
	}
}
