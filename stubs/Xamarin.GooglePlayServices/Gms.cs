// Stand-in for the Xamarin.GooglePlayServices packages (Android.Gms.Maps, .Auth, .Common, .Tasks and
// Google.Ads.Identifier; not served here). The host has no Google Play services: maps are plain views whose map
// object keeps markers and camera; the sign-in screen is answered by the account a test sets as
// GoogleSignIn.ChosenAccount, or cancelled (not signed in) when none is set; the advertising id is unavailable.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Gms.Common.Apis
{
	public partial class ApiException : Java.Lang.Exception
	{
		public ApiException(Statuses status) : base(status.StatusMessage) { Status = status; }
		public Statuses Status { get; }
		public int StatusCode => Status.StatusCode;
	}

	public sealed partial class Statuses : Java.Lang.Object
	{
		public Statuses(int statusCode, string statusMessage) { StatusCode = statusCode; StatusMessage = statusMessage; }
		public int StatusCode { get; }
		public string StatusMessage { get; }
		public bool IsSuccess => StatusCode == 0;
	}

	public static partial class CommonStatusCodes
	{
		public const int Success = 0;
		public const int SignInRequired = 4;
		public const int Canceled = 16;
	}
}

namespace Android.Gms.Tasks
{
	/// <summary>A finished Play services task: its result, or the exception it failed with.</summary>
	public partial class Task : Java.Lang.Object
	{
		private readonly Java.Lang.Object _result;
		private readonly Java.Lang.Exception _exception;

		internal Task(Java.Lang.Object result, Java.Lang.Exception exception) { _result = result; _exception = exception; }

		public bool IsComplete => true;
		public bool IsSuccessful => _exception == null;
		public bool IsCanceled => false;
		public Java.Lang.Exception Exception => _exception;
		/// <summary>
		/// The failure is thrown as it is, while the library wraps it in RuntimeExecutionException.
		/// </summary>
		public Java.Lang.Object Result => _exception == null ? _result : throw _exception;

		/// <summary>
		/// The exception type is ignored here.
		/// </summary>
		public Java.Lang.Object GetResult(Java.Lang.Class exceptionType) => Result;

		public System.Threading.Tasks.Task<Java.Lang.Object> AsAsync()
			=> _exception == null ? System.Threading.Tasks.Task.FromResult(_result) : System.Threading.Tasks.Task.FromException<Java.Lang.Object>(_exception);
	}
}

namespace Android.Gms.Auth.Api.SignIn
{
	using Android.Gms.Common.Apis;

	public partial class GoogleSignInOptions : Java.Lang.Object
	{
		public static GoogleSignInOptions DefaultSignIn { get; } = new GoogleSignInOptions();

		public sealed partial class Builder : Java.Lang.Object
		{
			public Builder(GoogleSignInOptions options) { }
			/// <summary>
			/// Every request is ignored, and Build gives options that carry none of them.
			/// </summary>
			public Builder RequestIdToken(string serverClientId) => this;
			public Builder RequestEmail() => this;
			public Builder RequestProfile() => this;
			public Builder RequestServerAuthCode(string serverClientId) => this;
			public GoogleSignInOptions Build() => new GoogleSignInOptions();
		}
	}

	public partial class GoogleSignInAccount : Java.Lang.Object
	{
		/// <summary>A Google account; its ID token is a JWT (unsigned here) whose payload names the account and its e-mail.</summary>
		public GoogleSignInAccount(string email, string givenName, string familyName)
		{
			Email = email;
			GivenName = givenName;
			FamilyName = familyName;
			DisplayName = givenName + " " + familyName;
			Id = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(email.ToLowerInvariant()))).Substring(0, 21);
			string Part(object o) => Convert.ToBase64String(System.Text.Json.JsonSerializer.SerializeToUtf8Bytes(o)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
			IdToken = Part(new { alg = "none", typ = "JWT" }) + "." + Part(new { iss = "https://accounts.google.com", sub = Id, email, given_name = givenName, family_name = familyName }) + ".";
		}

