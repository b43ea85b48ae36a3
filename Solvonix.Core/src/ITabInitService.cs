/*
 * Holds a view model initializer callback that takes an object, a Type and a Tab. MainViewModel is
 * held through a WeakReference, so this reference alone does not keep that view model alive.
 */
using System;

namespace Solvonix.Core
{
    public interface ITabInitService
    {
        Action<object, Type, Tab> InitViewModel { get; set; }

        WeakReference<MainViewModel> MainViewModelRef { get; set; }
    }
}
