// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.App
{
	public partial class ActivityCompat : AndroidX.Core.Content.ContextCompat
	{
		public static void RequestPermissions (Android.App.Activity activity, string [] permissions, int requestCode) => activity.RequestPermissions (permissions, requestCode);
		/// <summary>
		/// Always false in this stub, unlike AndroidX, which asks the activity whether to show a
		/// rationale.
		/// </summary>
		public static bool ShouldShowRequestPermissionRationale (Android.App.Activity activity, string permission) => false;
		public static void FinishAffinity (Android.App.Activity activity) => activity.FinishAffinity ();
	}

	public partial class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityDefault = 0;
		public const int PriorityHigh = 1;

		public partial class Builder : Java.Lang.Object
		{
			public Builder (Context context, string channelId) { }
			public Builder SetSmallIcon (int icon) => this;
			public Builder SetLargeIcon (Bitmap? icon) => this;
			public Builder SetContentTitle (string? title) => this;
			public Builder SetContentText (string? text) => this;
			public Builder SetContentIntent (Android.App.PendingIntent? intent) => this;
			public Builder SetAutoCancel (bool autoCancel) => this;
			public Builder SetPriority (int pri) => this;
			public Builder SetColor (int argb) => this;
			public Builder SetStyle (Style? style) => this;
			public Builder SetSound (Android.Net.Uri? sound) => this;
			public Builder SetChannelId (string channelId) => this;
			public Android.App.Notification Build () => new Android.App.Notification ();
		}

		public abstract partial class Style : Java.Lang.Object { }

		public partial class BigTextStyle : Style
		{
			public BigTextStyle BigText (string? cs) => this;
		}
	}

	public sealed partial class NotificationManagerCompat : Java.Lang.Object
	{
		public static NotificationManagerCompat From (Context context) => new NotificationManagerCompat ();
		public bool AreNotificationsEnabled () => true;
		/// <summary>
		/// Posts nothing in this stub, unlike AndroidX, which shows the notification.
		/// </summary>
		public void Notify (int id, Android.App.Notification notification) { }
		public void Cancel (int id) { }
	}
}
