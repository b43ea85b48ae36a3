/*
 * A list cell holding a fixed same-day delivery terms text and an optional command for showing the
 * full terms.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// Same day terms and conditions view model
    /// </summary>
    public class SameDayTermsAndConditionsViewModel : BaseCellViewModel
    {
        private string _termsConditions;

        /// <summary>
        /// Stays null when the constructor receives no command.
        /// </summary>
        public IMvxCommand TncCommand { get; private set; }

        public string TermsConditions
        {
            get => _termsConditions;
            set => SetProperty(ref _termsConditions, value);
        }

        public SameDayTermsAndConditionsViewModel(string tncText = null, IMvxCommand tncShowCommand = null)
        {
            TermsConditions = @"By clicking ""Place Order"" I agree to recieve messages and telephone calls from door Dash regarding Same Day delivery of my order and to Door Dash's Terms of Use and Privacy Policy. I also agree to Solvonix's Terms of use and Privacy Policy.";
            TncCommand = tncShowCommand;
        }
    }
}
