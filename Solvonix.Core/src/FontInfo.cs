/*
 * Holds an optional font size and a bold flag; the two helpers fall back to 17 or 15 when no size
 * is set.
 */
namespace Solvonix.Core
{
    public class FontInfo
    {
        public int? Size { get; set; }

        public bool IsBold { get; set; }

        public int SizeOrDefaultLarge 
        {
            get
            {
                return Size ?? 17;
            }
        }

        public int SizeOrDefaultMedium
        {
            get
            {
                return Size ?? 15;
            }
        }
    }
}
