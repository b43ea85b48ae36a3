/*
 * Reports whether to scroll and a numeric scroll value.
 */
namespace Solvonix.Core
{
    public class WebEventScrollResult
    {
        public bool ShouldScroll { get; set; }
        public double Value { get; set; }
    }
}
