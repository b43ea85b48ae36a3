/*
 * Grooming reward row: uses the rewards title and the grooming icon, and shows an Unlock button
 * wired to btnAction only when the account is not enrolled. The hint text reads "Disabled" while
 * that button shows.
 */
using System;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PalsPerksGroomingCellViewModel : PalsPerksBaseCellViewModel
    {
        public PalsPerksGroomingCellViewModel(SpaClubRewards rewards, IMvxCommand btnAction, IMvxCommand showFeatureAction) 
            : base(rewards, showFeatureAction, rewards.Title, ImageStrings.ic_grooming_spa_club_rewards)
        {
            IsEnrolled = rewards.IsEnrolled;
            ShowButton = !rewards.IsEnrolled;
            ButtonText = "Unlock";
            BtnCommand = btnAction;
            HintAccessibilityText = ShowButton ? "Disabled" : ",Double tap to Activate";
        }
    }
}
