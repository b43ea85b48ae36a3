using System.Linq;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Effects
{
    /// <summary>
    /// Rounds an element's corners: setting CornerRadius on an element attaches the effect, and
    /// the platform effect clips the corners.
    /// </summary>
    public class RoundCornersEffect : RoutingEffect
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(int), typeof(RoundCornersEffect), 0, propertyChanged: OnCornerRadiusChanged);

        public RoundCornersEffect() : base("Solvonix.RoundCornersEffect")
        {
        }

        public static int GetCornerRadius(BindableObject view) => (int)view.GetValue(CornerRadiusProperty);

        public static void SetCornerRadius(BindableObject view, int value) => view.SetValue(CornerRadiusProperty, value);

        private static void OnCornerRadiusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Element element && !element.Effects.OfType<RoundCornersEffect>().Any())
                element.Effects.Add(new RoundCornersEffect());
        }
    }
}
