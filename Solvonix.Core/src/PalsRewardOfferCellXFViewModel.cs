/*
 * The same redeem-a-reward cell as the other variant, but paired with
 * PalsRewardOfferListXFViewModel. It also keeps a screen-reader hint for the Load button. Each
 * IsLoaded change updates both the button text and that hint. The redeem command marks the cell
 * loaded before calling IAccountService, reverts on failure, and keeps the list flagged busy
 * meanwhile. The hint also depends on ShowButton, which is why the constructor recomputes it at
 * the end.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PalsRewardOfferCellXFViewModel : BaseCellViewModel
    {
        private string _AmountText;
        private string _IssuedOnText;
        private string _ExpiresOnText;
        private bool _ShowButton;
        private string _ButtonText;
        private bool _PalsRewardExists;
        private bool _IsLoaded;
        private string _loadButtonHintAccessibilityText;
        private IAccountService _AccountService;
        private IMvxMessenger _Messenger;
        private PalsRewardOfferListXFViewModel _ListViewModel;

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
                ButtonText = value ? "Loaded" : "Load";
                // Passes the new value in, so the hint matches the state SetProperty has just
                // stored.
                SetLoadButtonHintContentDescription(value);
            }
        }

        public string LoadButtonHintAccessibilityText
        {
            get { return _loadButtonHintAccessibilityText; }
            set { SetProperty(ref _loadButtonHintAccessibilityText, value); }
        }

        public object ParameterValue { get; private set; }

        public PalsRewardOfferCellXFViewModel(PalsRewardOfferRedeemable palsRewardOfferRedemable, PalsRewardOfferListXFViewModel listViewModel, IAccountService accountService, IMvxMessenger messenger)
        {
            if (palsRewardOfferRedemable != null)
            {
                PalsRewardExists = true;

                _PalsRewardOfferRedeemable = palsRewardOfferRedemable;

                // ShowButton is still false at this point, so the hint computed through the
                // IsLoaded setter is empty; the call at the end of the constructor replaces it.
                IsLoaded = _PalsRewardOfferRedeemable.Loaded;
                ShowButton = true;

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

            // This runs after ShowButton is set, so the hint is computed with the button visible.
            // With the default false argument, the result depends only on IsLoaded. With no reward
            // the hint stays empty.
            SetLoadButtonHintContentDescription();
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
            // The guard keeps a cell without a reward away from the service and skips rewards that
            // are already loaded.
            if (ShowButton && !IsLoaded)
            {
                try
                {
                    _ListViewModel.IsBusy = true;
                    // This is set before the await, so the button text and the hint switch to the
                    // loaded state and repeated taps fail the guard while the request is pending.
                    IsLoaded = true;
                    await _AccountService.RedeemPalsRewardOffer(_PalsRewardOfferRedeemable.Id);
                }
                catch
                {
                    // Any failure is swallowed, and both the button text and the hint revert to
                    // the unloaded state.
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


        /// <summary>
        /// Clears the hint first, so a cell without a button ends with an empty hint. With a
        /// button, a loaded reward (IsLoaded or the argument being true) gives "button, Disabled";
        /// otherwise the hint is "button, Double tap to Activate".
        /// </summary>
        void SetLoadButtonHintContentDescription(bool isloaded = false)
        {
            LoadButtonHintAccessibilityText = "";

            if (ShowButton)
            {
                LoadButtonHintAccessibilityText = IsLoaded | isloaded ? 
                                                        "button, Disabled" :
                                                        "button, Double tap to Activate";
            }
        }
    }
}
