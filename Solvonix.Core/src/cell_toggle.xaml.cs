/*
 * A content view whose switch changes its thumb color each time it is toggled, giving one color
 * when on and another when off.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_toggle : BaseContentView
    {
        public cell_toggle()
        {
            InitializeComponent();
        }

        private void Toggle_switch_Toggled(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            // e.Value is the switch's new state after the toggle, so the color follows the state
            // just reached.
            if(e.Value)
            {
                toggle_switch.ThumbColor = Color.FromHex("#021B4F");
            }
            else
            {
                toggle_switch.ThumbColor = Color.FromHex("#ededed");
            }
            
        }
    }
}
