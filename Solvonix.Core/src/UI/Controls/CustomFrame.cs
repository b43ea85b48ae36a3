using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls
{
    /// <summary>
    /// A Frame whose border width can be set (1 when not set); the platform draws the border.
    /// </summary>
    public class CustomFrame : Frame
    {
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(CustomFrame), 1f);

        public float BorderWidth
        {
            get => (float)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }
    }
}
