using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.ProgressBars
{
    /// <summary>
    /// A progress bar (Progress from 0 to 1) that the platform renderer draws as a ring.
    /// </summary>
    public class CircularProgressBar : ProgressBar
    {
    }
}
