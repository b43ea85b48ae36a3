/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Solvonix.Droid
{
    public class FontTypefaceSpan
    {
        public FontTypefaceSpan()
        {
        }
    }
}
