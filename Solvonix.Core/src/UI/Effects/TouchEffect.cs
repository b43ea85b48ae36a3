/*
 * Declares the delegate type for handlers that receive TouchActionEventArgs.
 */
using Solvonix.Core.UI.Controls.Views.ImageCrop;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Effects
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
