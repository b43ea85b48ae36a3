/*
 * Holds a callback for initialising tab view models and a weak reference to the main view model,
 * so that holding it does not keep that view model alive.
 */
using System;

namespace Solvonix.Core
{
    public class TabInitService : ITabInitService
    {
        private System.WeakReference<MainViewModel> _MainViewModelRef;

        public Action<object, Type, Tab> InitViewModel { get; set; }
     

        public System.WeakReference<MainViewModel> MainViewModelRef
        {
            get => _MainViewModelRef;
            set => _MainViewModelRef = value;
        }
    }
}
