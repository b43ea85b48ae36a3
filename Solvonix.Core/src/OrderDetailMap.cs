/*
 * Extends the Xamarin.Forms Maps control with one-way bindable inputs for an order's destination,
 * the delivery person's position, the store's coordinates, a pin image name and an annotation
 * command. The destination and delivery positions are raw decimal arrays, while the store uses a
 * Coordinates object, so readers deal with two position shapes. Values are only stored through
 * GetValue and SetValue, and every instance opens on a fixed 300-mile region.
 */
using System.Windows.Input;
using Solvonix.DataObjects;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Solvonix.Core
{
    public class OrderDetailMap : Map
	{
        /// <summary>
        /// The array is stored as given, with no length or order check here; the null default means
        /// no position has been bound yet.
        /// </summary>
        public static readonly BindableProperty DestinationLocationProperty =
            BindableProperty.Create(
            propertyName: nameof(DestinationLocation),
            returnType: typeof(decimal[]),
            declaringType: typeof(OrderDetailMap),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty DeliveryPersonLocationProperty =
            BindableProperty.Create(
            propertyName: nameof(DeliveryPersonLocation),
            returnType: typeof(decimal[]),
            declaringType: typeof(OrderDetailMap),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty StoreLocationProperty =
            BindableProperty.Create(
            propertyName: nameof(StoreLocation),
            returnType: typeof(Coordinates),
            declaringType: typeof(OrderDetailMap),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PinImageProperty =
             BindableProperty.Create(
                propertyName: nameof(PinImage),
                returnType: typeof(string),
                declaringType: typeof(OrderDetailMap),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MapAnnotationClickedProperty =
        BindableProperty.Create(
            propertyName: "MapAnnotationClicked",
            returnType: typeof(ICommand),
            declaringType: typeof(MapComponent),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Built once from a fixed centre and a 300-mile radius; every instance passes it to the
        /// base constructor, so each map opens on this region until it is moved.
        /// </summary>
        private static MapSpan span = MapSpan.FromCenterAndRadius(new Position(39.50, -98.35), Distance.FromMiles(300));

        public decimal[] DestinationLocation
        {
            get => (decimal[])GetValue(DestinationLocationProperty);
            set => SetValue(DestinationLocationProperty, value);
        }

        public decimal[] DeliveryPersonLocation
        {
            get => (decimal[])GetValue(DeliveryPersonLocationProperty);
            set => SetValue(DeliveryPersonLocationProperty, value);
        }

        public Coordinates StoreLocation
        {
            get => (Coordinates)GetValue(StoreLocationProperty);
            set => SetValue(StoreLocationProperty, value);
        }

        /// <summary>
        /// An image reference held as a string, null by default.
        /// </summary>
        public string PinImage
        {
            get => (string)GetValue(PinImageProperty);
            set => SetValue(PinImageProperty, value);
        }

        public OrderDetailMap() :  base(span)
        {
            
        }
    }
}
