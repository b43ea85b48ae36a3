/*
 * Shows a localized "see all rewards" title. Its lazily created ExpandCommand runs the caller's
 * action.
 */
using System;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class ExpandAllRewardsCellViewModel : BaseCellViewModel
	{
		private IMvxCommand _expandCommand;
		private readonly Action _showAllRewards;
		private string _title;

		public IMvxCommand ExpandCommand => _expandCommand ??
		                                    (_expandCommand =
			                                    new MvxCommand(Expand));

		public string Title
		{
			get =>_title;
			set => SetProperty(ref _title, value);
		}

		public ExpandAllRewardsCellViewModel(Action showAllRewards)
		{
			_showAllRewards = showAllRewards;
			Title = strings.see_all_available_rewards;
		}

		private void Expand()
		{
			// There is no null check, so the constructor's action must be non-null.
			_showAllRewards.Invoke();
		}
	}
}
