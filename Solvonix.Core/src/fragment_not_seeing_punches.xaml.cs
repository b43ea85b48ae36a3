/*
 * Pairs XAML markup with a BaseContentView subclass that holds no logic.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_not_seeing_punches : BaseContentView
    {
        public fragment_not_seeing_punches()
        {
            // The generated method builds the controls declared in XAML.
            InitializeComponent(); 
        }
    }
}
