using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Solvonix.Core.UI.Controls.Map
{
    /// <summary>
    /// The store locator map: it shows the pins of PinsSource and moves to MapSpan (or
    /// CurrentLocation, which the platform map also sets when the user moves it). The platform
    /// map runs the commands: camera moved (with a MapViewRegionChangedArgs), pin's detail tapped
    /// and pin selected.
    /// </summary>
    public class CustomMap : Xamarin.Forms.Maps.Map
    {
        /// <summary>
        /// Both span properties move the map. Because CurrentLocation is two-way, a value the
        /// platform map writes back also triggers MoveToRegion.
        /// </summary>
        public static readonly BindableProperty CurrentLocationProperty = BindableProperty.Create(nameof(CurrentLocation), typeof(MapSpan), typeof(CustomMap), null, BindingMode.TwoWay, propertyChanged: OnSpanChanged);
        public static readonly BindableProperty MapSpanProperty = BindableProperty.Create(nameof(MapSpan), typeof(MapSpan), typeof(CustomMap), null, propertyChanged: OnSpanChanged);
        public static readonly BindableProperty PinsSourceProperty = BindableProperty.Create(nameof(PinsSource), typeof(IEnumerable<CustomPin>), typeof(CustomMap), null, propertyChanged: OnPinsSourceChanged);
        /// <summary>
        /// The commands are only stored here; nothing in this class executes them.
        /// </summary>
        public static readonly BindableProperty MapViewCameraChangeCommandProperty = BindableProperty.Create(nameof(MapViewCameraChangeCommand), typeof(ICommand), typeof(CustomMap));
        public static readonly BindableProperty ShowDetailCommandProperty = BindableProperty.Create(nameof(ShowDetailCommand), typeof(ICommand), typeof(CustomMap));
        public static readonly BindableProperty AnnotationSelectedCommandProperty = BindableProperty.Create(nameof(AnnotationSelectedCommand), typeof(ICommand), typeof(CustomMap));

        public MapSpan CurrentLocation { get => (MapSpan)GetValue(CurrentLocationProperty); set => SetValue(CurrentLocationProperty, value); }
        public MapSpan MapSpan { get => (MapSpan)GetValue(MapSpanProperty); set => SetValue(MapSpanProperty, value); }
        public IEnumerable<CustomPin> PinsSource { get => (IEnumerable<CustomPin>)GetValue(PinsSourceProperty); set => SetValue(PinsSourceProperty, value); }
        public ICommand MapViewCameraChangeCommand { get => (ICommand)GetValue(MapViewCameraChangeCommandProperty); set => SetValue(MapViewCameraChangeCommandProperty, value); }
        public ICommand ShowDetailCommand { get => (ICommand)GetValue(ShowDetailCommandProperty); set => SetValue(ShowDetailCommandProperty, value); }
        public ICommand AnnotationSelectedCommand { get => (ICommand)GetValue(AnnotationSelectedCommandProperty); set => SetValue(AnnotationSelectedCommandProperty, value); }

        private static void OnSpanChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null span is ignored and the map stays where it is.
            if (newValue is MapSpan span)
                ((CustomMap)bindable).MoveToRegion(span);
        }

        private static void OnPinsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var map = (CustomMap)bindable;
            // The pins are cleared and refilled from the new sequence, and a null sequence leaves
            // no pins. Later changes to the same sequence are not picked up; only assigning
            // PinsSource again refreshes the pins.
            map.Pins.Clear();
            foreach (var pin in (IEnumerable<CustomPin>)newValue ?? new CustomPin[0])
                map.Pins.Add(pin);
        }
    }
}
