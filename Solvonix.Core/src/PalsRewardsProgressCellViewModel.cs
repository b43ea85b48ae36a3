/*
 * Prepares the text, numbers and screen-reader strings for a Pals rewards progress bar from the
 * card number and the point counts given to the constructor. Earned, remaining and maximum points
 * are stored as passed; the remaining points are not derived from the other two. The tooltip
 * command is passed through untouched and may be null.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class PalsRewardsProgressCellViewModel : BaseCellViewModel
    {
        string _palsRewardsText;
        int _rewardPointsEarned;
        string _palsRewardsNumber;
        float _completionPct;
        int _palsPtsEarned;
        int _palsPtsRemaining;
        int _palsPtsMax;
        string _palsRewardsLabel;
        string _progressAccessibilityText;
        string _palsRewardsAccessibleNumber;
        IMvxCommand _toolTipCommand;

        public string PalsRewardsProgressText
        {
            get { return _palsRewardsText; }
            set { SetProperty(ref _palsRewardsText, value); }
        }

        public string PalsRewardsLabel
        {
            get { return _palsRewardsLabel; }
            set { SetProperty(ref _palsRewardsLabel, value); }
        }

        public string PalsRewardsNumber
        {
            get { return _palsRewardsNumber; }
            set { SetProperty(ref _palsRewardsNumber, value); }
        }

        /// <summary>
        /// Reads the field directly and has no change notification of its own, so it reflects
        /// PalsPtsRemaining only when the view reads it.
        /// </summary>
        public string PalsRewardsProgressTextLeft => _palsPtsRemaining.ToString();

        public string PalsRewardsProgressTextRight => "points till your next $5 reward";

        public int RewardPointsEarned
        {
            get { return _rewardPointsEarned; }
            set { SetProperty(ref _rewardPointsEarned, value); }
        }

        public float CompletionPct
        {
            get { return _completionPct; }
            set { SetProperty(ref _completionPct, value); }
        }

        public int PalsPtsEarned
        {
            get { return _palsPtsEarned; }
            set { SetProperty(ref _palsPtsEarned, value); }
        }

        public int PalsPtsRemaining
        {
            get { return _palsPtsRemaining; }
            set { SetProperty(ref _palsPtsRemaining, value); }
        }

        public int PalsPtsMax
        {
            get { return _palsPtsMax; }
            set { SetProperty(ref _palsPtsMax, value); }
        }

        public string ProgressAccessibilityText
        {
            get { return _progressAccessibilityText; }
            set { SetProperty(ref _progressAccessibilityText, value); }
        }

        public string PalsRewardsAccessibleNumber
        {
            get { return _palsRewardsAccessibleNumber; }
            set { SetProperty(ref _palsRewardsAccessibleNumber, value); }
        }

        public IMvxCommand ToolTipCommand
        {
            get { return _toolTipCommand; }
            set { SetProperty(ref _toolTipCommand, value); }
        }

        /// <summary>
        /// When the caller gives no maximum, it defaults to 100 points.
        /// </summary>
        public PalsRewardsProgressCellViewModel(string palsNumber, int earnedPts, int remainingPts, int maxPts = 100, IMvxCommand toolTipCommand = null)
        {
            // This is the filled fraction of the bar: 40 earned of 100 gives 0.4. A maximum of 0
            // gives 0 instead of dividing by zero. Values above 1 are not clamped.
            CompletionPct = maxPts == 0 ? 0 : ((float)earnedPts) / maxPts;

            PalsPtsMax = maxPts;
            PalsPtsRemaining =  remainingPts;
            PalsPtsEarned = earnedPts;
            // Null becomes empty so the formatting below cannot fail; PalsRewardsNumber is then
            // just "#".
            palsNumber = palsNumber ?? string.Empty;
            PalsRewardsNumber = string.Format("#{0}", palsNumber);
            // Spacing out the characters lets the ID be read one character at a time: "1234"
            // becomes "1 2 3 4".
            var palsCharArr = palsNumber.ToCharArray();
            var palsCharStr = string.Join(" ", palsCharArr);
            PalsRewardsAccessibleNumber = string.Format("Your Pals rewards I.D. is {0}", palsCharStr);
            PalsRewardsProgressText = string.Format("{0} points till your next $5 reward", remainingPts);
            PalsRewardsLabel = "Pals Rewards";
            // With 40 earned, a maximum of 100 and 60 remaining, this reads "40 points earned out
            // of 100. 60 points left until reward."
            ProgressAccessibilityText = string.Format("{0} points earned out of {1}. {2} points left until reward.", earnedPts, maxPts, remainingPts);
            ToolTipCommand = toolTipCommand;
        }
    }
}
