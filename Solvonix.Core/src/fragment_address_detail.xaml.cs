/*
 * A view derived from BaseContentView whose layout is built from its paired XAML at construction.
 */
using Xamarin.Forms;

using MvvmCross.Forms.Views;
using Solvonix.Core;
using Xamarin.CommunityToolkit.Effects;
namespace Solvonix.Core
{
    public partial class fragment_address_detail : BaseContentView
    {
        public fragment_address_detail()
        {
            this.InitializeComponent();
        }
    }
}
