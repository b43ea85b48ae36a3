/*
 * Turns one rewards record and its perk type into the values a rewards card binds to: an icon
 * name, counts and messages, visibility flags, accessibility strings and two commands. All of the
 * work happens once in the constructor. The notifying properties can be changed afterwards, but
 * none is recalculated from another, so changing IsEnrolled later does not update ShowButton,
 * IsSubCopyVisible or the hint text. The Rewards record and both commands are get-only and fixed
 * at construction.
 */
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Account.PalsRewards
{
    public class PalsPerksDisplayModel : ObservableObject
    {
        private bool _showAvailableRewards;
        private bool _isSubCopyVisible;
        private bool _isEnrolled;
        private bool _showButton;
        private bool _isLimitedTimeOnly;
        private string _palsPerksAccessibilityText;
        private string _rewardsImageName;
        private string _rewardsAvailable;
        private string _rewardsAvailableText;
        private string _progressImageName;
        private string _suppliesPerkSubCopyText;
        private string _punchesRemainingText;
        private string _title;
        private string _buttonText;
        private string _hintAccessibilityText;
        private string _punchesRemainingValue;

        public string RewardsImageName
        {
            get => _rewardsImageName;
            set => SetProperty(ref _rewardsImageName, value);
        }
        public bool IsLimitedTimeOnly
        {
            get => _isLimitedTimeOnly;
            set => SetProperty(ref _isLimitedTimeOnly, value);
        }
        
        public bool IsEnrolled
        {
            get => _isEnrolled;
            set => SetProperty(ref _isEnrolled, value);
        }
        public string RewardsAvailableValue
        {
            get => _rewardsAvailable;
            set => SetProperty(ref _rewardsAvailable, value);
        }

        public string RewardsAvailableText
        {
            get => _rewardsAvailableText;
            set => SetProperty(ref _rewardsAvailableText, value);
        }

        public string PunchesRemainingValue
        {
            get => _punchesRemainingValue;
            set => SetProperty(ref _punchesRemainingValue, value);
        }

        public string PunchesRemainingText
        {
            get => _punchesRemainingText;
            set => SetProperty(ref _punchesRemainingText, value);
        }

        public string ProgressImageName
        {
            get => _progressImageName;
            set => SetProperty(ref _progressImageName, value);
        }

        public bool ShowAvailableRewards
        {
            get => _showAvailableRewards;
            set => SetProperty(ref _showAvailableRewards, value);
        }

        public string PalsPerksAccessibilityText
        {
            get => _palsPerksAccessibilityText;
            set => SetProperty(ref _palsPerksAccessibilityText, value);
        }

        public bool IsSubCopyVisible
        {
            get => _isSubCopyVisible;
            set => SetProperty(ref _isSubCopyVisible, value);
        }

        public string SuppliesPerkSubCopyText
        {
            get => _suppliesPerkSubCopyText;
            set => SetProperty(ref _suppliesPerkSubCopyText, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);

        }
        public string HintAccessibilityText
        {
            get => _hintAccessibilityText;
            set => SetProperty(ref _hintAccessibilityText, value);

        }
        public string ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }
        public bool ShowButton
        {
            get => _showButton;
            set => SetProperty(ref _showButton, value);
        }
        public Rewards Rewards { get; }
        public AsyncCommand<Rewards> ButtonTapped { get; }
        public AsyncCommand<Rewards> ShowFeature { get; }

        public PalsPerksDisplayModel(Rewards rewards, PalsPerkType perkType, AsyncCommand<Rewards> showFeature, AsyncCommand<Rewards> handleButton, bool isLimitedTimeOnly = false)
        {
            // A null record stops construction here. Rewards, both commands and every text and
            // flag keep their defaults (null or false), and IsLimitedTimeOnly stays false even if
            // true was passed.
            if (rewards == null) return;
            Rewards = rewards;

            // Picks the card icon by perk type; any other type leaves RewardsImageName null.
            switch (perkType)
            {
                case PalsPerkType.FoodClub:
                    RewardsImageName = "FoodClubIcon";
                    break;
                case PalsPerkType.SpaClub:
                    RewardsImageName = "GroomingSpaClubIcon";
                    break;
                case PalsPerkType.SuppliesPerks:
                    RewardsImageName = "SuppliesPerksIcon";
                    break;
                default:
                    break;
            }

            Title = rewards.Title;
            IsEnrolled = rewards.IsEnrolled;
            RewardsAvailableValue = rewards.RewardsAvailableAmount;
            RewardsAvailableText = rewards.RewardsAvailableMessage;
            PunchesRemainingValue = rewards.PunchesRemainingValue;
            PunchesRemainingText = rewards.PunchesRemainingText;
            // Unlike RewardsImageName, this is not chosen here: it is taken straight from the
            // record's progress-bar image URL.
            ProgressImageName = rewards.ProgressBarImageUrl;
            ShowAvailableRewards = rewards.HasRewards;
            // Builds the spoken summary as title, value and text, then the shared button action
            // phrase. For example, title "Perk A", value "3" and text "punches left" give "Perk A,
            // 3 punches left, " followed by that phrase. A null part adds nothing.
            PalsPerksAccessibilityText = rewards.Title + ", " + rewards.PunchesRemainingValue + " " + rewards.PunchesRemainingText + ", " + AppResources.ButtonActionAccessibilityText;
            SuppliesPerkSubCopyText = rewards.SuppliesClubSubCopyText;
            // The unlock button shows only for a record that is not enrolled.
            ShowButton = !rewards.IsEnrolled;
            // The sub-copy hides only for an enrolled record whose punches value is exactly the
            // empty string. A null value is not equal to the empty string, so it keeps the
            // sub-copy visible.
            IsSubCopyVisible = PunchesRemainingValue != "" || !IsEnrolled;
            IsLimitedTimeOnly = isLimitedTimeOnly;
            ButtonText = AppResources.Unlock;
            // Reads ShowButton, so it must run after that line. A card that is not enrolled gets
            // the disabled text; an enrolled one gets a comma followed by the double-tap hint.
            HintAccessibilityText = ShowButton ? AppResources.DisabledText : "," + AppResources.DoubleTapToActivate;

            // Stored as passed; either may be null, and nothing here invokes them.
            ShowFeature = showFeature;
            ButtonTapped = handleButton;
        }
    }
}
