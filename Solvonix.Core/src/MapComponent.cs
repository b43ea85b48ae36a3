/*
 * Extends the Xamarin.Forms Maps control with bindable properties for location tracking, the
 * current location, two commands and an item source, and starts every instance on one fixed wide
 * region. Each property is a plain wrapper over GetValue and SetValue, and the class neither acts
 * on the values nor raises the commands itself. The tracking flag and the location bind two-way,
 * so changes made through the map can flow back to a bound view model, while the commands and the
 * item source flow in only.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Solvonix.Core
{
    public class MapComponent : Map
    {
        public static readonly BindableProperty IsLocationEnabledProperty =
        BindableProperty.Create(
            propertyName: nameof(IsLocationEnabled),
            returnType: typeof(bool),
            declaringType: typeof(MapComponent),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty CurrentLocationProperty =
        BindableProperty.Create(
            propertyName: nameof(CurrentLocation),
            returnType: typeof(Location),
            declaringType: typeof(MapComponent),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty MapAnnotationClickedProperty =
        BindableProperty.Create(
            propertyName: nameof(MapAnnotationClicked),
            returnType: typeof(ICommand),
            declaringType: typeof(MapComponent),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MapViewCameraChangeCommandProperty =
        BindableProperty.Create(
        propertyName: nameof(MapViewCameraChangeCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(MapComponent),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Untyped IEnumerable with one-way binding: any collection can be bound, and the default
        /// is null.
        /// </summary>
        public static readonly BindableProperty MapItemSourceProperty =
        BindableProperty.Create(
            propertyName: nameof(MapItemSource),
            returnType: typeof(IEnumerable),
            declaringType: typeof(MapComponent),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Static, so it is built once from a fixed centre and a 2000-mile radius and shared by
        /// every instance as the starting region.
        /// </summary>
        private static MapSpan span = MapSpan.FromCenterAndRadius(new Position(39.50, -98.35), Distance.FromMiles(2000));

        public bool IsLocationEnabled
        {
            get => (bool)GetValue(IsLocationEnabledProperty);
            set => SetValue(IsLocationEnabledProperty, value);
        }

        public Location CurrentLocation
        {
            get => (Location)GetValue(CurrentLocationProperty);
            set => SetValue(CurrentLocationProperty, value);
        }

        public ICommand MapAnnotationClicked
        {
            get => (ICommand)GetValue(MapAnnotationClickedProperty);
            set => SetValue(MapAnnotationClickedProperty, value);
        }

        public ICommand MapViewCameraChangeCommand
        {
            get => (ICommand)GetValue(MapViewCameraChangeCommandProperty);
            set => SetValue(MapViewCameraChangeCommandProperty, value);
        }

        public IEnumerable MapItemSource
        {
            get => (IEnumerable)GetValue(MapItemSourceProperty);
            set => SetValue(MapItemSourceProperty, value);
        }

        /// <summary>
        /// Hands the shared span to the base constructor, so the initial visible region is set
        /// before any binding is applied.
        /// </summary>
        public MapComponent() : base(span)
        {
           
        }
     
    }
}
