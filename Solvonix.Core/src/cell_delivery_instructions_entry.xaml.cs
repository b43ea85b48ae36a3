/*
 * Builds a view from its paired XAML; any named elements in that markup stay null until
 * InitializeComponent runs in the constructor below.
 */
using Xamarin.Forms.Xaml;


namespace Solvonix.Core
{
    public partial class cell_delivery_instructions_entry : BaseContentView
    {
		
        public cell_delivery_instructions_entry()
        {
            this.InitializeComponent();

        }

        
    }
}