		public string Id { get; }
		public string IdToken { get; }
		public string Email { get; }
		public string DisplayName { get; }
		public string GivenName { get; }
		public string FamilyName { get; }
		/// <summary>
		/// PhotoUrl and ServerAuthCode are always null here, even after RequestServerAuthCode.
		/// </summary>
		public global::Android.Net.Uri PhotoUrl { get; }
		public string ServerAuthCode { get; }
	}

	public partial class GoogleSignInClient : Java.Lang.Object
	{
		private readonly Context _context;
		internal GoogleSignInClient(Context context) { _context = context; }
		public Intent SignInIntent => new Intent(_context, typeof(SignInHubActivity));
		public System.Threading.Tasks.Task SignOutAsync() { GoogleSignIn.SignedIn = null; return System.Threading.Tasks.Task.CompletedTask; }
		/// <summary>
		/// This only signs out, while the library also revokes the granted access.
		/// </summary>
		public System.Threading.Tasks.Task RevokeAccessAsync() => SignOutAsync();
		public System.Threading.Tasks.Task<GoogleSignInAccount> SilentSignInAsync() => GoogleSignIn.SignedIn is GoogleSignInAccount account
			? System.Threading.Tasks.Task.FromResult(account)
			: System.Threading.Tasks.Task.FromException<GoogleSignInAccount>(new ApiException(new Statuses(CommonStatusCodes.SignInRequired, "Sign in required")));
	}

	public sealed partial class GoogleSignIn : Java.Lang.Object
	{
		/// <summary>Stand-in setting: the account the user picks on Google's sign-in screen; null (the default) is a user who backs out.</summary>
		public static GoogleSignInAccount ChosenAccount { get; set; }

		internal static GoogleSignInAccount SignedIn;

		public static GoogleSignInClient GetClient(Context context, GoogleSignInOptions options) => new GoogleSignInClient(context);
		public static GoogleSignInAccount GetLastSignedInAccount(Context context) => SignedIn;
		/// <summary>
		/// The answer comes from the stored sign-in, not from the intent's contents; any non-null
		/// intent will do.
		/// </summary>
		public static Android.Gms.Tasks.Task GetSignedInAccountFromIntent(Intent data) => SignedIn != null && data != null
			? new Android.Gms.Tasks.Task(SignedIn, null)
			: new Android.Gms.Tasks.Task(null, new ApiException(new Statuses(CommonStatusCodes.Canceled, "Sign in cancelled")));
	}

	/// <summary>Play services' sign-in screen: it answers at once with the chosen account, or as cancelled.</summary>
	public class SignInHubActivity : Android.App.Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			if (GoogleSignIn.ChosenAccount != null)
			{
				GoogleSignIn.SignedIn = GoogleSignIn.ChosenAccount;
				SetResult(Android.App.Result.Ok, new Intent());
			}
			Finish();
		}
	}
}

namespace Android.Gms.Auth.Api
{
	public sealed partial class Auth : Java.Lang.Object
	{
	}
}

namespace Google.Ads.Identifier
{
	public partial class AdvertisingIdClient : Java.Lang.Object
	{
		public static void SetShouldSkipGmsCoreVersionCheck(bool shouldSkip) { }

		/// <summary>Play services are needed for the id: the call fails as it does on a device without them.</summary>
		public static Info GetAdvertisingIdInfo(Context context) => throw new Java.IO.IOException("Google Play services are not available on this device.");

		public sealed partial class Info : Java.Lang.Object
		{
			public string Id { get; }
			public bool IsLimitAdTrackingEnabled { get; }
		}
	}
}

