using System.Collections.Generic;
using Android.Content.Res;
using Android.Graphics;

namespace Solvonix.Droid
{
    /// <summary>
    /// Typefaces of the app's font assets, each created once and shared by the views that name it.
    /// </summary>
    public static class FontManager
    {
        static readonly Dictionary<string, Typeface> Fonts = new Dictionary<string, Typeface>();

        public static Typeface GetFont(string asset, AssetManager assets)
        {
            lock (Fonts)
            {
                if (!Fonts.TryGetValue(asset, out var typeface))
                {
                    typeface = Typeface.CreateFromAsset(assets, asset);
                    Fonts[asset] = typeface;
                }
                return typeface;
            }
        }
    }
}
