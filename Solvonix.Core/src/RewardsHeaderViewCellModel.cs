/*
 * Header cell for the rewards list. It controls whether an apply-all button is shown and provides
 * a hint command that pops up an alert.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class RewardsHeaderViewCellModel : BaseCellViewModel
    {
        IMvxCommand _hintCommand;
        /// <summary>
        /// Created on first access and cached.
        /// </summary>
        public IMvxCommand HintCommand => _hintCommand ?? (_hintCommand = new MvxCommand(ShowHint));

        bool _showApplyAllButton;
        public bool ShowApplyAllButton
        {
            get => _showApplyAllButton;
            set => this.SetProperty(ref _showApplyAllButton, value);
        }

        string _hintText;
        public string HintText
        {
            get => _hintText;
            set => SetProperty(ref _hintText, value);
        }

        string _alertTitle;
        public string AlertTitle
        {
            get => _alertTitle;
            set => SetProperty(ref _alertTitle, value);
        }

        public RewardsHeaderViewCellModel(bool showApplyAll)
        {
            ShowApplyAllButton = showApplyAll;
            // Hint and alert title are set here but stay settable. ShowHint reads them at tap
            // time, so later changes show up in the alert.
            HintText = "Be sure to click below to apply your Pals reward";
            AlertTitle = "PALS Rewards";
        }

        void ShowHint()
        {
            // Uses the static UserDialogs instance instead of resolving IUserDialogs from the
            // container, and shows a single OK button.
            Acr.UserDialogs.UserDialogs.Instance.Alert(HintText, AlertTitle, strings.OK);
        }
    }
}
