/*
 * Holds bindable state for the cart's financing option: whether the section shows, whether
 * financing is chosen, and the duration and terms texts. Each property only stores a value and
 * raises a change notification. Nothing here ties selection to visibility, so callers keep them
 * consistent.
 */
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
	/// <summary>
	/// Holds the values to display for a Financing for cart view
	/// </summary>
	public class FinancingDisplayModel : ObservableObject
	{
		private bool _isFinancingSelected;
		private string _financingDurationText;
		private string _financingTermsText;
		private bool _isFinancingSectionVisible;

		public string FinancingDurationText
		{
			get => _financingDurationText;
			set => SetProperty(ref _financingDurationText, value);
		}

		public string FinancingTermsText
		{
			get => _financingTermsText;
			set => SetProperty(ref _financingTermsText, value);
		}

		public bool IsFinancingSelected
		{
			get => _isFinancingSelected;
			set => SetProperty(ref _isFinancingSelected, value);
		}
		public bool IsFinancingSectionVisible
		{
			get => _isFinancingSectionVisible;
			set => SetProperty(ref _isFinancingSectionVisible, value);
		}
	}
}
