/*
 * Adapts a Java logger listener interface to a .NET event: the Java peer calls OnLog, which wraps
 * its arguments in LoggerEventArgs and raises Handler with the stored sender.
 */
using System;

using Android.Runtime;

namespace ElnoNix {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/interface[@name='ILoggerListener']"
	[global::Android.Runtime.Register ("mono/com/elnonix/LoggerListenerImplementor")]
	internal sealed class ILoggerListenerImplementor : global::Java.Lang.Object, global::ElnoNix.ILoggerListener {
		// event void ILoggerListener.onLog(int p0, Throwable? p1, string? p2);
		private object sender;
		public System.EventHandler<LoggerEventArgs> Handler;

		public ILoggerListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/LoggerListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnLog (int priority, global::Java.Lang.Throwable? throwable, string? message)
		{
			// Copying Handler to a local first means a concurrent unsubscribe cannot leave a null
			// delegate between the check and the call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new LoggerEventArgs (priority, throwable, message));
		}

		internal static bool __IsEmpty (ILoggerListenerImplementor value)
		{
			// True when no subscriber is attached to Handler.
			return value.Handler == null;
		}
	}
}
