/*
 * Turns a PalsPerks summary and a perk type into bindable text, visibility, icon and automation-id
 * properties for a home-list cell. The constructor computes every value once. Each setter raises
 * change notification through SetProperty, so a later assignment also refreshes the bound view.
 * The link command runs the action supplied by the caller.
 */
using System;
using Solvonix.Core.Entities.Enums.PalsPerks;
using Solvonix.Core.Entities.Models.PalsPerks;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class PalsPerksSummaryDisplayModel : HomePetsBaseDisplayModel
    {
        /// <summary>
        /// Perk type fixed at construction, which picks the icon.
        /// </summary>
        private readonly PerkType _perkType;

        private string _title;
        private string _subTitle;
        private string _linkText;
        private bool _showAvailableRewards;
        private string _rewardsAvailableValue;
        private string _rewardsLabelAutomationId;
        private string _titleLabelAutomationId;
        private string _subTitleLabelAutomationId;
        private string _linkLabelAutomationId;
        private string _rewardsDesc;
        private string _imageName;

        public PalsPerksSummaryDisplayModel(PalsPerksSummary summary, Action commandAction, PerkType perkType, string palsNumber)
        {
            _perkType = perkType;

            // Any perk type other than FoodClub falls back to the supplies icon.
            ImageName = _perkType == PerkType.FoodClub ? "FoodClubIcon" : "SuppliesPerksIcon";
            // When rewards are available the title becomes the rewards text; at zero or below, the
            // plain summary title is used.
            Title = summary.RewardsAvailable > 0 ? summary.RewardsAvailableText : summary.Title;
            SubTitle = summary.SubTitle;
            LinkText = summary.LinkText;
            ShowAvailableRewards = summary.RewardsAvailable > 0;
            // For example, 3 rewards gives "3". The string is built even when the count is hidden.
            RewardsAvailableValue = summary.RewardsAvailable.ToString();
            LinkSelectedCommand = new Command(commandAction);
            // Automation ids are keyed on the raw summary title, not the displayed Title, so they
            // stay the same whichever title is shown.
            RewardsLabelAutomationId = summary.Title + "RewardsLabel";
            TitleLabelAutomationId = summary.Title + "TitleLabel";
            SubTitleLabelAutomationId = summary.Title + "SubtitleLabel";
            LinkLabelAutomationId = summary.Title + "LinkActionLabel";
            // Must run after Title and RewardsAvailableValue are set, because it reads both. With
            // 3 rewards and rewards text T it yields "3 T"; with none it is just the summary
            // title.
            RewardsDesc = summary.RewardsAvailable > 0 ? RewardsAvailableValue + " " + Title : Title;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public string LinkText
        {
            get => _linkText;
            set => SetProperty(ref _linkText, value);
        }

        public bool ShowAvailableRewards
        {
            get => _showAvailableRewards;
            set => SetProperty(ref _showAvailableRewards, value);
        }

        public string RewardsAvailableValue
        {
            get => _rewardsAvailableValue;
            set => SetProperty(ref _rewardsAvailableValue, value);
        }

        public string RewardsLabelAutomationId
        {
            get => _rewardsLabelAutomationId;
            set => SetProperty(ref _rewardsLabelAutomationId, value);
        }

        public string TitleLabelAutomationId
        {
            get => _titleLabelAutomationId;
            set => SetProperty(ref _titleLabelAutomationId, value);
        }

        public string SubTitleLabelAutomationId
        {
            get => _subTitleLabelAutomationId;
            set => SetProperty(ref _subTitleLabelAutomationId, value);
        }

        public string LinkLabelAutomationId
        {
            get => _linkLabelAutomationId;
            set => SetProperty(ref _linkLabelAutomationId, value);
        }

        public string RewardsDesc
        {
            get => _rewardsDesc;
            set => SetProperty(ref _rewardsDesc, value);
        }

        public string ImageName
        {
            get => _imageName;
            set => SetProperty(ref _imageName, value);
        }

        public Command LinkSelectedCommand { get; private set; }
    }
}
