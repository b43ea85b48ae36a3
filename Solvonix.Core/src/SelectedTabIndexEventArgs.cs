using System;

namespace Solvonix.Core
{
    /// <summary>
    /// Carries a tab index that is fixed once the args are constructed.
    /// </summary>
    public class SelectedTabIndexEventArgs : EventArgs
    {
        public SelectedTabIndexEventArgs(int selectedTabIndex)
        {
            SelectedTabIndex = selectedTabIndex;
        }

        public int SelectedTabIndex { get; }
    }
}
