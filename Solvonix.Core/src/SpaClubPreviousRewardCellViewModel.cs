/*
 * Backs one row in the previous rewards list. It formats the coupon's expiration date, shows the
 * promo as its terms, and wraps the list's shared redeem command so that a tap passes this row's
 * index.
 */
using System.Globalization;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class SpaClubPreviousRewardCellViewModel : BaseCellViewModel
    {
        private string _expirationText;
        private string _couponTerms;

        public string CouponTerms
        {
            get => _couponTerms;
            set => SetProperty(ref _couponTerms, value);
        }

        public string ExpirationText
        {
            get => _expirationText;
            set => SetProperty(ref _expirationText, value);
        }

        public IMvxCommand RedeemCommand { get; set; }

        public SpaClubPreviousRewardCellViewModel(SpaClubPunch coupon, int itemIndex, IMvxCommand redeemCommand)
        {
            // The invariant culture keeps the output fixed, for example "Expires 03/07/2025",
            // whatever the device locale.
            ExpirationText = $"Expires {coupon.ExpirationDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}";
            CouponTerms = coupon.Promo;
            // itemIndex is captured per row. A null redeemCommand makes the tap do nothing.
            RedeemCommand = new MvxCommand(() => redeemCommand?.Execute(itemIndex));
        }
    }
}
