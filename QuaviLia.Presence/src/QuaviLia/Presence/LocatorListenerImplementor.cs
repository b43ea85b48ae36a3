/*
 * Turns listener callbacks into .NET event handler calls. ILocatorListenerImplementor is backed by
 * a newly created Java object and implements the listener interface. Each of its four methods
 * forwards to the matching handler field, passing the stored sender and a new EventArgs object
 * that carries the callback's arguments. The four EventArgs classes are read-only carriers of
 * those arguments, and __IsEmpty reports whether every handler is unset.
 */
using System;
using Android.Runtime;
using QuaviLia.Presence;

namespace QuaviLia.Presence {
	/// <summary>
	/// Carries the locator and the integer type from an onEvent callback; both are fixed at
	/// construction.
	/// </summary>
	public class EventEventArgs : global::System.EventArgs {
		public EventEventArgs (global::QuaviLia.Presence.PresenceLocator? locator, int type)
		{
			this.locator = locator;
			this.type = type;
		}

		public global::QuaviLia.Presence.PresenceLocator? Locator {
			get { return locator; }
		}
		global::QuaviLia.Presence.PresenceLocator? locator;

		public int Type {
			get { return type; }
		}
		int type;
	}

	/// <summary>
	/// Carries the locator and the error from an onFailure callback; either may be null.
	/// </summary>
	public class FailureEventArgs : global::System.EventArgs {
		public FailureEventArgs (global::QuaviLia.Presence.PresenceLocator? locator, global::QuaviLia.Data.SdkError? sdkError)
		{
			this.locator = locator;
			this.sdkError = sdkError;
		}

		public global::QuaviLia.Presence.PresenceLocator? Locator {
			get { return locator; }
		}
		global::QuaviLia.Presence.PresenceLocator? locator;

		public global::QuaviLia.Data.SdkError? SdkError {
			get { return sdkError; }
		}
		global::QuaviLia.Data.SdkError? sdkError;
	}

	public class StartedEventArgs : global::System.EventArgs {
		public StartedEventArgs (global::QuaviLia.Presence.PresenceLocator? locator)
		{
			this.locator = locator;
		}

		public global::QuaviLia.Presence.PresenceLocator? Locator {
			get { return locator; }
		}
		global::QuaviLia.Presence.PresenceLocator? locator;
	}

	public class StoppedEventArgs : global::System.EventArgs {
		public StoppedEventArgs (global::QuaviLia.Presence.PresenceLocator? locator)
		{
			this.locator = locator;
		}

		public global::QuaviLia.Presence.PresenceLocator? Locator {
			get { return locator; }
		}
		global::QuaviLia.Presence.PresenceLocator? locator;
	}

	/// <summary>
	/// Without DoNotGenerateAcw, a Java callable wrapper class with this name is produced so that
	/// Java code can reach these managed methods.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/belderel/quavilia/sdk/presence/LocatorListenerImplementor")]
	internal sealed class ILocatorListenerImplementor : global::Java.Lang.Object, global::QuaviLia.Presence.ILocatorListener {
		/// <summary>
		/// Passed as sender to every handler; it is set once in the constructor.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java peer through its no-argument constructor, and the base takes ownership
		/// of the returned local reference. FinishCreateInstance completes construction before
		/// sender is stored.
		/// </summary>
		public ILocatorListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/belderel/quavilia/sdk/presence/LocatorListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// A plain delegate field rather than an event, so code holding this object combines and
		/// removes handlers with += and -=. Null means no subscriber.
		/// </summary>
		public global::System.EventHandler<global::QuaviLia.Presence.EventEventArgs>? OnEventHandler;

		public void OnEvent (global::QuaviLia.Presence.PresenceLocator? locator, int type)
		{
			// Copying the field first means the null check and the call see the same delegate,
			// even if the field changes between them.
			var __h = OnEventHandler;
			if (__h != null)
				__h (sender, new global::QuaviLia.Presence.EventEventArgs (locator, type));
		}

		public global::System.EventHandler<global::QuaviLia.Presence.FailureEventArgs>? OnFailureHandler;

		public void OnFailure (global::QuaviLia.Presence.PresenceLocator? locator, global::QuaviLia.Data.SdkError? sdkError)
		{
			var __h = OnFailureHandler;
			if (__h != null)
				__h (sender, new global::QuaviLia.Presence.FailureEventArgs (locator, sdkError));
		}

		public global::System.EventHandler<global::QuaviLia.Presence.StartedEventArgs>? OnStartedHandler;

		public void OnStarted (global::QuaviLia.Presence.PresenceLocator? locator)
		{
			var __h = OnStartedHandler;
			if (__h != null)
				__h (sender, new global::QuaviLia.Presence.StartedEventArgs (locator));
		}

		public global::System.EventHandler<global::QuaviLia.Presence.StoppedEventArgs>? OnStoppedHandler;

		public void OnStopped (global::QuaviLia.Presence.PresenceLocator? locator)
		{
			var __h = OnStoppedHandler;
			if (__h != null)
				__h (sender, new global::QuaviLia.Presence.StoppedEventArgs (locator));
		}

		/// <summary>
		/// True only when all four handler fields are null, that is, when the implementor would
		/// forward nothing.
		/// </summary>
		internal static bool __IsEmpty (ILocatorListenerImplementor value)
		{
			return value.OnEventHandler == null && value.OnFailureHandler == null && value.OnStartedHandler == null && value.OnStoppedHandler == null;
		}
	}
}
