/*
 * Gives the third-party sign-up and connect screens three actions, each opening a fixed web page
 * through a navigation presentation hint: the Pals terms, the terms of use and the privacy policy.
 */
using MvvmCross.Navigation;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class ThirdPartyTermsAndConditionViewModel : BaseViewModel
	{
		public const string SolvonixPalsTermsAndConditionsUrl = "https://www.solvonix.com/content/solvonix/SolvonixStore/en_US/pet-services/help/help-pals-rewards.html#terms-conditions";
		public const string TermsOfUseUrl = "https://www.solvonix.com/content/solvonix/SolvonixStore/en_US/pet-services/terms-of-use.html";
		public const string PrivacyPolicyUrl = "https://www.solvonix.com/privacy-policy";

		/// <summary>
		/// Taken from the aggregated services in the constructor. All three methods send their hint
		/// through it without awaiting the result.
		/// </summary>
		private readonly IMvxNavigationService _navigationService;

		public ThirdPartyTermsAndConditionViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			_navigationService = aggregatedServices.NavigationService;
		}

		public void NavigateToSolvonixPalsTermsAndCondition()
		{
			_navigationService.ChangePresentation(new OpenUrlPresentationHint(SolvonixPalsTermsAndConditionsUrl, true));
		}

		public void NavigateToTermsOfUse()
		{
			_navigationService.ChangePresentation(new OpenUrlPresentationHint(TermsOfUseUrl, true));
		}

		public void NavigateToPrivacyPolicy()
		{
			_navigationService.ChangePresentation(new OpenUrlPresentationHint(PrivacyPolicyUrl, true));
		}
	}
}
