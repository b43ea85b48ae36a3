/*
 * An empty placeholder parameter; New returns a fresh instance on each access.
 */
namespace Solvonix.Core
{
    public class NullParam
    {
        public static NullParam New => new NullParam();
    }
}
