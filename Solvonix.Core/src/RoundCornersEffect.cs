/*
 * Adds or removes a platform round-corners effect on a view according to an attached CornerRadius
 * property. Setting the property runs the change handler, which adds the effect when the radius
 * becomes positive and removes it when the radius goes back to zero.
 */
using System.Linq;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class RoundCornersEffect : RoutingEffect
    {
        /// <summary>
        /// This string is the resolution id under which the platform effect must be exported for it
        /// to be found.
        /// </summary>
        public RoundCornersEffect() : base("Solvonix.RoundCornersEffect")
        {
        }

        /// <summary>
        /// The default value is 0, so views carry no effect until a positive radius is set.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(int), typeof(RoundCornersEffect), 0, BindingMode.OneWay, null, OnCornerRadiusChanged);
        public static int GetCornerRadius(BindableObject view)
        {
            return (int)view.GetValue(CornerRadiusProperty);
        }
        public static void SetCornerRadius(BindableObject view, int value)
        {
            view.SetValue(CornerRadiusProperty, value);
        }
        static void OnCornerRadiusChanged(BindableObject bindable, object oldValue, object newValue)
        {

            // Bindables that are not a View have no Effects collection, so they are ignored.
            if (!(bindable is View view)) return;

            var cornerRadius = (int)newValue;
            var effect = view.Effects.OfType<RoundCornersEffect>().FirstOrDefault();


            // Only one effect is kept per view, so changing the radius from 5 to 10 finds the
            // existing effect and adds nothing.
            if (cornerRadius > 0 && effect == null)
            {
                view.Effects.Add(new RoundCornersEffect());
            }

            // A negative radius matches neither branch, so whatever effect is present is left as
            // it is.
            if (cornerRadius == 0 && effect != null)
            {
                view.Effects.Remove(effect);
            }
        }
    }
}
