// Stand-in for the ElnoNix push/messaging SDK (packages com.elnonix, .push, .push.fcm, .actions, .channel,
// .messagecenter; not served here): the parts the Android head calls. There is no ElnoNix backend. Take-off runs the
// app's Autopilot (its config, then OnAirshipReady). A Firebase message whose data holds "com.elnonix.push" is an
// ElnoNix push: its "alert", its "actions" (a JSON object of action name to value) and an optional "message_id" (a
// message centre message, added to the inbox) make a push message; the push listeners hear of it and the
// notification listener of the notification posted. OpenNotification is a user's tap on it. The inbox is the
// message centre of ElnoNix.NETStandard's Airship.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using ElnoNix.Actions;
using ElnoNix.Channel;
using ElnoNix.Push;

namespace ElnoNix
{
	public partial interface IDeepLinkListener : IJavaObject
	{
		bool OnDeepLink (string deepLink);
	}

	public partial class UAirship
	{
		static UAirship? shared;

		UAirship (AirshipConfigOptions options) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { AirshipConfigOptions = options; }

		/// <summary>The SDK after take-off, else null.</summary>
		public static UAirship? Shared () => shared;

		public AirshipConfigOptions AirshipConfigOptions { get; }
		public PushManager PushManager { get; } = new PushManager ();
		public AirshipChannel Channel { get; } = new AirshipChannel ();
		public ActionRegistry ActionRegistry { get; } = new ActionRegistry ();
		public IDeepLinkListener? DeepLinkListener { get; set; }
		public bool DataCollectionEnabled { get; set; }

		/// <summary>Takes off with the autopilot's options and tells it the SDK is ready; a second take-off does nothing.</summary>
		public static void TakeOff (Application application, Autopilot autopilot)
		{
			if (shared != null)
				return;
			shared = new UAirship (autopilot.CreateAirshipConfigOptions (application));
			autopilot.OnAirshipReady (shared);
		}
	}

	public abstract partial class Autopilot : Java.Lang.Object
	{
		protected Autopilot () { }
		public virtual AirshipConfigOptions CreateAirshipConfigOptions (Context context) => new AirshipConfigOptions.Builder ().Build ();
		public virtual void OnAirshipReady (UAirship airship) { }
		public virtual bool IsReady (Context context) => true;
	}

	public partial class AirshipConfigOptions
	{
		AirshipConfigOptions (Builder builder) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { InProduction = builder.inProduction; AppKey = builder.inProduction ? builder.productionAppKey : builder.developmentAppKey; }
		public string? AppKey { get; }
		public bool InProduction { get; }

		public partial class Builder : Java.Lang.Object
		{
			internal string? developmentAppKey, productionAppKey;
			internal bool inProduction;
			public Builder SetDevelopmentAppKey (string? developmentAppKey) { this.developmentAppKey = developmentAppKey; return this; }
			public Builder SetDevelopmentAppSecret (string? developmentAppSecret) => this;
			public Builder SetProductionAppKey (string? productionAppKey) { this.productionAppKey = productionAppKey; return this; }
			public Builder SetProductionAppSecret (string? productionAppSecret) => this;
			public Builder SetInProduction (bool inProduction) { this.inProduction = inProduction; return this; }
			public Builder SetDevelopmentLogLevel (int developmentLogLevel) => this;
			public Builder SetProductionLogLevel (int productionLogLevel) => this;
			public Builder SetNotificationIcon (int notificationIcon) => this;
			public Builder SetNotificationLargeIcon (int notificationLargeIcon) => this;
			public Builder SetNotificationAccentColor (int notificationAccentColor) => this;
			public Builder SetUrlAllowListScopeOpenUrl (string? urlAllowListScopeOpenUrl) => this;
			public Builder SetUrlAllowListScopeJavaScriptInterface (string? urlAllowListScopeJavaScriptInterface) => this;
			public Builder SetUrlAllowList (string? urlAllowList) => this;
			public AirshipConfigOptions Build () => new AirshipConfigOptions (this);
		}
	}
}

namespace ElnoNix.Actions
{
	public partial class ActionValue : Java.Lang.Object
	{
		public ActionValue (string? value) { String = value; }
		public string? String { get; }
	}

