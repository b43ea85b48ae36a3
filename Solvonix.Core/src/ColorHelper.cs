/*
 * Parses CSS-style hex colour strings with or without a leading '#', in 3, 4, 6 or 8 digit forms.
 * Empty, null or other-length input returns black. Non-hex characters make int.Parse throw
 * FormatException.
 */
using System;
using MvvmCross.Localization;
using System.Globalization;
using System.Drawing;

namespace Solvonix.Core
{
    public class ColorHelper
    {
        public static Color ParseHexString(string value, bool assumeArgb)
        {
            if (string.IsNullOrEmpty(value)) return Color.Black;
            // Every leading '#' is removed, so "##fff" parses like "fff", and "#" alone falls to
            // the empty check below.
            value = value.TrimStart('#');
            if (value.Length == 0) return Color.Black;
            switch (value.Length)
            {
                case 3:
                    return Parse3DigitColor(value);
                case 4:
                    // For four digits, assumeArgb decides whether alpha is the first digit or the
                    // last. "8F00" is alpha 0x88 when assumeArgb is true, and red 0x88 with alpha
                    // 0x00 when it is false.
                    return assumeArgb ? Parse4DigitARBGColor(value) : Parse4DigitRBGAColor(value);
                case 6:
                    return Parse6DigitColor(value);
                case 8:
                    return assumeArgb ? Parse8DigitARGBColor(value) : Parse8DigitRGBAColor(value);
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Expands one hex digit to a byte by repeating it, so 0xA becomes 0xAA (170). The mask
        /// keeps only the low four bits.
        /// </summary>
        private static int UpByte(int input)
        {
            var less = input & 0x0f;
            return less << 4 | less;
        }

        /// <summary>
        /// The three-argument FromArgb gives full alpha. "369" becomes (0x33, 0x66, 0x99), which is
        /// (51, 102, 153).
        /// </summary>
        private static Color Parse3DigitColor(string value)
        {
            int rr = int.Parse(value.Substring(0, 1), NumberStyles.HexNumber);
            int gg = int.Parse(value.Substring(1, 1), NumberStyles.HexNumber);
            int bb = int.Parse(value.Substring(2, 1), NumberStyles.HexNumber);
            return Color.FromArgb(UpByte(rr), UpByte(gg), UpByte(bb));
        }

        private static Color Parse6DigitColor(string value)
        {
            // Prefixing "FF" makes the colour opaque. "FF336699" parsed as hex fills all 32 bits,
            // giving a negative int that FromArgb reads as the packed ARGB value.
            var fullColor = "FF" + value;
            return Color.FromArgb(int.Parse(fullColor, NumberStyles.HexNumber));
        }

        /// <summary>
        /// Digit order is alpha, red, green, blue, each expanded by UpByte.
        /// </summary>
        private static Color Parse4DigitARBGColor(string value)
        {
            int aa = int.Parse(value.Substring(0, 1), NumberStyles.HexNumber);
            int rr = int.Parse(value.Substring(1, 1), NumberStyles.HexNumber);
            int gg = int.Parse(value.Substring(2, 1), NumberStyles.HexNumber);
            int bb = int.Parse(value.Substring(3, 1), NumberStyles.HexNumber);
            return Color.FromArgb(UpByte(aa), UpByte(rr), UpByte(gg), UpByte(bb));
        }

        /// <summary>
        /// Digit order is red, green, blue, alpha. Alpha is still passed first, because FromArgb
        /// takes its arguments in ARGB order.
        /// </summary>
        private static Color Parse4DigitRBGAColor(string value)
        {
            int rr = int.Parse(value.Substring(0, 1), NumberStyles.HexNumber);
            int gg = int.Parse(value.Substring(1, 1), NumberStyles.HexNumber);
            int bb = int.Parse(value.Substring(2, 1), NumberStyles.HexNumber);
            int aa = int.Parse(value.Substring(3, 1), NumberStyles.HexNumber);
            return Color.FromArgb(UpByte(aa), UpByte(rr), UpByte(gg), UpByte(bb));
        }

        /// <summary>
        /// Each pair of digits is one byte, in alpha, red, green, blue order, so no expansion is
        /// needed.
        /// </summary>
        private static Color Parse8DigitARGBColor(string value)
        {
            int aa = int.Parse(value.Substring(0, 2), NumberStyles.HexNumber);
            int rr = int.Parse(value.Substring(2, 2), NumberStyles.HexNumber);
            int gg = int.Parse(value.Substring(4, 2), NumberStyles.HexNumber);
            int bb = int.Parse(value.Substring(6, 2), NumberStyles.HexNumber);
            return Color.FromArgb(aa, rr, gg, bb);
        }

        /// <summary>
        /// Pairs are read in red, green, blue, alpha order and then reordered into FromArgb's ARGB
        /// argument order.
        /// </summary>
        private static Color Parse8DigitRGBAColor(string value)
        {
            int rr = int.Parse(value.Substring(0, 2), NumberStyles.HexNumber);
            int gg = int.Parse(value.Substring(2, 2), NumberStyles.HexNumber);
            int bb = int.Parse(value.Substring(4, 2), NumberStyles.HexNumber);
            int aa = int.Parse(value.Substring(6, 2), NumberStyles.HexNumber);
            return Color.FromArgb(aa, rr, gg, bb);
        }
    }
}
