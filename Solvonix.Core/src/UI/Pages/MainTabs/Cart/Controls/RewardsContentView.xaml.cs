/*
 * A cart view exposes a list of reward display models and an async command that takes one reward
 * as bindable properties, so a parent page can supply both through bindings to the view's compiled
 * XAML layout.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models.Cart;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RewardsContentView : Xamarin.Forms.ContentView
	{
		/// <summary>
		/// TwoWay means that replacing the collection from inside the view also updates the bound
		/// source; the value is null until bound.
		/// </summary>
		public static readonly BindableProperty RewardsProperty = BindableProperty.Create(nameof(Rewards), typeof(ObservableRangeCollection<RewardsDisplayModel>), typeof(RewardsContentView), default(ObservableRangeCollection<RewardsDisplayModel>), BindingMode.TwoWay);

		public ObservableRangeCollection<RewardsDisplayModel> Rewards
		{
			get => (ObservableRangeCollection<RewardsDisplayModel>)GetValue(RewardsProperty);
			set => SetValue(RewardsProperty, value);
		}

		/// <summary>
		/// OneWay means the command only flows in from the binding source; it is null until set.
		/// </summary>
		public static readonly BindableProperty UpdateRewardsCommandProperty = BindableProperty.Create(nameof(UpdateRewardsCommand), typeof(AsyncCommand<RewardsDisplayModel>), typeof(RewardsContentView), default(AsyncCommand<RewardsDisplayModel>), BindingMode.OneWay);

		public AsyncCommand<RewardsDisplayModel> UpdateRewardsCommand
		{
			get => (AsyncCommand<RewardsDisplayModel>)GetValue(UpdateRewardsCommandProperty);
			set => SetValue(UpdateRewardsCommandProperty, value);
		}

		public RewardsContentView()
		{
			// Builds the elements declared in the XAML, so it must run before any of them are
			// used.
			InitializeComponent();
		}
	}
}
