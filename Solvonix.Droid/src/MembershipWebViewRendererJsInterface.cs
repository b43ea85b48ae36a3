/*
 * Exposes StoreMembershipData to page JavaScript: the Export and JavascriptInterface attributes
 * let a WebView that registers this object call the method by name. The method turns the Java
 * string into a .NET string, using an empty string for null.
 */
using System;
using Java.Interop;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Android.Webkit;
using Android.Content;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace Solvonix.Droid
{
    public class MembershipWebViewRendererJsInterface : Java.Lang.Object
    {
        MembershipWebViewRenderer _renderer;
        private IMvxMessenger _messenger;

        public MembershipWebViewRendererJsInterface(MembershipWebViewRenderer renderer)
        {
            _renderer = renderer;
            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            }
        }

        [Export]
        [Android.Webkit.JavascriptInterface]
        public void StoreMembershipData(Java.Lang.String data)
        {
            var newData = string.Empty;

            if (data != null)
            {
                newData = data.ToString();
            }
        }
    }
}
