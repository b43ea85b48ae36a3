/*
 * Presents one redeemable reward offer with either an Apply or a Remove button. The canApply flag
 * given at construction picks which button is visible and which spoken text is used. Everything is
 * copied out of the reward once, in the constructor. ExpirationDate is the exception: it reads
 * through to Reward each time it is accessed.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RewardsCellViewModel : BaseCellViewModel
    {
        string _offerText;
        public string OfferText
        {
            get => _offerText;
            set => this.SetProperty(ref _offerText, value);
        }

        string _expireText;
        public string ExpireText
        {
            get => _expireText;
            set => this.SetProperty(ref _expireText, value);
        }

        bool _isNutritionBonus;
        public bool IsNutritionBonus
        {
            get => _isNutritionBonus;
            set => this.SetProperty(ref _isNutritionBonus, value);
        }

        bool _applyButtonVisible;
        public bool ApplyButtonVisible
        {
            get => _applyButtonVisible;
            set => this.SetProperty(ref _applyButtonVisible, value);
        }

        bool _removeButtonVisible;
        public bool RemoveButtonVisible
        {
            get => _removeButtonVisible;
            set => SetProperty(ref _removeButtonVisible, value);
        }

        string _AccessibilityText;
        public string AccessibilityText
        {
            get => _AccessibilityText;
            set => SetProperty(ref _AccessibilityText, value);
        }

        public PalsRewardOfferRedeemable Reward { get; private set; }

        /// <summary>
        /// Fixed at construction. SetButtonVisibility can later change which button shows without
        /// updating this value.
        /// </summary>
        public bool CanApply { get; private set; }

        bool expired;

        /// <summary>
        /// Reads straight from Reward, so it tracks the reward object rather than a copy.
        /// </summary>
        public DateTime ExpirationDate => Reward.ExpirationDate;

        public RewardsCellViewModel(PalsRewardOfferRedeemable reward, bool canApply)
        {
            OfferText = reward.Text;
            Reward = reward;
            CanApply = canApply;
            // Sets both buttons in one call, so exactly one of Apply and Remove is visible.
            SetButtonVisibility(canApply);
            IsNutritionBonus = reward.IsNutritionBonus;

            var activateAdditonalText = "Double tap to activate";
            if (canApply)
            {
                // Example: an offer text of "10% off" gives "Apply, 10% off, button, Double tap to
                // activate".
                AccessibilityText = "Apply, " + OfferText + ", button, " + activateAdditonalText;
            }
            else
            {
                AccessibilityText = "Remove, " + OfferText + ", button, " + activateAdditonalText;
            }
        }

        /// <summary>
        /// Calling this later changes the buttons but leaves AccessibilityText as it was built in
        /// the constructor.
        /// </summary>
        public void SetButtonVisibility(bool applyVisible)
        {
            ApplyButtonVisible = applyVisible;
            RemoveButtonVisible = !applyVisible;
        }
    }
}
