/*
 * Reports which Tab is the current one.
 */
namespace Solvonix.Core
{
    public interface ITabService
    {
        Tab GetCurrentTab();
    }
}
