/*
 * Code-behind for a XAML-defined view deriving from BaseContentView; its only behavior is loading
 * that markup when constructed.
 */
using Xamarin.CommunityToolkit;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_complete_care_alert : BaseContentView
    {
        public cell_complete_care_alert()
        {
            // Builds the child elements declared in the paired XAML file, so the view has no
            // content until this call runs.
            InitializeComponent();
        }
    }
}
