/*
 * Describes a page with appearing and disappearing commands, an untyped model and a dispose call.
 * The generic form narrows Model to a NavigatingViewModel subtype.
 */
using Solvonix.Core.UI.Entities.PageModels;
using System.Windows.Input;

namespace Solvonix.Core.UI.Entities.Interfaces
{
    public interface IBaseAppView
    {
        ICommand AppearingCommand { get; set; }
        ICommand DisappearingCommand { get; set; }
        object Model { get; }

        void DisposePage();
    }

    public interface IBaseAppView<T> : IBaseAppView
        where T : NavigatingViewModel
    {
        new T Model { get; }
    }
}