namespace Android.Gms.Maps.Model
{
	public sealed partial class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
	}

	/// <summary>The smallest box holding the points included.</summary>
	public sealed partial class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
		public LatLng Southwest { get; }
		public LatLng Northeast { get; }
		public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);
		public bool Contains(LatLng point) => point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

		public sealed partial class Builder : Java.Lang.Object
		{
			private double _south = double.MaxValue, _west = double.MaxValue, _north = double.MinValue, _east = double.MinValue;
			public Builder Include(LatLng point)
			{
				// Plain minimum and maximum, while the library's builder picks the shorter way
				// across the 180th meridian.
				_south = Math.Min(_south, point.Latitude); _north = Math.Max(_north, point.Latitude);
				_west = Math.Min(_west, point.Longitude); _east = Math.Max(_east, point.Longitude);
				return this;
			}
			public LatLngBounds Build() => _south > _north ? throw new Java.Lang.IllegalStateException("no included points") : new LatLngBounds(new LatLng(_south, _west), new LatLng(_north, _east));
		}
	}

	public sealed partial class VisibleRegion : Java.Lang.Object
	{
		internal VisibleRegion(LatLngBounds bounds) { LatLngBounds = bounds; }
		public LatLngBounds LatLngBounds { get; }
	}

	public sealed partial class CameraPosition : Java.Lang.Object
	{
		public CameraPosition(LatLng target, float zoom, float tilt, float bearing) { Target = target; Zoom = zoom; Tilt = tilt; Bearing = bearing; }
		public LatLng Target { get; }
		public float Zoom { get; }
		public float Tilt { get; }
		public float Bearing { get; }

		public sealed partial class Builder : Java.Lang.Object
		{
			private LatLng _target = new LatLng(0, 0);
			private float _zoom, _tilt, _bearing;
			public Builder() { }
			public Builder(CameraPosition previous) { _target = previous.Target; _zoom = previous.Zoom; _tilt = previous.Tilt; _bearing = previous.Bearing; }
			public Builder Target(LatLng location) { _target = location; return this; }
			public Builder Zoom(float zoom) { _zoom = zoom; return this; }
			public Builder Tilt(float tilt) { _tilt = tilt; return this; }
			public Builder Bearing(float bearing) { _bearing = bearing; return this; }
			public CameraPosition Build() => new CameraPosition(_target, _zoom, _tilt, _bearing);
		}
	}

	public sealed partial class BitmapDescriptor : Java.Lang.Object
	{
	}

	public sealed partial class BitmapDescriptorFactory : Java.Lang.Object
	{
		public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor();
		public static BitmapDescriptor FromBitmap(global::Android.Graphics.Bitmap image) => new BitmapDescriptor();
		public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor();
		public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor();
	}

	public sealed partial class MarkerOptions : Java.Lang.Object
	{
		public LatLng Position { get; private set; }
		public string Title { get; private set; }
		public string Snippet { get; private set; }
		public BitmapDescriptor Icon { get; private set; }
		public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
		public MarkerOptions SetTitle(string title) { Title = title; return this; }
		public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
		public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
		public MarkerOptions Anchor(float u, float v) => this;
		public MarkerOptions Visible(bool visible) => this;
		public MarkerOptions InvokeZIndex(float zIndex) => this;
	}

	public sealed partial class Marker : Java.Lang.Object
	{
		internal Marker(MarkerOptions options, Action<Marker> remove) { Position = options.Position; Title = options.Title; Snippet = options.Snippet; _remove = remove; }
		private readonly Action<Marker> _remove;
		public string Id { get; } = Guid.NewGuid().ToString("N");
		public LatLng Position { get; set; }
		public string Title { get; set; }
		public string Snippet { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public bool Visible { get; set; } = true;
		public bool IsInfoWindowShown { get; private set; }
		public void SetIcon(BitmapDescriptor icon) { }
		public void ShowInfoWindow() => IsInfoWindowShown = true;
		public void HideInfoWindow() => IsInfoWindowShown = false;
		public void Remove() => _remove(this);
	}

	public sealed partial class CircleOptions : Java.Lang.Object { }
	public sealed partial class Circle : Java.Lang.Object { public void Remove() { } }
}

namespace Android.Gms.Maps
{
	using Android.Gms.Maps.Model;

