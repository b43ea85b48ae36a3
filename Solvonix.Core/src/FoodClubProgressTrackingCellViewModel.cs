/*
 * Backs the food club progress card. The constructor copies the counts, flags, progress image and
 * top coupon from a FoodClubResponse. It wraps the parent's shop and redeem commands and builds
 * the starting list of qualifying products. ToggleCommand switches between the collapsed and
 * expanded views. It updates the title and arrow image each time, and on every expand it rebuilds
 * the product list and posts a tracking event. All state is held in SetProperty-backed properties
 * so bindings see each change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FoodClubProgressTrackingCellViewModel : BaseCellViewModel
    {
        private string _showHideTitle;
        private string _progressImageName;
        private string _iconImageName;
        private string _title;
        private string _descriptionBase;
        private bool _ShowButton;
        private string _ButtonText;
        private bool _hasRewards;
        private string _descriptionPrefix;
        private bool _useDefaultDescription;
        private bool _shouldShowProducts;
        private string _rewardsAvailable;
        private string _rewardsAvailableText;
        private string _toggleImageName;
        private bool _isRedeemable;
        private bool _hasRedeemableCoupon;
        private bool _hasPrefix;
        private FoodClubCoupon _topCoupon;
        private ObservableCollection<BaseCellViewModel> _qualifyingProducts;

        public FoodClubProgressTrackingCellViewModel(FoodClubResponse foodClub, IMvxCommand shopCmd, IMvxCommand redeemCmd)
        {

            // IsRedeemable comes from HasCoupons, while HasReedemableCoupon is set only by whether
            // TopCoupon is non-null. The two values can differ.
            IsRedeemable = foodClub.HasCoupons;
            ShouldShowProducts = false;
            ProgressImageName = foodClub.ProgressBarImageUrl;
            TopCoupon = foodClub.TopCoupon;
            HasRewards = foodClub.HasRewards;
            HasPrefix = foodClub.HasPrefix;
            HasReedemableCoupon = foodClub.TopCoupon != null;
            // For example, HasPrefix true with PunchesRemaining 3 gives "3". HasPrefix false gives
            // an empty string whatever the count.
            PunchesRemainingValue = HasPrefix ? foodClub.PunchesRemaining.ToString() : string.Empty;
            PunchesRemainingText = foodClub.PunchesRemainingText;
            // ShouldShowProducts was just set to false, so the card always starts with the down
            // arrow.
            ToggleImageName = ShouldShowProducts
                ? ImageStrings.btn_arrow_up
                : ImageStrings.btn_arrow_down;

            // The ?. calls make a null shopCmd or redeemCmd produce a command that does nothing.
            ShopCommand = new MvxCommand(() =>
            {
                shopCmd?.Execute();
            });

            RedeemCommand = new MvxCommand(() =>
            {
                redeemCmd?.Execute();
            });

            // The card starts collapsed, so this gives "VIEW QUALIFYING PURCHASES". Expanding
            // gives "QUALIFIED PURCHASES".
            ShowHideTitle = ShouldShowProducts
                ? ExpandedTitle.ToUpper()
                : MinimizedTitle.ToUpper();

            ToggleCommand = new MvxCommand(() =>
            {
                ShouldShowProducts = !ShouldShowProducts;

                ShowHideTitle = ShouldShowProducts
                    ? ExpandedTitle.ToUpper()
                    : MinimizedTitle.ToUpper();

                ToggleImageName = ShouldShowProducts
                    ? ImageStrings.btn_arrow_up
                    : ImageStrings.btn_arrow_down;

                // On every expand the product list is rebuilt from TopCoupon as a new collection
                // that replaces the old one. Collapsing leaves the current list in place.
                if (ShouldShowProducts)
                {
                    var products = foodClub.TopCoupon
                        ?.QualifyingProducts
                        ?.Select(p => new FoodClubQualifyingProductCellViewModel(p))
                        ?.ToList();

                    // If there is no top coupon or no product list, an empty collection is used
                    // instead of null.
                    QualifyingProducts = new ObservableCollection<BaseCellViewModel>(products ?? new List<FoodClubQualifyingProductCellViewModel>());

                    // The returned task is not awaited, so the toggle does not wait for the
                    // tracking post.
                    Mvx.IoCProvider.Resolve<ITrackingService>()
                        ?.PostTrackingEventAsync("viewed-qualifying-purchases");
                }
                // This is raised on every toggle, whether the card expands or collapses.
                RaiseViewInteractionRequest(this);
            });

            // This is the same mapping used on expand, so QualifyingProducts is never null once
            // construction finishes.
            var productStartList = foodClub.TopCoupon
                ?.QualifyingProducts
                ?.Select(p => new FoodClubQualifyingProductCellViewModel(p))
                ?.ToList();

            if (productStartList == null)
            {
                productStartList = new List<FoodClubQualifyingProductCellViewModel>();
            }

            QualifyingProducts = new ObservableCollection<BaseCellViewModel>(productStartList);
        }

        #region Navigation Properties

        /// <summary>
        /// Fixed at false; this cell never navigates on selection.
        /// </summary>
        public bool ShouldNavigate => false;

        #endregion Navigation Properties

        #region Title/Description Card Properties

        public string MinimizedTitle => "VIEW QUALIFYING PURCHASES";

        public string ExpandedTitle => "Qualified Purchases";

        /// <summary>
        /// Backed by _descriptionPrefix.
        /// </summary>
        public string PunchesRemainingValue
        {
            get => _descriptionPrefix;
            set => SetProperty(ref _descriptionPrefix, value);
        }

        public string ToggleImageName
        {
            get => _toggleImageName;
            set => SetProperty(ref _toggleImageName, value);
        }

        /// <summary>
        /// Backed by _descriptionBase.
        /// </summary>
        public string PunchesRemainingText
        {
            get => _descriptionBase;
            set => SetProperty(ref _descriptionBase, value);
        }

        public bool HasRewards
        {
            get => _hasRewards;
            set => SetProperty(ref _hasRewards, value);
        }

        public bool HasPrefix
        {
            get => _hasPrefix;
            set => SetProperty(ref _hasPrefix, value);
        }

        public bool HasReedemableCoupon
        {
            get => _hasRedeemableCoupon;
            set => SetProperty(ref _hasRedeemableCoupon, value);
        }

        public bool ShouldShowProducts
        {
            get => _shouldShowProducts;
            set => SetProperty(ref _shouldShowProducts, value);
        }

        #endregion Title/Description Card Properties

        #region Progress Image

        public string ProgressImageName
        {
            get => _progressImageName;
            set => SetProperty(ref _progressImageName, value);
        }

        #endregion Progress Image

        #region Show/Hide Coupons Card Properties

        public string ShowHideTitle
        {
            get => _showHideTitle;
            set => SetProperty(ref _showHideTitle, value);
        }

        public bool IsRedeemable
        {
            get => _isRedeemable;
            set => SetProperty(ref _isRedeemable, value);
        }

        public FoodClubCoupon TopCoupon
        {
            get => _topCoupon;
            set => SetProperty(ref _topCoupon, value);
        }

        #endregion Show/Hide Coupons Card Properties

        #region Qualifying Products

        /// <summary>
        /// Computed on each read with LINQ Count(). It is true only when the collection exists and
        /// holds at least one item.
        /// </summary>
        public bool HasQualifyingProducts => QualifyingProducts?.Count() > 0;

        public ObservableCollection<BaseCellViewModel> QualifyingProducts
        {
            get => _qualifyingProducts;
            set => SetProperty(ref _qualifyingProducts, value);
        }

        #endregion Qualifying Products

        #region Redeem Card Properties

        /// <summary>
        /// The no-op default is replaced in the constructor by a wrapper around redeemCmd.
        /// </summary>
        public IMvxCommand RedeemCommand { get; set; } = new MvxCommand(() => {});

        #endregion Redeem Card Properties

        #region Shop Card Properties

        /// <summary>
        /// The no-op default is replaced in the constructor by a wrapper around shopCmd.
        /// </summary>
        public IMvxCommand ShopCommand { get; set; } = new MvxCommand(() => {});

        #endregion Shop Card Properties

        /// <summary>
        /// Assigned only in the constructor. It holds the expand and collapse logic.
        /// </summary>
        public IMvxCommand ToggleCommand { get; set; }
    }
}
