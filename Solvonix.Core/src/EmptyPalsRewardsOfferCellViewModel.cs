/*
 * Fills a rewards-summary cell from the user's loyalty card and the count of available offers, and
 * exposes a shop command supplied by the caller. Every value is computed once, in the constructor.
 */
using System;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class EmptyPalsRewardsOfferCellViewModel : BaseCellViewModel
    {
        IMvxCommand _goToShopCommand;
        private string _rewardsAvailable;
        private string _nextRewardPointsText;
        private double _nextRewardProgress;
        private string _palsCardNumber;
        public string RewardsAvailable
        {
            get { return _rewardsAvailable; }
            set
            {
                _rewardsAvailable = value;
                // Raises the change notification directly, so listeners are told even when the
                // same value is assigned again, unlike the SetProperty setters below.
                RaisePropertyChanged(() => RewardsAvailable);
            }
        }

        public string NextRewardPointsText
        {
            get { return _nextRewardPointsText; }
            set { SetProperty(ref _nextRewardPointsText, value); }
        }

        public double NextRewardProgress
        {
            get { return _nextRewardProgress; }
            set { SetProperty(ref _nextRewardProgress, value); }
        }

        public string PalsCardNumber
        {
            get { return _palsCardNumber; }
            set { SetProperty(ref _palsCardNumber, value); }
        }

        public IMvxCommand GoToShopCommand => _goToShopCommand;

        public EmptyPalsRewardsOfferCellViewModel(PalsRewardsOfferParameter offerParameter, IMvxCommand goToShopCommand)
        {
            _goToShopCommand = goToShopCommand;
            // Without a loyalty card only the card number is set, to an empty string; the points
            // text stays null and the progress stays 0.
            if (offerParameter.User.LoyaltyCard != null)
            {
                // Shows the points still needed, rounded up and printed with no decimals: a target
                // of 100 with 62.5 points gives 37.5, shown as "38".
                NextRewardPointsText = Math.Ceiling(offerParameter.User.LoyaltyCard.PointsTarget - offerParameter.User.LoyaltyCard.Points).ToString("0");
                NextRewardProgress = Convert.ToDouble(offerParameter.User.LoyaltyCard.Points / 100);
                PalsCardNumber = "(# " + offerParameter.User.LoyaltyCard.CardNumber + ")";
            }
            else
            {
                PalsCardNumber = string.Empty;
            }

            // Formats the offer count with no decimal places.
            RewardsAvailable = offerParameter.User.NumberOfPalsRewardsOffersAvailable.ToString("F0");
        }
    }
}