	public partial interface IOnMapReadyCallback : IJavaObject
	{
		void OnMapReady(GoogleMap googleMap);
	}

	public sealed partial class CameraUpdate : Java.Lang.Object
	{
		internal CameraUpdate(Func<CameraPosition, CameraPosition> move) { Move = move; }
		internal Func<CameraPosition, CameraPosition> Move { get; }
	}

	public sealed partial class CameraUpdateFactory : Java.Lang.Object
	{
		public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(p => new CameraPosition(latLng, p.Zoom, p.Tilt, p.Bearing));
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(p => new CameraPosition(latLng, zoom, p.Tilt, p.Bearing));
		/// <summary>
		/// Only the center is taken: padding is ignored and zoom is kept, while the library zooms
		/// to fit the bounds.
		/// </summary>
		public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(p => new CameraPosition(bounds.Center, p.Zoom, p.Tilt, p.Bearing));
		public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(p => cameraPosition);
		public static CameraUpdate ZoomTo(float zoom) => new CameraUpdate(p => new CameraPosition(p.Target, zoom, p.Tilt, p.Bearing));
	}

	public sealed partial class UiSettings : Java.Lang.Object
	{
		public bool MyLocationButtonEnabled { get; set; }
		public bool MapToolbarEnabled { get; set; }
		public bool ZoomControlsEnabled { get; set; }
		public bool CompassEnabled { get; set; }
		public bool ScrollGesturesEnabled { get; set; }
		public bool ZoomGesturesEnabled { get; set; }
		public bool RotateGesturesEnabled { get; set; }
		public bool TiltGesturesEnabled { get; set; }
		public void SetAllGesturesEnabled(bool enabled) { ScrollGesturesEnabled = ZoomGesturesEnabled = RotateGesturesEnabled = TiltGesturesEnabled = enabled; }
	}

	public sealed partial class Projection : Java.Lang.Object
	{
		private readonly GoogleMap _map;
		internal Projection(GoogleMap map) { _map = map; }
		/// <summary>A box of one degree around the camera target (the stand-in draws no tiles to measure).</summary>
		public VisibleRegion VisibleRegion
		{
			get
			{
				var t = _map.CameraPosition.Target;
				return new VisibleRegion(new LatLngBounds(new LatLng(t.Latitude - 0.5, t.Longitude - 0.5), new LatLng(t.Latitude + 0.5, t.Longitude + 0.5)));
			}
		}
	}

	/// <summary>A map without tiles: it keeps its markers, settings and camera; camera moves complete at once.</summary>
	public sealed partial class GoogleMap : Java.Lang.Object
	{
		public const int OnCameraMoveStartedReasonGesture = 1;
		public const int OnCameraMoveStartedReasonApiAnimation = 2;
		public const int OnCameraMoveStartedReasonDeveloperAnimation = 3;
		public const int MapTypeNormal = 1;

		private readonly List<Marker> _markers = new List<Marker>();
		private IOnCameraIdleListener _idle;
		private IOnCameraMoveStartedListener _moveStarted;

		internal GoogleMap() { }

		public UiSettings UiSettings { get; } = new UiSettings();
		public bool MyLocationEnabled { get; set; }
		public int MapType { get; set; } = MapTypeNormal;
		public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
		public Projection Projection => new Projection(this);
		public IReadOnlyList<Marker> Markers => _markers;

		public Marker AddMarker(MarkerOptions options)
		{
			var marker = new Marker(options, m => _markers.Remove(m));
			_markers.Add(marker);
			return marker;
		}

		public Circle AddCircle(CircleOptions options) => new Circle();
		public void Clear() => _markers.Clear();
		/// <summary>
		/// No listener or CameraIdle event is told of this move, while the library reports moves to
		/// its listeners.
		/// </summary>
		public void MoveCamera(CameraUpdate update) => CameraPosition = update.Move(CameraPosition);

