/*
 * Backs one redeemable Pals reward row: it formats the amount and the dates and offers a command
 * that redeems the reward through IAccountService. The Load button's text follows IsLoaded.
 * Redeeming marks the cell loaded before the service call, so a second tap is ignored, and reverts
 * if the call fails. While the call runs, the owning PalsRewardOfferListViewModel is flagged busy.
 * A null reward gives a cell with PalsRewardExists false and no button.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PalsRewardOfferCellViewModel : BaseCellViewModel
    {
        private string _AmountText;
        private string _IssuedOnText;
        private string _ExpiresOnText;
        private bool _ShowButton;
        private string _ButtonText;
        private bool _PalsRewardExists;
        private bool _IsLoaded;
        private IAccountService _AccountService;
        private IMvxMessenger _Messenger;
        private PalsRewardOfferListViewModel _ListViewModel;

        private readonly PalsRewardOfferRedeemable _PalsRewardOfferRedeemable;

        private IMvxCommand _ApplyRewardCommand;

        public bool ShouldNavigate => false;

        public string AmountText
        {
            get { return _AmountText; }
            set { SetProperty(ref _AmountText, value); }
        }

        public string IssuedOnText
        {
            get { return _IssuedOnText; }
            set { SetProperty(ref _IssuedOnText, value); }
        }

        public string ExpiresOnText
        {
            get { return _ExpiresOnText; }
            set { SetProperty(ref _ExpiresOnText, value); }
        }        

        public bool ShowButton
        {
            get { return _ShowButton; }
            set { SetProperty(ref _ShowButton, value); }
        }

        public string ButtonText
        {
            get { return _ButtonText; }
            set { SetProperty(ref _ButtonText, value); }
        }

        public bool PalsRewardExists
        {
            get { return _PalsRewardExists; }
            set { SetProperty(ref _PalsRewardExists, value); }
        }

        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set
            {
                SetProperty(ref _IsLoaded, value);
                // The button text is derived here, so every change of IsLoaded, including the one
                // in the constructor, keeps the text in step.
                ButtonText = value ? "Loaded" : "Load";
            }
        }     

        public object ParameterValue { get; private set; }

        public PalsRewardOfferCellViewModel(PalsRewardOfferRedeemable palsRewardOfferRedemable, PalsRewardOfferListViewModel listViewModel, IAccountService accountService, IMvxMessenger messenger)
        {
            // With no reward, ShowButton stays false and IsLoaded is never assigned, so ButtonText
            // stays null.
            if (palsRewardOfferRedemable != null)
            {
                PalsRewardExists = true;

                _PalsRewardOfferRedeemable = palsRewardOfferRedemable;

                IsLoaded = _PalsRewardOfferRedeemable.Loaded;
                ShowButton = true;

                // The C format uses the current culture, so an amount of 5 shows as $5.00 under
                // en-US.
                AmountText = "Amount: " + _PalsRewardOfferRedeemable.Amount.ToString("C");
                IssuedOnText = "Issued on: " + _PalsRewardOfferRedeemable.IssueDate.ToString("MM/dd/yyyy");
                ExpiresOnText = "Expires on: " + _PalsRewardOfferRedeemable.ExpirationDate.ToString("MM/dd/yyyy");
            }
            else
            {
                PalsRewardExists = false;
            }

            _ListViewModel = listViewModel;
            _AccountService = accountService;
            _Messenger = messenger;
        }

        public IMvxCommand ApplyRewardCommand
        {
            get
            {
                // The command is created on first access and reused afterwards.
                return _ApplyRewardCommand ?? (_ApplyRewardCommand = new MvxAsyncCommand(DoApplyReward));
            }
        }

        private async Task DoApplyReward()
        {   
            // The guard keeps a cell without a reward (ShowButton false, reward object null) away
            // from the service, and skips rewards that are already loaded.
            if (ShowButton && !IsLoaded)
            {
                try
                {
                    _ListViewModel.IsBusy = true;
                    // This is set before the await, so the button reads Loaded and further taps
                    // fail the guard while the request is pending.
                    IsLoaded = true;
                    await _AccountService.RedeemPalsRewardOffer(_PalsRewardOfferRedeemable.Id);
                }
                catch
                {
                    // Any exception is swallowed and the cell goes back to Load, which allows
                    // another attempt.
                    IsLoaded = false;                
                }
                finally
                {
                    // Runs on success and on failure, so the list's busy flag is cleared either
                    // way.
                    _ListViewModel.IsBusy = false;
                }
            }
        }
    }
}
