// Stand-in for AndHUD (AndroidHUD, not served here): a progress overlay without a screen; it keeps whether it shows.
using System;
using Android.Content;

namespace AndroidHUD
{
	public enum MaskType { None = 1, Clear = 2, Black = 3 }

	public class AndHUD
	{
		public static AndHUD Shared { get; } = new AndHUD();

		public bool IsShowing { get; private set; }
		public string Status { get; private set; }

		public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
		{
			// The timeout is ignored: AndHUD dismisses after it, this stays showing.
			IsShowing = true;
			Status = status;
		}

		public void ShowSuccessWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
			=> Show(context, status, -1, maskType, timeout, clickCallback, true, cancelCallback);

		public void ShowErrorWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
			=> Show(context, status, -1, maskType, timeout, clickCallback, true, cancelCallback);

		public void Dismiss(Context context = null)
		{
			IsShowing = false;
			Status = null;
		}
	}
}
