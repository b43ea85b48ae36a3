/*
 * Shows a five-star rating as SVG images loaded from embedded resources in this control's own
 * assembly. Setting Rating fires a change callback that first sets every star to the empty image,
 * then queues work on the main thread to fill whole stars and one half star for any fractional
 * part. IsEditable is a bindable flag that defaults to true.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingsView : ContentView
    {
        /// <summary>
        /// Each image name is this prefix plus a file name, which is the form used to look up
        /// embedded resources.
        /// </summary>
        private static string DefaultIconUrl = "Solvonix.Core.UI.Resources.Images.";
        private static string EmtpyRatingImage = DefaultIconUrl + "StarIcon.svg";
        private static string FilledRatingImage = DefaultIconUrl + "StarsRatingFilled.svg";
        private static string HalfFilledImage = DefaultIconUrl + "StarsRatingHalf.svg";

        public RatingsView()
        {
            InitializeComponent();
        }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable),
            typeof(bool), typeof(RatingsView), true, BindingMode.OneWay, null, null);

        public double Rating
        {
            get { return (double)GetValue(RatingProperty); }
            set { SetValue(RatingProperty, value); }
        }

        public static readonly BindableProperty RatingProperty = BindableProperty.Create(nameof(Rating),
            typeof(double), typeof(RatingsView), 0.0, BindingMode.OneWay, null, RatingPropertyChanged);

        /// <summary>
        /// Runs only for RatingsView instances; any other bindable is ignored.
        /// </summary>
        private static void RatingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is RatingsView control)) return;

            control.Rating = (double)newValue;
            SetRating((double)newValue, control);
        }

        private static void SetRating(double newValue, RatingsView control)
        {
            // The count of whole stars to fill, for example 3 for a rating of 3.5.
            var floorRating = (int)Math.Floor(newValue);

            var stars = new List<FFImageLoading.Svg.Forms.SvgCachedImage>
            {
                control.Star1,
                control.Star2,
                control.Star3,
                control.Star4,
                control.Star5
            };

            foreach (var item in stars)
            {
                item.Source = null;
            }

            foreach (var item in stars)
            {
                item.Source = FFImageLoading.Svg.Forms.SvgImageSource.FromResource(EmtpyRatingImage, typeof(RatingsView).GetTypeInfo().Assembly, width: 25, height: 25);
            }

            // The empty images are set at once, while filling happens later on the main thread, so
            // the filled images are written after the reset.
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                for (var i = 0; i < floorRating; i++)
                {
                    var svg = FFImageLoading.Svg.Forms.SvgImageSource.FromResource(FilledRatingImage, typeof(RatingsView).GetTypeInfo().Assembly, width: 25, height: 25);
                    stars[i].Source = svg;
                }

                // Any fraction, not only .5, adds a half star: 3.2 fills stars one to three and
                // half-fills the fourth.
                var hasHalf = newValue - floorRating;
                if (!(hasHalf > 0)) return;

                var halfSvg = FFImageLoading.Svg.Forms.SvgImageSource.FromResource(HalfFilledImage, typeof(RatingsView).GetTypeInfo().Assembly, width: 25, height: 25);
                // The half star goes right after the last full star, at index floorRating.
                stars[floorRating].Source = halfSvg;
            });
        }
    }
}
