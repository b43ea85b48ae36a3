/*
 * Holds the text and image values of a profile cell as seven string properties, each raising
 * change notification through SetProperty when assigned. There is no constructor logic and no
 * command, so every value starts null and shows whatever was last assigned.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class ProfileCellViewModel : BaseCellViewModel
    {
        string _name;
        string _palsRewards;
        string _detailsText;
        string _palsRewardsText;
        string _rewardPointsStatement;
        string _rewardsAvailable;
        string _profileImage;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string PalsRewards
        {
            get { return _palsRewards; }
            set { SetProperty(ref _palsRewards, value); }
        }

        public string DetailsText
        {
            get { return _detailsText; }
            set { SetProperty(ref _detailsText, value); }
        }

        public string PalsRewardsText
        {
            get { return _palsRewardsText; }
            set { SetProperty(ref _palsRewardsText, value); }
        }

        public string RewardPointsStatement
        {
            get { return _rewardPointsStatement; }
            set { SetProperty(ref _rewardPointsStatement, value); }
        }

        public string RewardsAvailable
        {
            get { return _rewardsAvailable; }
            set { SetProperty(ref _rewardsAvailable, value); }
        }

        /// <summary>
        /// Holds a string rather than an image, so turning it into a picture is up to the binding.
        /// </summary>
        public string ProfileImage
        {
            get { return _profileImage; }
            set { SetProperty(ref _profileImage, value); }
        }
    }
}