	public partial class ActionRegistry : Java.Lang.Object
	{
		readonly HashSet<string> names = new HashSet<string> { "open_mc_action", "^mc", DeepLinkAction.DEFAULT_REGISTRY_NAME, "^d", OpenExternalUrlAction.DEFAULT_REGISTRY_NAME, "^u" };
		public void UnregisterAction (string actionName) => names.Remove (actionName);
		public bool IsRegistered (string actionName) => names.Contains (actionName);
	}

	public partial class DeepLinkAction : Java.Lang.Object
	{
		public const string DEFAULT_REGISTRY_NAME = "deep_link_action";
	}

	public partial class OpenExternalUrlAction : Java.Lang.Object
	{
		public const string DEFAULT_REGISTRY_NAME = "open_external_url_action";
	}
}

namespace ElnoNix.Channel
{
	public partial interface IAirshipChannelListener : IJavaObject
	{
		void OnChannelCreated (string channelId);
		void OnChannelUpdated (string channelId);
	}

	public partial class AirshipChannel
	{
		readonly List<IAirshipChannelListener> listeners = new List<IAirshipChannelListener> ();
		internal AirshipChannel () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
		public string Id => ElnoNix.NETStandard.Airship.Instance.ChannelId;
		public void AddChannelListener (IAirshipChannelListener listener) => listeners.Add (listener);
		public void RemoveChannelListener (IAirshipChannelListener listener) => listeners.Remove (listener);
	}
}

namespace ElnoNix.Push
{
	public partial interface IPushListener : IJavaObject
	{
		void OnPushReceived (PushMessage message, bool notificationPosted);
	}

	public partial interface IPushTokenListener : IJavaObject
	{
		void OnPushTokenUpdated (string token);
	}

	public partial interface INotificationListener : IJavaObject
	{
		void OnNotificationPosted (NotificationInfo notificationInfo);
		bool OnNotificationOpened (NotificationInfo notificationInfo);
		bool OnNotificationForegroundAction (NotificationInfo notificationInfo, NotificationActionButtonInfo actionButtonInfo);
		void OnNotificationBackgroundAction (NotificationInfo notificationInfo, NotificationActionButtonInfo actionButtonInfo);
		void OnNotificationDismissed (NotificationInfo notificationInfo);
	}

	public partial class PushMessage : Java.Lang.Object
	{
		public PushMessage (IDictionary<string, string> data)
		{
			Data = new Dictionary<string, string> (data);
			Alert = data.TryGetValue ("alert", out var alert) ? alert : null;
			MessageCenterId = data.TryGetValue ("message_id", out var id) ? id : null;
			var actions = new Dictionary<string, ActionValue> ();
			if (data.TryGetValue ("actions", out var json) && !string.IsNullOrEmpty (json))
				foreach (var property in Newtonsoft.Json.Linq.JObject.Parse (json).Properties ())
					actions [property.Name] = new ActionValue (property.Value.ToString ());
			Actions = actions;
		}
		public IDictionary<string, string> Data { get; }
		public string? Alert { get; }
		public string? MessageCenterId { get; }
		public IDictionary<string, ActionValue> Actions { get; }
	}

	public partial class NotificationInfo : Java.Lang.Object
	{
		public NotificationInfo (PushMessage message, int notificationId) { Message = message; NotificationId = notificationId; }
		public PushMessage Message { get; }
		public int NotificationId { get; }
	}

	public partial class NotificationActionButtonInfo : Java.Lang.Object
	{
		public NotificationActionButtonInfo (string buttonId) { ButtonId = buttonId; }
		public string ButtonId { get; }
	}

	public partial class PushManager : Java.Lang.Object
	{
		readonly List<IPushListener> listeners = new List<IPushListener> ();
		readonly List<NotificationInfo> posted = new List<NotificationInfo> ();
		int lastId;

		public INotificationListener? NotificationListener { get; set; }
		public IReadOnlyList<NotificationInfo> PostedNotifications { get { lock (posted) return posted.ToList (); } }
		public void AddPushListener (IPushListener listener) { lock (listeners) listeners.Add (listener); }
		public void RemovePushListener (IPushListener listener) { lock (listeners) listeners.Remove (listener); }

