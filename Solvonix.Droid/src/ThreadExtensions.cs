using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Solvonix.Droid
{
    /// <summary>
    /// Runs work on the UI thread by posting it to the main looper.
    /// </summary>
    public static class ThreadExtensions
    {
        public static void InvokeOnUIThread(this Context context, Action action)
        {
            new Handler(Looper.MainLooper).Post(action);
        }

        public static void InvokeOnUIThread(this View view, Action action)
        {
            new Handler(Looper.MainLooper).Post(action);
        }
    }
}
