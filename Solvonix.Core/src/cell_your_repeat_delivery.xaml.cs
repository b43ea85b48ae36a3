/*
 * Code-behind for a compiled XAML content view whose constructor only loads the paired markup.
 */
using FFImageLoading.Svg.Forms;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class cell_your_repeat_delivery : BaseContentView
    {
		public cell_your_repeat_delivery()
        {
			// Named XAML elements stay null until this call creates them.
			InitializeComponent();
        }
	}
}