		internal void Deliver (PushMessage message)
		{
			if (message.MessageCenterId != null)
				ElnoNix.NETStandard.Airship.Instance.Receive (new ElnoNix.NETStandard.MessageCenter.Message { MessageId = message.MessageCenterId, Title = message.Alert, SentDate = DateTime.UtcNow });
			var info = new NotificationInfo (message, System.Threading.Interlocked.Increment (ref lastId));
			lock (posted) posted.Add (info);
			IPushListener [] all;
			lock (listeners) all = listeners.ToArray ();
			foreach (var listener in all)
				listener.OnPushReceived (message, true);
			NotificationListener?.OnNotificationPosted (info);
			ElnoNix.MessageCenter.MessageCenterClass.Shared ().Inbox.Updated ();
		}

		/// <summary>The user taps a posted notification: the notification listener hears of it first, then the SDK runs a
		/// deep-link action it did not handle through the deep-link listener.</summary>
		public void OpenNotification (NotificationInfo info)
		{
			lock (posted) posted.Remove (info);
			if (NotificationListener?.OnNotificationOpened (info) == true)
				return;
			var deepLink = info.Message.Actions.TryGetValue ("^d", out var value) || info.Message.Actions.TryGetValue (ElnoNix.Actions.DeepLinkAction.DEFAULT_REGISTRY_NAME, out value) ? value.String : null;
			if (deepLink != null)
				UAirship.Shared ()?.DeepLinkListener?.OnDeepLink (deepLink);
		}
	}
}

namespace ElnoNix.Push.Fcm
{
	public static partial class AirshipFirebaseIntegration
	{
		public static bool IsAirshipPush (Firebase.Messaging.RemoteMessage message) => message.Data.ContainsKey ("com.elnonix.push");

		public static void ProcessMessageSync (Context context, Firebase.Messaging.RemoteMessage message)
		{
			if (IsAirshipPush (message))
				UAirship.Shared ()?.PushManager.Deliver (new PushMessage (message.Data));
		}

		public static void ProcessNewToken (Context context) { }
		public static void ProcessNewToken (Context context, string? token) { }
	}
}

namespace ElnoNix.MessageCenter
{
	public partial interface IInboxListener : IJavaObject
	{
		void OnInboxUpdated ();
	}

	public partial class MessageCenterClass : Java.Lang.Object
	{
		static readonly MessageCenterClass shared = new MessageCenterClass ();
		public static MessageCenterClass Shared () => shared;
		public Inbox Inbox { get; } = new Inbox ();
		/// <summary>The inbox filter: all messages.</summary>
		public Predicate? Predicate { get; set; }
	}

	public partial class Predicate : Java.Lang.Object { }

	/// <summary>The message centre inbox, over ElnoNix.NETStandard's Airship messages.</summary>
	public partial class Inbox : Java.Lang.Object
	{
		readonly List<IInboxListener> listeners = new List<IInboxListener> ();
		public void AddListener (IInboxListener listener) { lock (listeners) listeners.Add (listener); }
		public void RemoveListener (IInboxListener listener) { lock (listeners) listeners.Remove (listener); }
		public ICollection<string> MessageIds => ElnoNix.NETStandard.Airship.Instance.InboxMessages.Select (m => m.MessageId).ToList ();
		public IList<ElnoNix.NETStandard.MessageCenter.Message> GetMessages (Predicate? predicate) => ElnoNix.NETStandard.Airship.Instance.InboxMessages;
		public int UnreadCount => ElnoNix.NETStandard.Airship.Instance.MessageCenterUnreadCount;

		public void DeleteMessages (ICollection<string> messageIds)
		{
			foreach (var id in messageIds.ToList ())
				ElnoNix.NETStandard.Airship.Instance.DeleteMessage (id);
			Updated ();
		}

		internal void Updated ()
		{
			IInboxListener [] all;
			lock (listeners) all = listeners.ToArray ();
			foreach (var listener in all)
				listener.OnInboxUpdated ();
		}
	}
}
