/*
 * Shows one redeemable spa club coupon. Init copies the passed punch's promo, terms, code, image
 * and placeholder fields into bindable properties. CancelCommand runs Exit, which publishes a
 * SpaClubPunchNeedsRefreshMessage before leaving. Exit then closes the screen or pops back to the
 * previous rewards list, depending on the caller and the platform. The bound values are only
 * filled once Init has run.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class SpaClubCouponViewModel : BaseViewModel<SpaClubPunchRedeemParameter>
    {
        /// <summary>
        /// Keeps the punch from the navigation parameter. The display properties below are copied
        /// from it in Init.
        /// </summary>
        private SpaClubPunch PunchItem { get; set; }
        /// <summary>
        /// Set from the parameter. It decides in Exit whether the screen simply closes.
        /// </summary>
        private bool IsFromPunchCard { get; set; }
        private string _couponText;
        private string _barcode;
        private string _couponTerms;
        private string _additionalInfoImageUrl;
        private string _additionalInfoImageAccessibilityText;
        private string _couponPlaceHolderText;
        private bool _additionalInfoImageVisible;
        private bool _couponPlaceHolderVisible;
        private IMvxCommand _cancelCommand;
        public string CouponText { get => _couponText; set { _couponText = value; RaisePropertyChanged(() => CouponText); } }
        public string CouponTerms { get => _couponTerms; set { _couponTerms = value; RaisePropertyChanged(() => CouponTerms); } }
        public string Barcode { get => _barcode; set { _barcode = value; RaisePropertyChanged(() => Barcode); } }
        public bool AdditionalInfoVisible { get => _additionalInfoImageVisible; set { _additionalInfoImageVisible = value; RaisePropertyChanged(() => AdditionalInfoVisible); } }
        public string AdditionalInfoImageUrl { get => _additionalInfoImageUrl; set { _additionalInfoImageUrl = value; RaisePropertyChanged(() => AdditionalInfoImageUrl); } }
        public string AdditionalInfoImageAccessibilityText { get => _additionalInfoImageAccessibilityText; set { _additionalInfoImageAccessibilityText = value; RaisePropertyChanged(() => AdditionalInfoImageAccessibilityText); } }
        public string CouponPlaceHolderText { get => _couponPlaceHolderText; set => SetProperty(ref _couponPlaceHolderText, value); }
        public bool CouponPlaceHolderVisible { get => _couponPlaceHolderVisible; set => SetProperty(ref _couponPlaceHolderVisible, value); }
        /// <summary>
        /// The command is created on first access and then reused.
        /// </summary>
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(Exit));

        public SpaClubCouponViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {

        }

        private Task Exit()
        {
            // The refresh is published before navigating, so it goes out on every path below.
            Messenger.Publish(new SpaClubPunchNeedsRefreshMessage(this, NullParam.New));

            // Coupons opened from the punch card, and every coupon on Android, close only this
            // screen.
            if (IsFromPunchCard || PlatformService.GetDeviceInfo().Platform == Platform.Android)
            {
                return this.Close();
            }
          

            //Pop to Previous Rewards for IOS after redemption.
            PopToViewModelPresentationHint parameter = null;
            // On iOS, coupons reached another way pop the stack back to
            // SpaClubPreviousRewardsViewModel rather than closing one screen.
            parameter = new PopToViewModelPresentationHint(this, typeof(SpaClubPreviousRewardsViewModel));
            return NavigationService.ChangePresentation(parameter);
        }

        protected override Task Init(SpaClubPunchRedeemParameter parameter)
        {
            ViewTitle = strings.Grooming;
            PunchItem = parameter.PunchItem;
            IsFromPunchCard = parameter.IsFromPunchCard;
            CouponText = PunchItem.Promo;
            CouponTerms = PunchItem.CouponTerms;
            Barcode = PunchItem.CouponCode;
            // The image is shown only when its URL is non-empty.
            AdditionalInfoVisible = !string.IsNullOrEmpty(PunchItem.AdditionalInfoImageUrl);
            AdditionalInfoImageUrl = PunchItem.AdditionalInfoImageUrl;
            AdditionalInfoImageAccessibilityText = PunchItem.AdditionalInfoText;
            CouponPlaceHolderText = PunchItem.BarcodePlaceholderText;
            // This is derived from the text that was just set, so the placeholder and its text
            // stay in step.
            CouponPlaceHolderVisible = !string.IsNullOrEmpty(CouponPlaceHolderText);
            // The promo is replaced only when both placeholders are present. For example,
            // BarcodePlaceholderText "A" with PromoPlaceholderText "B" sets CouponText to "B". An
            // empty PromoPlaceholderText keeps Promo.
            if(CouponPlaceHolderVisible && !string.IsNullOrEmpty(PunchItem.PromoPlaceholderText))
            {
                CouponText = PunchItem.PromoPlaceholderText;
            }
            // No asynchronous work is done, so an already completed task is returned.
            return Task.FromResult(0);
        }
    }
}
