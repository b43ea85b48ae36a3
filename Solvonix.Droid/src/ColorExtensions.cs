namespace Solvonix.Droid
{
    /// <summary>
    /// Converts the shared colours (System.Drawing.Color, as in Solvonix.Core.Colors) to Android colours.
    /// </summary>
    public static class ColorExtensions
    {
        public static Android.Graphics.Color ToUIColor(this System.Drawing.Color color)
        {
            return new Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }
}
