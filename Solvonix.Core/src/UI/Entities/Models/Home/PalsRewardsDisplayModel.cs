/*
 * Turns a CompleteCareMembership into the texts for the rewards card. These are the dollars
 * available, the progress percentage, the points to the next reward, and grooming and nutrition
 * progress, plus screen-reader versions of the counts. The constructor computes everything once
 * and then calls UpdateAccessibility, which builds the spoken forms from the texts just set. Only
 * IsPalsInfoVisible and IsVitalCareMember raise change notifications.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Solvonix.Core.Entities.Models.CompleteCare;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using CompleteCareSubCategory = Solvonix.DataObjects.CompleteCareSubCategory;

namespace Solvonix.Core.UI.Entities.Models.Home
{
    public class PalsRewardsDisplayModel : ObservableObject
    {
        private readonly CompleteCareMembership _completeCareMembership;

        public PalsRewardsDisplayModel(CompleteCareMembership completeCareMembership, Action linkAction, CompleteCareSubCategory nutritionCategory)
        {
            _completeCareMembership = completeCareMembership;

            // A null membership leaves all texts null, both flags false and
            // UpgradeMembershipAction null.
            if (_completeCareMembership == null)
                return;

            IsVitalCareMember = _completeCareMembership.IsVitalCareMember;
            UpgradeText = _completeCareMembership.UpgradeLinkText;
            // The dollar sign is literal, so 5 rewards available reads "$5 " followed by
            // RewardsAvailableText.
            PalsRewardsText = $"${_completeCareMembership.RewardsAvailable} {AppResources.RewardsAvailableText}";
            // Invariant culture keeps any decimal separator a period, whatever the device locale.
            PalsRewardsPercentage = _completeCareMembership.PercentToNextReward.ToString(CultureInfo.InvariantCulture);
            NextPalsRewardsPointsText = $"{_completeCareMembership.PointsToNextReward} {AppResources.PointsText.ToLower()}";
            UpgradeMembershipAction = new Command(linkAction);
            GroomingMessageText = _completeCareMembership?.GroomingReward;
            NutritionMessageText = _completeCareMembership?.NutritionReward;
            // Progress reads as completed/target, so 2 of 5 groomings gives "2/5".
            GroomingNumberText = $"{_completeCareMembership?.GroomingCompleted}/{_completeCareMembership?.GroomingTarget}";
            NutritionNumberText = $"{_completeCareMembership?.NutritionCompleted}/{_completeCareMembership?.NutritionTarget}";
            // The food-club info shows only when a nutrition category is passed and that category
            // has a FoodClubSummary.
            IsPalsInfoVisible = nutritionCategory?.FoodClubSummary != null;
            // This has to run last, because it reads NextPalsRewardsPointsText and both message
            // texts set above.
            UpdateAccessibility();
        }

        public string PalsRewardImage1 => "resource://Solvonix.Core.UI.Resources.Images.VitalCareCoreWhiteIcon.svg";
        public string PalsRewardImage2 => "resource://Solvonix.Core.UI.Resources.Images.VitalCarePremierWhiteIcon.svg";
        public string UpgradeText { get; set; }
        public string PalsRewardsText { get; set; }
        public string NextPalsRewardsPointsText { get; set; }

        public string GroomingMessageText { get; set; }
        public string GroomingNumberText { get; set; }

        public string NutritionMessageText { get; set; }
        public string NutritionNumberText { get; set; }
        public string NextPalsRewardsPointsAccessibilityText { get; set; }
        public string GroomingNumberTextAccessibilityText { get; set; }
        public string NutritionNumberAccessibilityText { get; set; }
        public string PalsRewardsPercentage { get; set; }
        public bool IsPalsInfoVisible
        {
            get => _isPalsInfoVisible;
            set => SetProperty(ref _isPalsInfoVisible, value);
        }

        public bool IsVitalCareMember
        {
            get => _isVitalCareMember;
            set => SetProperty(ref _isVitalCareMember, value);
        }

        public ICommand UpgradeMembershipAction { get; }

        private bool _isVitalCareMember;
        private bool _isPalsInfoVisible;

        private void UpdateAccessibility()
        {
            NextPalsRewardsPointsAccessibilityText = $"{NextPalsRewardsPointsText} {AppResources.UntilNextRewardText}";
            // For 2 of 5 groomings this gives "2 OutOfText 5." followed by the grooming message.
            GroomingNumberTextAccessibilityText = $"{_completeCareMembership?.GroomingCompleted} {AppResources.OutOfText} {_completeCareMembership?.GroomingTarget}. {GroomingMessageText}";
            NutritionNumberAccessibilityText = $"{_completeCareMembership?.NutritionCompleted} {AppResources.OutOfText} {_completeCareMembership?.NutritionTarget}. {NutritionMessageText}";
        }
    }
}
