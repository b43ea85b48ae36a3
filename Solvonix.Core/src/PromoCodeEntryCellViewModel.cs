/*
 * Holds the text of a promo-code entry field. On apply, it either alerts that the field is empty
 * or passes the code to the caller's async apply function.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Acr.UserDialogs;
using MvvmCross;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class PromoCodeEntryCellViewModel : BaseCellViewModel
    {
        Func<string, Task> _applyPromoAction;

        public PromoCodeEntryCellViewModel(Func<string, Task> applyPromoAction)
        {
            _applyPromoAction = applyPromoAction;
            // Starts as empty rather than null. The emptiness check treats both the same way.
            PromoCode = string.Empty;

        }


        string _promoCode;
        public string PromoCode
        {
            get => _promoCode;
            set => SetProperty(ref _promoCode, value);
        }


        int _focusAttempts;
        public int FocusAttempts
        {
            get => _focusAttempts;
            set => SetProperty(ref _focusAttempts, value);
        }

        IMvxCommand _applyPromoCommand;
        public IMvxCommand ApplyPromoCommand => _applyPromoCommand ?? (_applyPromoCommand = new MvxCommand(DoApplyEntryCommand));

		IMvxCommand _titleTappedCommand;
		public IMvxCommand TitleTappedCommand => _titleTappedCommand ?? (_titleTappedCommand = new MvxCommand(TitleTapped));

        void DoApplyEntryCommand()
        {
            // Both null and empty show the localized alert and return, so the apply function never
            // receives an empty code.
            if (string.IsNullOrEmpty(PromoCode))
            {
                Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(strings.Please_enter_a_promo_code);
                return;
            }
            _applyPromoAction?.Invoke(PromoCode);
        }

		void TitleTapped()
		{
			// A counter rather than a flag. Each tap changes the value, so SetProperty raises a
			// notification every time.
			FocusAttempts++;
		}
    }
}