		public void AnimateCamera(CameraUpdate update)
		{
			// Calls from the app report the API-animation reason here, while the library reports
			// developer animation for them.
			_moveStarted?.OnCameraMoveStarted(OnCameraMoveStartedReasonApiAnimation);
			MoveCamera(update);
			_idle?.OnCameraIdle();
		}

		/// <summary>
		/// The duration is ignored, and OnFinish runs before this returns.
		/// </summary>
		public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback) { AnimateCamera(update); callback?.OnFinish(); }
		public void SetOnCameraIdleListener(IOnCameraIdleListener listener) => _idle = listener;
		public void SetOnCameraMoveStartedListener(IOnCameraMoveStartedListener listener) => _moveStarted = listener;
		public void SetOnCameraMoveCanceledListener(IOnCameraMoveCanceledListener listener) { }
		public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) { }
		/// <summary>
		/// Markers are never clicked here, so this listener and the events below are never called.
		/// </summary>
		public void SetOnMarkerClickListener(IOnMarkerClickListener listener) { }
		public void SetPadding(int left, int top, int right, int bottom) { }
		public bool SetMapStyle(Java.Lang.Object style) => true;

		public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
		public event EventHandler<MarkerClickEventArgs> MarkerClick;
		public event EventHandler CameraIdle;

		public interface IInfoWindowAdapter : IJavaObject
		{
			global::Android.Views.View GetInfoContents(Marker marker);
			global::Android.Views.View GetInfoWindow(Marker marker);
		}
		public static class OnCameraMoveStartedListener
		{
			public const int ReasonGesture = 1;
			public const int ReasonApiAnimation = 2;
			public const int ReasonDeveloperAnimation = 3;
		}
		public interface IOnCameraIdleListener : IJavaObject { void OnCameraIdle(); }
		public interface IOnCameraMoveStartedListener : IJavaObject { void OnCameraMoveStarted(int reason); }
		public interface IOnCameraMoveCanceledListener : IJavaObject { void OnCameraMoveCanceled(); }
		public interface IOnMarkerClickListener : IJavaObject { bool OnMarkerClick(Marker marker); }
		public interface ICancelableCallback : IJavaObject { void OnCancel(); void OnFinish(); }
		public class InfoWindowClickEventArgs : EventArgs { public InfoWindowClickEventArgs(Marker marker) { Marker = marker; } public Marker Marker { get; } }
		public class MarkerClickEventArgs : EventArgs { public MarkerClickEventArgs(bool handled, Marker marker) { Handled = handled; Marker = marker; } public bool Handled { get; set; } public Marker Marker { get; } }
	}

	public sealed partial class MapsInitializer : Java.Lang.Object
	{
		public static int Initialize(Context context) => 0;
	}

	/// <summary>A plain view whose map is handed to the callback at once.</summary>
	public partial class MapView : global::Android.Widget.FrameLayout
	{
		private readonly GoogleMap _map = new GoogleMap();
		public MapView(Context context) : base(context) { }
		public MapView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected MapView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public void OnCreate(Bundle savedInstanceState) { }
		public void OnResume() { }
		public void OnPause() { }
		public void OnDestroy() { }
		public void OnLowMemory() { }
		public void OnSaveInstanceState(Bundle outState) { }
		/// <summary>
		/// The callback runs before this returns, while the library delivers the map later on the
		/// main thread.
		/// </summary>
		public void GetMapAsync(IOnMapReadyCallback callback) => callback.OnMapReady(_map);
	}

	public partial class SupportMapFragment : AndroidX.Fragment.App.Fragment
	{
		private readonly GoogleMap _map = new GoogleMap();
		public SupportMapFragment() { }
		public static SupportMapFragment NewInstance() => new SupportMapFragment();
		public static SupportMapFragment NewInstance(GoogleMapOptions options) => new SupportMapFragment();
		public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new MapView(inflater.Context);
		public void GetMapAsync(IOnMapReadyCallback callback) => callback.OnMapReady(_map);
	}

	public sealed partial class GoogleMapOptions : Java.Lang.Object { }
}
