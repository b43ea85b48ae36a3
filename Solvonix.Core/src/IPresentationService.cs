/*
 * Declares one query that reports, as a bool, whether the curbside view is presented.
 */
namespace Solvonix.Core
{
    public interface IPresentationService
    {
        bool IsCurbsideViewPresented();
    }
}
