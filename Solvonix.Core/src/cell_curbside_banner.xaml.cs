/*
 * Holds no behaviour: the constructor only loads the companion XAML layout into this view.
 */
using Xamarin.Forms.Xaml;


namespace Solvonix.Core
{
    public partial class cell_curbside_banner : BaseContentView
    {
		
        public cell_curbside_banner()
        {
            this.InitializeComponent();

        }

        
    }
}
