/*
 * A XAML-backed content view with no behaviour of its own beyond building its layout.
 */
using Newtonsoft.Json.Linq;

using MvvmCross;
using MvvmCross.ViewModels;

using Solvonix.DataObjects;
using Solvonix.SAL;

using Form = Xamarin.Forms;
using Microsoft.AppCenter.Analytics;

namespace Solvonix.Core {
    public partial class cell_expand_pals_rewards : BaseContentView {

        public cell_expand_pals_rewards() {
            // Loads the paired XAML markup and wires up its named elements.
            InitializeComponent();
        }

    }

}
