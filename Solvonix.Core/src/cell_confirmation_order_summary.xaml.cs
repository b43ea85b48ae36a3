/*
 * Constructs a view with no logic of its own; its whole layout comes from the paired XAML markup.
 */
using Xamarin.Forms.Xaml;


namespace Solvonix.Core
{
    public partial class cell_confirmation_order_summary : BaseContentView
    {
		
        public cell_confirmation_order_summary()
        {
            this.InitializeComponent();

        }

        
    }
}
