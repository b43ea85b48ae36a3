/*
 * Holds brand constants in two nested groups: font face names in Common and packed RGB colour
 * integers in ColorsAug2020. Everything is const, so values are compiled into the code that reads
 * them, and changing one means rebuilding those callers.
 */
namespace Solvonix.Core
{
    public class BrandConstants
    {
        public class Common
        {
            /// <summary>
            /// Each public font name below is this prefix followed by a weight or style suffix,
            /// such as Bold or BoldItalic.
            /// </summary>
            private const string DefaultBaseFontName = "SolvonixCircularTT-";

            public const string DefaultBoldFont = "SolvonixCircularTT-Bold";
            public const string DefaultFont = "SolvonixCircularTT-Regular";
            public const string DefaultItalicFont = "SolvonixCircularTT-Italic";
            public const string DefaultBookFont = "SolvonixCircularTT-Book";
            public const string DefaultBoldItalic = "SolvonixCircularTT-BoldItalic";
            
        }

        /// <summary>
        /// Colours stored as packed RGB integers in the form 0xRRGGBB. For example, 0x001952 has
        /// red 0x00, green 0x19 and blue 0x52, which matches SolvonixNewBlue (0, 25, 82) in Colors.
        /// </summary>
        public class ColorsAug2020
        {
            public const int Clear = 0x11111100;
            public const int White = 0xFFFFFF;
            /// <summary>
            /// Yellow unpacks to red 255, green 211, blue 5, the same triple as SolvonixNewYellow
            /// in Colors. Orange likewise unpacks to 249, 205, 133, matching SolvonixNewOrange.
            /// </summary>
            public const int Yellow = 0xffd305;
            public const int SolvonixBlue = 0x001952;
            public const int Charcoal = 0x333333;
            public const int DarkGrey = 0x656565;
            public const int Orange = 0XF9CD85;
            public const int LightBlue = 0Xb9f5ff;
            public const int BlueTint = 0Xe8fafe;
            public const int Chalk = 0Xf2f2f2;
            public const int ErrorRed = 0Xe02924;
            public const int SuccessGreen = 0X007500;
            public const int BurntOrange = 0Xb85300;
            public const int LightGrey = 0xe6e6e6;
            public const int LightGreen = 0xA6F5CC;
            public const int DisabledGray = 0xD3D2D2;
            public const int DisabledButtonGray = 0xcccccc;
            public const int ProgressGreen = 0x06FF86;
            public const int SearchPlaceholderGray = 0xA9A9A9;
            public const int YellowBrown = 0x986003;
        }
    }
}
