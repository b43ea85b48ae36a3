/*
 * Gender choices; Unspecified aliases Unknown, so both are the zero default.
 */
namespace Solvonix.DataObjects
{
    public enum Gender
    {
        Unknown,
        Unspecified = Unknown,
        Male,
        Female
    }
}
