using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// Root of the cell_* and fragment_* XAML views (the Android layouts shown as Xamarin.Forms content).
    /// </summary>
    public class BaseContentView : ContentView
    {
    }
}
