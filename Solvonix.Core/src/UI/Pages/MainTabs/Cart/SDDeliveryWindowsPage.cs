/*
 * Declares a XAML-backed page and ties it to SDDeliveryWindowsPageViewModel through its generic
 * base class.
 */
using System.Runtime.CompilerServices;
using Solvonix.Core.UI;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
	public partial class SDDeliveryWindowsPage : BaseAppPage<SDDeliveryWindowsPageViewModel>
	{
		public SDDeliveryWindowsPage()
		{
			// Builds the controls declared in the XAML; named elements stay null until this call
			// runs.
			InitializeComponent();
		}
	}
}
