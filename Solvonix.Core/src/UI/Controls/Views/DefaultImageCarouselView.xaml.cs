/*
 * Implements a Xamarin.Forms image carousel that exposes its items, an image-selected command and
 * the current indicator position as bindable properties. Binding a non-empty item collection makes
 * ItemsChanged hand it to the inner CarouselView and reset the indicator to the first item. After
 * that, each position change in the carousel copies the current position into IndicatorPosition.
 */
using Solvonix.Core.UI.Entities.Models.Shop;

namespace Solvonix.Core.UI.Controls.Views {
	using System.Collections.ObjectModel;
	using System.Windows.Input;
	using Solvonix.Core.Entities.Extensions;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DefaultImageCarouselView {
		public DefaultImageCarouselView() {
			InitializeComponent();
		}

		#region Bindable Properties

		public static readonly BindableProperty CarouselItemsProperty = BindableProperty.Create(
			nameof(CarouselItems),
			typeof(ObservableCollection<CarouselItemDisplayModel>), typeof(DefaultImageCarouselView),
			propertyChanged: ItemsChanged);

		public ObservableCollection<CarouselItemDisplayModel> CarouselItems {
			get => (ObservableCollection<CarouselItemDisplayModel>) GetValue(CarouselItemsProperty);
			set => SetValue(CarouselItemsProperty, value);
		}

		// Main container's image selected command
		public static readonly BindableProperty CarouselImageSelectedProperty = BindableProperty.Create(
			nameof(CarouselImageSelected),
			typeof(ICommand), typeof(DefaultImageCarouselView));

		public ICommand CarouselImageSelected {
			get => (ICommand) GetValue(CarouselImageSelectedProperty);
			set => SetValue(CarouselImageSelectedProperty, value);
		}

		public static readonly BindableProperty IndicatorPositionProperty = BindableProperty.Create(
			nameof(IndicatorPosition), typeof(int),
			typeof(DefaultImageCarouselView));

		public int IndicatorPosition {
			get => (int) GetValue(IndicatorPositionProperty);
			set => SetValue(IndicatorPositionProperty, value);
		}

		#endregion

		#region Private Methods

		private static void ItemsChanged(BindableObject bindable, object oldValue, object newValue) {
			// Null or empty collections are ignored, so the previous ItemsSource and indicator
			// position stay as they were. For example, binding an empty collection after three
			// items leaves those three on screen.
			if (!(newValue is ObservableCollection<CarouselItemDisplayModel> carouselItemDisplayModels) ||
				carouselItemDisplayModels.IsEmpty()) return;

			if (!(bindable is DefaultImageCarouselView defaultImageCarouselView)) return;

			// The same collection instance is assigned, so later adds or removes in the
			// ObservableCollection appear in the carousel without rebinding.
			defaultImageCarouselView.CarouselView.ItemsSource = carouselItemDisplayModels;
			defaultImageCarouselView.IndicatorPosition = 0;
		}

		private void CarouselView_OnPositionChanged(object sender, PositionChangedEventArgs e) {
			if (e.IsNull() || sender.IsNull()) return;
			// Swiping from the first item to the second sets IndicatorPosition to 1.
			IndicatorPosition = e.CurrentPosition;
		}

		#endregion
	}
}
