/*
 * Shows a financing duration message and a terms text that is toggled on and off. The full terms
 * are kept in a private field, and FinancingTermsText is emptied when they are hidden.
 */
using MvvmCross.Commands;
using Xamarin.Essentials;

namespace Solvonix.Core
{
	public class FinancingOptionsCellViewModel : BaseCellViewModel
	{
		private string _financingTermsTextHolder;
		private string _financingDurationText;
		private string _financingtermsText;
		private bool _financingTermsVisible;


		public string FinancingDurationText
		{
			get => _financingDurationText;
			set => SetProperty(ref _financingDurationText, value);
		}

		public string FinancingTermsText
		{
			get => _financingtermsText;
			set => SetProperty(ref _financingtermsText, value);
		}

		public bool FinancingTermsVisible
		{
			get => _financingTermsVisible;
			set
			{
				SetProperty(ref _financingTermsVisible, value);
				// On Android the text follows the visibility flag directly: visible loads the
				// stored terms, and hidden clears them.
				if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
				{
					ToggleTermsVisibilityAndroid();
				}
				
			}
		}

		public IMvxCommand ToggleTermsVisibilityCommand { get; private set; }

		public FinancingOptionsCellViewModel(string financingDuration, string financingTerms)
		{
			// Example: "12 months" gives "Finance with Solvonix Pay for 12 months deferred
			// interest. Payment Required." The terms start hidden and unset.
			FinancingDurationText = "Finance with Solvonix Pay for " + financingDuration + " deferred interest. Payment Required.";
			_financingTermsTextHolder = financingTerms;
            ToggleTermsVisibilityCommand = new MvxCommand(DoToggleTermsVisibility);
        }

		private void DoToggleTermsVisibility()
		{
			FinancingTermsVisible = !FinancingTermsVisible;
			// The text is swapped based on its own emptiness, not FinancingTermsVisible: null or
			// empty loads the stored terms, and anything else clears them.
			if (string.IsNullOrEmpty(FinancingTermsText))
			{
				FinancingTermsText = _financingTermsTextHolder;
			}
			else
			{
				FinancingTermsText = string.Empty;
			}
			
			RaiseViewInteractionRequest(this);
		}

		private void ToggleTermsVisibilityAndroid()
		{
			if (_financingTermsVisible)
			{
				FinancingTermsText = _financingTermsTextHolder;
			}
			else
			{
				FinancingTermsText = string.Empty;
			}
			
		}
	}
}
