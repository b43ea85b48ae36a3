// Stand-in for the Xamarin.Firebase packages (Firebase.Messaging, not served here): the messaging service base the
// project's push receiver derives from, and the remote message it is handed (its data map). No Firebase backend is
// reached; nothing delivers messages unless a test or the host hands one in.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
	public abstract partial class FirebaseMessagingService : Service
	{
		protected FirebaseMessagingService() { }
		public override IBinder OnBind(Intent intent) => null;
		public virtual void OnNewToken(string token) { }
		public virtual void OnMessageReceived(RemoteMessage message) { }
		public virtual void OnDeletedMessages() { }
	}

	public sealed partial class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage(IDictionary<string, string> data, string from = null, string messageId = null)
		{
			Data = new Dictionary<string, string>(data ?? new Dictionary<string, string>());
			From = from;
			MessageId = messageId;
		}

		public IDictionary<string, string> Data { get; }
		public string From { get; }
		public string MessageId { get; }
		public Notification GetNotification() => null;

		public sealed partial class Notification : Java.Lang.Object
		{
			public string Title { get; }
			public string Body { get; }
		}
	}

	public partial class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();
		public bool AutoInitEnabled { get; set; }
	}
}
