/*
 * Names font weights, from bold down to regular.
 */
namespace Solvonix.Core
{
    public enum TextStyle
    {
        Bold,
        SemiBold,
        Medium,
        Regular,
    }
}
