using System;

namespace Solvonix.Core.UI.Effects
{
    /// <summary>
    /// The argument of TouchActionEventHandler; no member of it is read in this version.
    /// </summary>
    public class TouchActionEventArgs : EventArgs
    {
    }
}
