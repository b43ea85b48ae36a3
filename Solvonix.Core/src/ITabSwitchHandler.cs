/*
 * Lets a type react when its tab is displayed; it receives an untyped parameter.
 */
namespace Solvonix.Core
{
    public interface ITabSwitchHandler
    {
        void OnTabDisplayed(object parameter);
    }
}
