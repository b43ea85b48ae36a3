/*
 * Shows a rating as five star images, each empty, half or filled, and lets a tap on a star set
 * that rating. The bindable Rating property's change callback passes the new value to SetRating,
 * which scales it, rounds it to the nearest half star and picks the image for each of the five
 * stars. Tapping a star reads the number stored as the command parameter of that star's first
 * gesture recognizer and writes it to Rating, which runs the same callback. IsEditable gates only
 * this tap path, not ratings set from code or a binding.
 */
using System;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class RatingsLayout : ContentView
    {
        /// <summary>
        /// Prefix for every star image: each Source is this prefix joined with a file name, so
        /// moving the embedded images means changing the prefix here and the file names used in the
        /// constructor and SetRating.
        /// </summary>
        private static string ImagePath = "resource://SolvonixFormsMigrationPOC.Resources.Drawable.";

        /// <summary>
        /// Defaults to true, so a new control accepts taps until a binding or setter turns them
        /// off; two-way binding lets a value changed on the control flow back to its source.
        /// </summary>
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(RatingsLayout), true, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to 0, matching the empty stars set in the constructor; the change callback
        /// redraws the stars when the stored value changes, and two-way binding sends tapped
        /// ratings back to the bound source.
        /// </summary>
        public static readonly BindableProperty RatingProperty = BindableProperty.Create(nameof(Rating), typeof(double), typeof(RatingsLayout), 0d, BindingMode.TwoWay, propertyChanged: RatingPropertyChanged);

        public RatingsLayout()
        {
            // Must run first, because the XAML-generated code creates Star1 to Star5 and they are
            // null until it runs.
            InitializeComponent();
            // The constructor draws the zero rating itself, since the change callback is not
            // raised for the property's default value.
            Star1.Source = ImagePath + "ic_reviewstars_empty.svg";
            Star2.Source = ImagePath + "ic_reviewstars_empty.svg";
            Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
            Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
            Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
        }

        /// <summary>
        /// Gets/Sets EditRating property for which user can update rating
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Gets/Sets Rating Value
        /// </summary>
        public double Rating
        {
            get { return (double)GetValue(RatingProperty); }
            set { SetValue(RatingProperty, value); }
        }

        /// <summary>
        /// Invokes on rating value changed
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void RatingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as RatingsLayout;
            control.Rating = (double)newValue;
            if (control != null)
            {
                // The incoming value, not a re-read of the property, drives the redraw.
                SetRating((double)newValue, control);
            }
        }
        /// <summary>
        /// Sets rating value
        /// </summary>
        /// <param name="newValue"></param>
        /// <param name="control"></param>
        private static void SetRating(double newValue, RatingsLayout control)
        {
            //Divided by 2 for displaying only value out of 5
            newValue = newValue > 5 ? newValue / 2 : newValue;
            // Doubling, rounding and halving snaps the value to the nearest multiple of 0.5, with
            // exact quarter points rounding up: 2.25 gives 4.5, then 5, then 2.5, while 2.2 gives
            // 4.4, then 4, then 2. With the halving above, 7.3 becomes 3.65, doubles to 7.3,
            // rounds to 7 and ends as 3.5.
            newValue = (Math.Round((newValue * 2), MidpointRounding.AwayFromZero) / 2);
            // The switch compares exact doubles. A whole number n picks the case with n filled
            // stars, and a value n.5 lands in the group that lists n.5, giving n filled stars
            // followed by one half star.
            switch (newValue)
            {
                case 0:
                    control.Star1.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 0.1:
                case 0.2:
                case 0.3:
                case 0.4:
                case 0.5:
                case 0.6:
                case 0.7:
                case 0.8:
                case 0.9:
                    // For example, a rating of 0.5 reaches this group and shows the first star as
                    // half and the other four as empty.
                    control.Star1.Source = ImagePath + "ic_reviewstars_half.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 1:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 1.1:
                case 1.2:
                case 1.3:
                case 1.4:
                case 1.5:
                case 1.6:
                case 1.7:
                case 1.8:
                case 1.9:
                    // For example, 1.5 shows one filled star, one half star and three empty ones.
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_half.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 2:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 2.1:
                case 2.2:
                case 2.3:
                case 2.4:
                case 2.5:
                case 2.6:
                case 2.7:
                case 2.8:
                case 2.9:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_half.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 3:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 3.1:
                case 3.2:
                case 3.3:
                case 3.4:
                case 3.5:
                case 3.6:
                case 3.7:
                case 3.8:
                case 3.9:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_half.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 4:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
                case 4.1:
                case 4.2:
                case 4.3:
                case 4.4:
                case 4.5:
                case 4.6:
                case 4.7:
                case 4.8:
                case 4.9:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_half.svg";
                    break;
                // Five is the top of the scale; every star is filled.
                case 5:
                    control.Star1.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_filled.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_filled.svg";
                    break;
                // A value outside 0 to 5 after scaling falls through to here and shows all five
                // stars empty instead of throwing. This covers a negative rating, and also one
                // above 10, since 12 halves only to 6.
                default:
                    control.Star1.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star2.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star3.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star4.Source = ImagePath + "ic_reviewstars_empty.svg";
                    control.Star5.Source = ImagePath + "ic_reviewstars_empty.svg";
                    break;
            }
        }

        /// <summary>
        /// Invokes on any of the rating star tapped
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tapped_RatingBar(object sender, EventArgs e)
        {
            //Do not update rating when control is disabled
            if (IsEditable == false)
            {
                // Tapped ratings are ignored while the control is read-only; setting Rating from
                // code or a binding still redraws the stars.
                return;
            }

            // Expects the tapped view's first gesture recognizer to be a TapGestureRecognizer; the
            // cast throws if the view has no recognizers or another kind comes first. The rating
            // value comes from that recognizer's CommandParameter, so each star carries its own
            // value there.
            var tappedGestureCommandParameter = ((TapGestureRecognizer)((View)sender).GestureRecognizers[0]).CommandParameter;
            Rating = Convert.ToDouble(tappedGestureCommandParameter);
        }
    }
}
