using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls
{
    /// <summary>
    /// One dot per item of ItemsSource under a carousel; the dot at Position shows
    /// SelectedImageSource and the others UnselectedImageSource.
    /// </summary>
    public class CarouselIndicators : StackLayout
    {
        /// <summary>
        /// Every property below rebuilds all the dots when it changes. Only assigning a new
        /// ItemsSource counts: items added to the same collection are not seen.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselIndicators), null, propertyChanged: Rebuild);
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselIndicators), 0, propertyChanged: Rebuild);
        public static readonly BindableProperty SelectedImageSourceProperty = BindableProperty.Create(nameof(SelectedImageSource), typeof(ImageSource), typeof(CarouselIndicators), null, propertyChanged: Rebuild);
        public static readonly BindableProperty UnselectedImageSourceProperty = BindableProperty.Create(nameof(UnselectedImageSource), typeof(ImageSource), typeof(CarouselIndicators), null, propertyChanged: Rebuild);
        public static readonly BindableProperty IndicatorWidthProperty = BindableProperty.Create(nameof(IndicatorWidth), typeof(double), typeof(CarouselIndicators), 8d, propertyChanged: Rebuild);
        public static readonly BindableProperty IndicatorHeightProperty = BindableProperty.Create(nameof(IndicatorHeight), typeof(double), typeof(CarouselIndicators), 8d, propertyChanged: Rebuild);

        /// <summary>
        /// The dots run in a horizontal row, centered under the carousel.
        /// </summary>
        public CarouselIndicators()
        {
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.Center;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public ImageSource SelectedImageSource { get => (ImageSource)GetValue(SelectedImageSourceProperty); set => SetValue(SelectedImageSourceProperty, value); }
        public ImageSource UnselectedImageSource { get => (ImageSource)GetValue(UnselectedImageSourceProperty); set => SetValue(UnselectedImageSourceProperty, value); }
        public double IndicatorWidth { get => (double)GetValue(IndicatorWidthProperty); set => SetValue(IndicatorWidthProperty, value); }
        public double IndicatorHeight { get => (double)GetValue(IndicatorHeightProperty); set => SetValue(IndicatorHeightProperty, value); }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue)
        {
            var indicators = (CarouselIndicators)bindable;
            // ItemsSource is non-generic, so it is cast and fully enumerated just to count it; a
            // null source gives no dots.
            var count = indicators.ItemsSource?.Cast<object>().Count() ?? 0;
            // All images are recreated on every change, including a change of Position alone.
            indicators.Children.Clear();
            for (var i = 0; i < count; i++)
            {
                // A Position outside 0 to count - 1 leaves every dot unselected.
                indicators.Children.Add(new Image
                {
                    Source = i == indicators.Position ? indicators.SelectedImageSource : indicators.UnselectedImageSource,
                    WidthRequest = indicators.IndicatorWidth,
                    HeightRequest = indicators.IndicatorHeight
                });
            }
        }
    }
}
