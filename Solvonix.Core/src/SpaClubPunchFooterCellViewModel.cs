/*
 * Backs the footer row under the punch list. It holds a terms link and a two-part "not seeing
 * punches" message. The constructor derives screen reader labels for the two linked texts and
 * wraps the two commands passed in.
 */
using System;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class SpaClubPunchFooterCellViewModel : BaseCellViewModel
    {
        private string _TncText;
        private string _notSeeingPunchesText1;
        private string _notSeeingPunchesText2;
        private string _TncAccessibilityText;
        private string _NotSeeingPunchesAccessibilityText2;
        public string TncText { get => _TncText; set => SetProperty(ref _TncText, value); }
        public string TncAccessibilityText { get => _TncAccessibilityText; set => SetProperty(ref _TncAccessibilityText, value); }
        public string NotSeeingPunchesText1 { get => _notSeeingPunchesText1; set => SetProperty(ref _notSeeingPunchesText1, value); }
        public string NotSeeingPunchesText2 { get => _notSeeingPunchesText2; set => SetProperty(ref _notSeeingPunchesText2, value); }
        public string NotSeeingPunchesAccessibilityText2 { get => _NotSeeingPunchesAccessibilityText2; set => SetProperty(ref _NotSeeingPunchesAccessibilityText2, value); }
        public IMvxCommand TncCommand { get; set; }
        public IMvxCommand NotSeeingPunchesCommand { get; set; }

        public SpaClubPunchFooterCellViewModel(string tncText, IMvxCommand tncCommnd, string notSeeingPunchesText1, string notSeeingPunchesText2, IMvxCommand notSeeingPunchesCommand)
        {
            TncText = tncText;
            // A suffix marks the text as a link for screen readers. For example, "Terms" becomes
            // "Terms Link". Null or empty text gives an empty label.
            TncAccessibilityText = !String.IsNullOrEmpty(TncText) ? TncText + " Link" : "";
            // The wrapper makes a null command a no-op tap instead of a null binding.
            TncCommand = new MvxCommand(() => tncCommnd?.Execute());
            NotSeeingPunchesText1 = notSeeingPunchesText1;
            NotSeeingPunchesText2 = notSeeingPunchesText2;
            // Only the second part gets a link label, since only that part is tied to a command.
            // NotSeeingPunchesText1 has no accessibility text of its own.
            NotSeeingPunchesAccessibilityText2 = !String.IsNullOrEmpty(NotSeeingPunchesText2) ? NotSeeingPunchesText2 + " Link" : "";
            // Same null-tolerant wrapping as TncCommand.
            NotSeeingPunchesCommand = new MvxCommand(() => notSeeingPunchesCommand?.Execute());
        }
    }
}
