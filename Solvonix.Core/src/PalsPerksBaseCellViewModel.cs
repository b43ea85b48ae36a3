/*
 * Base for the reward rows in the perks list. The constructor copies a Rewards object's flags,
 * amounts, texts and progress image into bindable properties and builds the row's accessibility
 * text. Subclasses set the unlock button's visibility, text, command and hint afterwards; this
 * constructor leaves them unset, except for a no-op BtnCommand.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public abstract class PalsPerksBaseCellViewModel : BaseCellViewModel
    {
        private string _progressImageName;
        private string _iconImageName;
        private string _title;
        private string _ButtonText;
        private string _punchesRemainingText;
        private string _punchesRemainingValue;
        /// <summary>
        /// Backs RewardsAvailableValue.
        /// </summary>
        private string _rewardsAvailable;
        private string _rewardsAvailableText;

        private bool _showButton;
        private bool _showAvailableRewards;
        private bool _hasRewards;
        private bool _hasPunches;
        private bool _hasPrefix;
        private bool _isEnrolled;
        private string _palsPerksAccessibilityText;
        private string _hintAccessibilityText;

        /// <summary>
        /// Fixed at false for every row of this type.
        /// </summary>
        public bool ShouldNavigate => false;

        public string IconImageName
        {
            get => _iconImageName;
            set => SetProperty(ref _iconImageName, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string PunchesRemainingText
        {
            get => _punchesRemainingText;
            set => SetProperty(ref _punchesRemainingText, value);
        }

        public string PunchesRemainingValue
        {
            get => _punchesRemainingValue;
            set => SetProperty(ref _punchesRemainingValue, value);
        }

        public bool ShowButton
        {
            get => _showButton;
            set => SetProperty(ref _showButton, value);
        }

        public bool ShowAvailableRewards
        {
            get => _showAvailableRewards;
            set => SetProperty(ref _showAvailableRewards, value);
        }

        public string ButtonText
        {
            get => _ButtonText;
            set => SetProperty(ref _ButtonText, value);
        }

        public string ProgressImageName
        {
            get => _progressImageName;
            set => SetProperty(ref _progressImageName, value);
        }

        public bool HasRewards
        {
            get => _hasRewards;
            set => SetProperty(ref _hasRewards, value);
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

        public bool HasPunches
        {
            get => _hasPunches;
            set => SetProperty(ref _hasPunches, value);
        }

        public bool HasPrefix
        {
            get => _hasPrefix;
            set => SetProperty(ref _hasPrefix, value);
        }

        public bool IsEnrolled
        {
            get => _isEnrolled;
            set => SetProperty(ref _isEnrolled, value);
        }

        public string PalsPerksAccessibilityText
        {
            get => _palsPerksAccessibilityText;
            set => SetProperty(ref _palsPerksAccessibilityText, value);
        }

        public string HintAccessibilityText
        {
            get => _hintAccessibilityText;
            set => SetProperty(ref _hintAccessibilityText, value);
        }

        /// <summary>
        /// Set from the constructor argument; unlike BtnCommand, it has no default.
        /// </summary>
        public IMvxCommand ShowFeatureCommand { get; set; }
        /// <summary>
        /// Starts as a command that does nothing, so a bound button has a command before a subclass
        /// supplies one.
        /// </summary>
        public IMvxCommand BtnCommand { get; set; } = new MvxCommand(() => { });
        protected PalsPerksBaseCellViewModel(Rewards rewards, IMvxCommand showFeatureAction, string title, string iconImageName)
        {
            Title = title;
            IconImageName = iconImageName;
            // rewards is dereferenced directly, so it must be non-null.
            HasRewards = rewards.HasRewards;
            HasPunches = rewards.HasPunches;
            HasPrefix = rewards.HasPrefix;
            IsEnrolled = rewards.IsEnrolled;
            RewardsAvailableValue = rewards.RewardsAvailableAmount;
            RewardsAvailableText = rewards.RewardsAvailableMessage;
            PunchesRemainingValue = rewards.PunchesRemainingValue;
            PunchesRemainingText = rewards.PunchesRemainingText;
            ProgressImageName = rewards.ProgressBarImageUrl;
            // Mirrors HasRewards: the available-rewards area shows exactly when the rewards report
            // having rewards.
            ShowAvailableRewards = rewards.HasRewards ? true : false;
            ShowFeatureCommand = showFeatureAction;
            // Built from rewards.Title, not the title argument, so the rewards title is read out
            // even if a subclass passes a different title. For example, Title "Spa",
            // PunchesRemainingValue "3" and PunchesRemainingText "left" give "Spa, 3 left, Link".
            // Null parts become empty strings between the separators.
            PalsPerksAccessibilityText = rewards.Title + ", " + rewards.PunchesRemainingValue+" "+ rewards.PunchesRemainingText + ", Link";
        }
    }
}
