/*
 * Shows the previous spa club rewards handed in at navigation, one cell per punch, and lets the
 * user redeem one. Init creates the commands, stores the list and builds the cells. Each cell gets
 * its list index and the shared RedeemCommand, and DoRedeemCoupon maps that index back into
 * SpaClubPunches to open the coupon screen. A SpaClubPunchChangedMessage replaces the list: a null
 * or empty list closes the screen, and any other list rebuilds the cells.
 */
namespace Solvonix.Core
{
	using System.Threading.Tasks;
	using System.Collections.Generic;
	using System.Windows.Input;
	using MvvmCross.Commands;
	using MvvmCross.ViewModels;
	using Solvonix.Core.Resources;
	using Solvonix.DataObjects;
	  
	public class SpaClubPreviousRewardsViewModel : BaseListViewModel<List<SpaClubPunch>>
  	{
    	private string _previousRewardsText;
    	/// <summary>
    	/// Selection, navigation and pull-to-refresh are turned off, because redeeming goes through
    	/// RedeemCommand rather than item selection.
    	/// </summary>
    	public override bool HandleSelection => false;
    	public override bool HandleNavigation => false;
    	public override bool SupportPullRefresh => false;

    	public List<SpaClubPunch> SpaClubPunches { get; set; }

    	public string PreviousRewardsText 
        {
			get => _previousRewardsText;
			set => SetProperty(ref _previousRewardsText, value);
		}

      	public IMvxCommand RedeemCommand { get; set; }
    	public ICommand CancelCommand { get; set; }
		
		private string _imageButtonImage = ImageStrings.ic_arrow_back;
		public string ImageButtonImage 
        { 
            get => _imageButtonImage; 
            set => SetProperty(ref _imageButtonImage, value); 
        }
    	
    	public SpaClubPreviousRewardsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
    	{
			SubscribeForMessage<SpaClubPunchChangedMessage>(async e => await DoRefreshList(e));
    	}

    	protected override Task Init(List<SpaClubPunch> parameter)
    	{
			// The commands must exist before RefreshDataAsync runs, because each cell takes the
			// RedeemCommand instance when it is constructed.
			RedeemCommand = new MvxCommand<int>(itemIndex => DoRedeemCoupon(itemIndex));
			CancelCommand = new MvxCommand(() => DoCancel());

			SpaClubPunches = parameter;
			return RefreshDataAsync();
    	}

    	public Task RefreshDataAsync()
    	{
			return GetFromApi(async () =>
    		{
				var items = new List<BaseCellViewModel>();
				
				if(SpaClubPunches?.Count > 0)
				{
					for (int i = 0; i < SpaClubPunches?.Count; i++)
                    {
						// Index i is the cell's position in SpaClubPunches, and DoRedeemCoupon
						// uses it to find the punch again, so the cells must stay in list order.
						items.Add(new SpaClubPreviousRewardCellViewModel(SpaClubPunches[i], i, RedeemCommand));						
                    }
				}

                ListItems = new MvxObservableCollection<BaseCellViewModel>(items);

                // For example, three punches give "Previous Rewards Available (3)", and an empty
                // list gives a count of 0.
                PreviousRewardsText = $"Previous Rewards Available ({ListItems?.Count ?? 0})";					
    
				await Task.FromResult(0);
            }, RefreshDataAsync);
    	}

    	public override async Task ItemSelectedAsync(BaseCellViewModel item)
    	{
			await Task.FromResult(0);
    	}

		private Task DoRefreshList(SpaClubPunchChangedMessage message)
    	{
			// A null message gives a null list, which takes the Close branch below.
			SpaClubPunches = message?.Parameter;

			if (SpaClubPunches == null || SpaClubPunches.Count == 0) 
			{
				return Close();
			}
			else
			{
				return RefreshDataAsync();
			}
		}

		private Task DoCancel()
		{
			return Close();
		}

		private Task DoRedeemCoupon(int itemIndex)
		{
			// itemIndex must fall inside SpaClubPunches. The false flag is what sets this redeem
			// apart from the punch card screen's, which passes true.
			var punch = SpaClubPunches[itemIndex];
			return NavigationService.Navigate<SpaClubPunchRedeemParameter>(typeof(SpaClubCouponViewModel), new SpaClubPunchRedeemParameter(punch, false));
		}

	}
}
