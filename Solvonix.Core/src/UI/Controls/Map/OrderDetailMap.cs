/*
 * A Xamarin.Forms map for showing an order's details, which opens on a fixed starting span. It
 * exposes destination, delivery-person and store locations, a pin image and a command as bindable
 * properties. Each value lives in the bindable property store, so bindings and the CLR wrappers
 * read and write the same state. Every property defaults to two-way binding.
 */
using System.Windows.Input;
using Solvonix.Core.Entities.Models.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Solvonix.Core.UI.Controls.Map
{
	public class OrderDetailMap : Xamarin.Forms.Maps.Map
	{
		/// <summary>
		/// Static, so every instance starts from one shared span: a 300-mile radius around this
		/// position, handed to the base constructor.
		/// </summary>
		private static MapSpan span = MapSpan.FromCenterAndRadius(
			 new Position(39.5, -98.35), Distance.FromMiles(300));

		public static readonly BindableProperty DestinationLocationProperty =
			BindableProperty.Create(nameof(DestinationLocation), typeof(decimal[]), typeof(OrderDetailMap), default(decimal[]), BindingMode.TwoWay);

		public static readonly BindableProperty DeliveryPersonLocationProperty =
			BindableProperty.Create(nameof(DeliveryPersonLocation), typeof(decimal[]), typeof(OrderDetailMap), default(decimal[]), BindingMode.TwoWay);

		public static readonly BindableProperty StoreLocationProperty =
			BindableProperty.Create(nameof(StoreLocation), typeof(Coordinates), typeof(OrderDetailMap), null, BindingMode.TwoWay);

		public static readonly BindableProperty PinImageProperty =
			BindableProperty.Create(nameof(PinImage), typeof(string), typeof(OrderDetailMap), default(string), BindingMode.TwoWay);

		/// <summary>
		/// Has no CLR wrapper in this class, so it is set and read through bindings or GetValue and
		/// SetValue.
		/// </summary>
		public static readonly BindableProperty MapAnnotationClickedProperty =
			BindableProperty.Create("MapAnnotationClicked", typeof(ICommand), typeof(OrderDetailMap), default(ICommand), BindingMode.TwoWay);

		public OrderDetailMap()
			: base(span)
		{
		}

		public decimal[] DestinationLocation
		{
			get { return (decimal[])GetValue(DestinationLocationProperty); }
			set { SetValue(DestinationLocationProperty, value); }
		}

		public decimal[] DeliveryPersonLocation
		{
			get { return (decimal[])GetValue(DeliveryPersonLocationProperty); }
			set { SetValue(DeliveryPersonLocationProperty, value); }
		}

		public Coordinates StoreLocation
		{
			get { return (Coordinates)GetValue(StoreLocationProperty); }
			set { SetValue(StoreLocationProperty, value); }
		}

		public string PinImage
		{
			get { return (string)GetValue(PinImageProperty); }
			set { SetValue(PinImageProperty, value); }
		}
	}
}
