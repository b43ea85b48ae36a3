/*
 * Code-behind that only loads its XAML-defined content into the view.
 */
using Xamarin.Forms;


namespace Solvonix.Core

{
    public partial class bg_rounded_corner_dark_red : BaseContentView

    {

        public bg_rounded_corner_dark_red()

        {

            InitializeComponent();

        }

    }

}
