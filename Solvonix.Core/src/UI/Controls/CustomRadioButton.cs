using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls
{
    /// <summary>
    /// The app's radio button; the platform renderer gives it the app's look.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
    }
}
