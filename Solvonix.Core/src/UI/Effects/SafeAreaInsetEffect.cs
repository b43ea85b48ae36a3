using Xamarin.Forms;

namespace Solvonix.Core.UI.Effects
{
    /// <summary>
    /// Keeps an element's content inside the screen's safe area; the platform effect does the
    /// work.
    /// </summary>
    public class SafeAreaInsetEffect : RoutingEffect
    {
        public SafeAreaInsetEffect() : base("Solvonix.SafeAreaInsetEffect")
        {
        }
    }
}
