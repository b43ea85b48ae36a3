using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class RepeatDeliveryPage : BaseAppPage<RepeatDeliveryPageViewModel>
	{
		[System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void __InitComponentRuntime ()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(RepeatDeliveryPage));
			RepeatDeliveryContentPage = global::Xamarin.Forms.NameScopeExtensions.FindByName<BaseAppPage<RepeatDeliveryPageViewModel>> (this, "RepeatDeliveryContentPage");
			RefreshControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.RefreshView> (this, "RefreshControl");
			RdOrderView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.CommunityToolkit.UI.Views.SemanticOrderView> (this, "RdOrderView");
			RdTitle = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "RdTitle");
			RdListStackLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout> (this, "RdListStackLayout");
		}
	}
}
