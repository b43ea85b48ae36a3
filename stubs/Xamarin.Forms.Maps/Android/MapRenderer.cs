// Stand-in for the Android part of Xamarin.Forms.Maps (Xamarin.Forms.Maps.Android, not served): the renderer makes a
// map view for its Map element and hands the map to OnMapReady once the view gives it.
using Android.Content;
using Android.Gms.Maps;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms.Maps.Android
{
	public class MapRenderer : ViewRenderer<Map, MapView>, IOnMapReadyCallback
	{
		public MapRenderer(Context context) : base(context) { }

		protected GoogleMap NativeMap { get; private set; }

		protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null && Control == null)
			{
				var mapView = new MapView(Context);
				mapView.OnCreate(null);
				mapView.OnResume();
				SetNativeControl(mapView);
				mapView.GetMapAsync(this);
			}
		}

		void IOnMapReadyCallback.OnMapReady(GoogleMap map)
		{
			NativeMap = map;
			OnMapReady(map);
		}

		protected virtual void OnMapReady(GoogleMap map) { }
	}
}
