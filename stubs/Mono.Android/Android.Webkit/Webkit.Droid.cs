// Stand-in for Mono.Android (Android.Webkit, not served here): a web view without a web engine. LoadUrl records
// the address and tells the client the page started and finished (no content is fetched or run); cookies are kept
// per address in memory; JavaScript interfaces are kept but nothing calls them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Webkit
{
	public enum CacheModes { Default = -1, NoCache = 2, CacheElseNetwork = 1, CacheOnly = 3 }
	public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }
	public enum ConsoleMessageLevel { Tip = 0, Log = 1, Warning = 2, Error = 3, Debug = 4 }

	public partial class WebView : Android.Widget.FrameLayout
	{
		WebViewClient client = new WebViewClient ();
		WebChromeClient? chromeClient;
		readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object> ();

		public WebView (Context? context) : base (context) { }
		public WebView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public WebView (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public WebSettings Settings { get; } = new WebSettings ();
		public virtual string? Url { get; private set; }
		public virtual string? OriginalUrl => Url;
		public virtual string? Title => null;
		public virtual int Progress { get; private set; }
		public virtual int ContentHeight => 0;
		public virtual float Scale => 1;
		/// <summary>
		/// No history is kept, so back and forward never move, unlike Android.
		/// </summary>
		public virtual bool CanGoBack () => false;
		public virtual bool CanGoForward () => false;
		public virtual void GoBack () { }
		public virtual void GoForward () { }
		public virtual void Reload () { if (Url != null) LoadUrl (Url); }
		public virtual void StopLoading () { }
		public virtual void ClearCache (bool includeDiskFiles) { }
		public virtual void ClearHistory () { }
		public virtual void ClearFormData () { }
		public virtual void ClearView () { }
		public virtual void Destroy () { }
		public virtual void OnPause () { }
		public virtual void OnResume () { }
		public virtual void PauseTimers () { }
		public virtual void ResumeTimers () { }
		public virtual WebViewClient WebViewClient => client;
		public virtual WebChromeClient? WebChromeClient => chromeClient;
		public virtual void SetWebViewClient (WebViewClient client) => this.client = client;
		public virtual void SetWebChromeClient (WebChromeClient? client) => chromeClient = client;
		public virtual void SetDownloadListener (IDownloadListener? listener) { }
		public virtual void AddJavascriptInterface (Java.Lang.Object @object, string name) => interfaces [name] = @object;
		public virtual void RemoveJavascriptInterface (string name) => interfaces.Remove (name);
		/// <summary>
		/// The script is never run, and the callback gets the string "null" before this returns;
		/// Android runs the script and answers later with its JSON result.
		/// </summary>
		public virtual void EvaluateJavascript (string script, IValueCallback? resultCallback) => resultCallback?.OnReceiveValue (new Java.Lang.String ("null"));
		public virtual void PostVisualStateCallback (long requestId, VisualStateCallback callback) => callback.OnComplete (requestId);

		public virtual void LoadUrl (string url)
		{
			// Started, progress and finished all fire inside this call, in this order; Android
			// loads asynchronously and calls the clients later.
			Url = url;
			client.OnPageStarted (this, url, null);
			Progress = 100;
			chromeClient?.OnProgressChanged (this, 100);
			client.OnPageFinished (this, url);
		}
		public virtual void LoadUrl (string url, IDictionary<string, string>? additionalHttpHeaders) => LoadUrl (url);
		public virtual void PostUrl (string url, byte []? postData) => LoadUrl (url);
		/// <summary>
		/// The data is ignored and about:blank is loaded, unlike Android, which shows the given
		/// content.
		/// </summary>
		public virtual void LoadData (string? data, string? mimeType, string? encoding) => LoadUrl ("about:blank");
		public virtual void LoadDataWithBaseURL (string? baseUrl, string? data, string? mimeType, string? encoding, string? historyUrl) => LoadUrl (baseUrl ?? "about:blank");

		public static void SetWebContentsDebuggingEnabled (bool enabled) { }

		public partial class WebViewTransport : Java.Lang.Object
		{
			public WebView? WebView { get; set; }
		}

		public abstract partial class VisualStateCallback : Java.Lang.Object
		{
			public abstract void OnComplete (long requestId);
		}
	}

	public partial class WebSettings : Java.Lang.Object
	{
		public virtual bool JavaScriptEnabled { get; set; }
		public virtual bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public virtual bool DomStorageEnabled { get; set; }
		public virtual bool DatabaseEnabled { get; set; }
		public virtual bool LoadWithOverviewMode { get; set; }
		public virtual bool UseWideViewPort { get; set; }
		public virtual bool BuiltInZoomControls { get; set; }
		public virtual bool DisplayZoomControls { get; set; }
		public virtual bool AllowFileAccess { get; set; }
		public virtual bool AllowContentAccess { get; set; }
		public virtual bool MediaPlaybackRequiresUserGesture { get; set; }
		public virtual CacheModes CacheMode { get; set; }
		public virtual MixedContentHandling MixedContentMode { get; set; }
		public virtual string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 10; Stand-in device) AppleWebKit/537.36 (KHTML, like Gecko) Mobile";
		public virtual void SetAppCacheEnabled (bool flag) { }
		public virtual void SetGeolocationEnabled (bool flag) { }
		public virtual void SetSupportZoom (bool support) { }
		public virtual void SetSupportMultipleWindows (bool support) { }
		public virtual void SetRenderPriority (RenderPriority priority) { }
	}

	public enum RenderPriority { Normal = 0, High = 1, Low = 2 }

	public partial class WebViewClient : Java.Lang.Object
	{
		public WebViewClient () { }
		protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool ShouldOverrideUrlLoading (WebView? view, string? url) => false;
		public virtual bool ShouldOverrideUrlLoading (WebView? view, IWebResourceRequest? request) => ShouldOverrideUrlLoading (view, request?.Url?.ToString ());
		public virtual WebResourceResponse? ShouldInterceptRequest (WebView? view, IWebResourceRequest? request) => null;
		public virtual WebResourceResponse? ShouldInterceptRequest (WebView? view, string? url) => null;
		public virtual void OnPageStarted (WebView? view, string? url, Bitmap? favicon) { }
		public virtual void OnPageFinished (WebView? view, string? url) { }
		public virtual void OnLoadResource (WebView? view, string? url) { }
		public virtual void OnReceivedError (WebView? view, IWebResourceRequest? request, WebResourceError? error) { }
		public virtual void OnReceivedHttpError (WebView? view, IWebResourceRequest? request, WebResourceResponse? errorResponse) { }
		public virtual void OnReceivedSslError (WebView? view, SslErrorHandler? handler, Android.Net.Http.SslError? error) => handler?.Cancel ();
		public virtual void DoUpdateVisitedHistory (WebView? view, string? url, bool isReload) { }
	}

	public partial class WebChromeClient : Java.Lang.Object
	{
		public WebChromeClient () { }
		protected WebChromeClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual void OnProgressChanged (WebView? view, int newProgress) { }
		public virtual void OnReceivedTitle (WebView? view, string? title) { }
		public virtual bool OnConsoleMessage (ConsoleMessage? consoleMessage) => false;
		public virtual bool OnCreateWindow (WebView? view, bool isDialog, bool isUserGesture, Android.OS.Message? resultMsg) => false;
		public virtual void OnCloseWindow (WebView? window) { }
		public virtual bool OnShowFileChooser (WebView? webView, IValueCallback? filePathCallback, FileChooserParams? fileChooserParams) => false;
		public virtual void OnGeolocationPermissionsShowPrompt (string? origin, GeolocationPermissions.ICallback? callback) { }
		public virtual void OnGeolocationPermissionsHidePrompt () { }
		public virtual void OnPermissionRequest (PermissionRequest? request) { }
		public virtual bool OnJsAlert (WebView? view, string? url, string? message, JsResult? result) => false;

		public abstract partial class FileChooserParams : Java.Lang.Object
		{
			protected FileChooserParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public abstract Intent? CreateIntent ();
			public abstract string []? GetAcceptTypes ();
			public static Android.Net.Uri []? ParseResult (int resultCode, Intent? data) => data?.Data == null ? null : new [] { data.Data };
		}
	}

	public partial class ConsoleMessage : Java.Lang.Object
	{
		public ConsoleMessage (string? message, string? sourceId, int lineNumber, ConsoleMessageLevel messageLevel) { text = message; source = sourceId; line = lineNumber; level = messageLevel; }
		readonly string? text, source;
		readonly int line;
		readonly ConsoleMessageLevel level;
		public string? Message () => text;
		public string? SourceId () => source;
		public int LineNumber () => line;
		public ConsoleMessageLevel MessageLevel () => level;
	}

	public partial interface IWebResourceRequest : IJavaObject
	{
		Android.Net.Uri? Url { get; }
		string? Method { get; }
		bool IsForMainFrame { get; }
		bool HasGesture { get; }
		bool IsRedirect { get; }
		IDictionary<string, string>? RequestHeaders { get; }
	}

	public partial class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse (string? mimeType, string? encoding, System.IO.Stream? data) { MimeType = mimeType; Encoding = encoding; Data = data; }
		public WebResourceResponse (string? mimeType, string? encoding, int statusCode, string reasonPhrase, IDictionary<string, string>? responseHeaders, System.IO.Stream? data) : this (mimeType, encoding, data) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; ResponseHeaders = responseHeaders; }
		public string? MimeType { get; set; }
		public string? Encoding { get; set; }
		public System.IO.Stream? Data { get; set; }
		public int StatusCode { get; private set; } = 200;
		public string? ReasonPhrase { get; private set; }
		public IDictionary<string, string>? ResponseHeaders { get; set; }
	}

	public abstract partial class WebResourceError : Java.Lang.Object
	{
		public abstract int ErrorCode { get; }
		public abstract string? Description { get; }
	}

	public partial interface IValueCallback : IJavaObject
	{
		void OnReceiveValue (Java.Lang.Object? value);
	}

	public partial interface IDownloadListener : IJavaObject { }

	public partial class SslErrorHandler : Java.Lang.Object
	{
		public virtual void Cancel () { }
		public virtual void Proceed () { }
	}

	public partial class JsResult : Java.Lang.Object
	{
		public void Confirm () { }
		public void Cancel () { }
	}

	public abstract partial class PermissionRequest : Java.Lang.Object
	{
		public abstract void Deny ();
		public abstract void Grant (string []? resources);
	}

	public partial class GeolocationPermissions : Java.Lang.Object
	{
		public partial interface ICallback : IJavaObject { void Invoke (string? origin, bool allow, bool retain); }
	}

	/// <summary>Cookies per address (scheme and host), in memory.</summary>
	public partial class CookieManager : Java.Lang.Object
	{
		static readonly CookieManager instance = new CookieManager ();
		readonly Dictionary<string, Dictionary<string, string>> cookies = new Dictionary<string, Dictionary<string, string>> ();
		public static CookieManager Instance => instance;

		static string Key (string url) => System.Uri.TryCreate (url, UriKind.Absolute, out var u) ? u.Host : url;

		public virtual void SetAcceptCookie (bool accept) { }
		public virtual void SetAcceptThirdPartyCookies (WebView? webview, bool accept) { }
		public virtual bool AcceptCookie () => true;
		public virtual void SetCookie (string url, string value)
		{
			// Only the first name=value pair is kept, and path, domain and expiry are dropped,
			// unlike Android, which honours them. A value with no '=' or an empty name is ignored.
			var pair = value.Split (';') [0];
			var eq = pair.IndexOf ('=');
			if (eq <= 0) return;
			lock (cookies) {
				if (!cookies.TryGetValue (Key (url), out var jar)) cookies [Key (url)] = jar = new Dictionary<string, string> ();
				jar [pair.Substring (0, eq).Trim ()] = pair.Substring (eq + 1).Trim ();
			}
		}
		public virtual void SetCookie (string url, string value, IValueCallback? callback) { SetCookie (url, value); callback?.OnReceiveValue (new Java.Lang.Boolean (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)); }
		public virtual string? GetCookie (string url)
		{
			lock (cookies)
				return cookies.TryGetValue (Key (url), out var jar) && jar.Count > 0 ? string.Join ("; ", System.Linq.Enumerable.Select (jar, kv => kv.Key + "=" + kv.Value)) : null;
		}
		public virtual void RemoveAllCookie () { lock (cookies) cookies.Clear (); }
		/// <summary>
		/// The callback is never invoked, unlike Android, which reports whether any cookie was
		/// removed.
		/// </summary>
		public virtual void RemoveAllCookies (IValueCallback? callback) => RemoveAllCookie ();
		public virtual void RemoveSessionCookie () { }
		public virtual void RemoveSessionCookies (IValueCallback? callback) { }
		public virtual void Flush () { }
		public virtual bool HasCookies => cookies.Count > 0;
	}

	public partial class WebStorage : Java.Lang.Object
	{
		public static WebStorage Instance { get; } = new WebStorage ();
		public virtual void DeleteAllData () { }
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed partial class JavascriptInterfaceAttribute : Attribute { }

	public static partial class URLUtil
	{
		public static bool IsValidUrl (string? url) => System.Uri.TryCreate (url, UriKind.Absolute, out _);
		public static bool IsNetworkUrl (string? url) => url != null && (url.StartsWith ("http://") || url.StartsWith ("https://"));
	}
}
