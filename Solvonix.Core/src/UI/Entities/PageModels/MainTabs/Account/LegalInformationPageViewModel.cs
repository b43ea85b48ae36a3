using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
	/// <summary>
	/// Lists the legal document links in SortOrder as tappable rows and shows the app version.
	/// </summary>
	public class LegalInformationPageViewModel : NavigatingViewModel
	{
		#region Private Members

		private readonly IStaticDataRepository _staticDataRepository;
		private List<StaticDataObject> _staticDataLinks;
		private readonly IPlatformService _platformService;
		private string _versionName;
		private int _tapCount;

		#endregion

		#region public members

		public LegalInformationPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IStaticDataRepository staticDataRepository,
			IPlatformService platformService) : base(navigatingViewModelHelper)
		{
			// Title is used for Web View top navigation bar text.
			Title = AppResources.LegalInformation;

			_staticDataRepository = staticDataRepository;
			_platformService = platformService;

			// Setup Commands
			LegalInformationListItems = new ObservableRangeCollection<OneRowMenuItemDisplayModel>();
			Load = new AsyncCommand(LoadDataAsync);
			Retry = new AsyncCommand(LoadDataAsync);
			LegalItemTappedCommand = new AsyncCommand<OneRowMenuItemDisplayModel>(HandleLegalItemTappedAsync);
			AppVersionTappedCommand = new AsyncCommand(HandleAppVersionTapped);
		}

		public ObservableRangeCollection<OneRowMenuItemDisplayModel> LegalInformationListItems { get; set; }

		public IAsyncCommand<OneRowMenuItemDisplayModel> LegalItemTappedCommand { get; }

		public IAsyncCommand AppVersionTappedCommand { get; }

		public string VersionName
		{
			get => _versionName;
			set => SetProperty(ref _versionName, value);
		}

		protected override Task ClearModelData() => Task.CompletedTask;

		#endregion

		#region private members

		/// <summary>
		/// Starts the load screen life cycle. Separated load screen
		/// lifecycle from ViewModel lifecyle for instance in error handling
		/// cases like the one in test application
		/// </summary>
		/// <returns></returns>
		private async Task LoadDataAsync()
		{
			// Start a busy indicator for launch data if timed out
			// and has no network connection or bad connectivity.
			// What's important is users know when something is wrong 
			// with data loading

			try
			{
				// This runs on every load, even when the refresh below is skipped, so the guest
				// view follows the current login state.
				IsGuestUserViewVisible = !IsUserLoggedIn;

				// Refresh whenever data has timed out
				var refreshRequired = NeedsToRefresh(TimeSpan.FromSeconds(AppSettings.NeedsToRefreshTimeInSeconds));

				if (refreshRequired)
				{
					IsBusy = true;

					await LoadStaticDataAsync();
					// Set only after a successful load, so Retry after a failed one loads again.
					LastRefreshTime = DateTime.UtcNow;
					LoadCompleted = true;
					ShowErrorScreen = false;
				}
			}
			catch (Exception ex)
			{
				// Log exception
				ErrorHappened(ex);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async Task LoadStaticDataAsync()
		{
			var listItems = new ObservableRangeCollection<OneRowMenuItemDisplayModel>();
			_staticDataLinks = await _staticDataRepository.GetLinksAsync();
			
			// A null result leaves the existing list and the version text unchanged.
			if (_staticDataLinks is null) return;
			
			VersionName = $"{AppResources.SolvonixVersion} {_platformService.GetVersion()}";
			
			// Sorting happens before the count and index lookups, so the "n of total" positions
			// follow SortOrder.
			_staticDataLinks = _staticDataLinks.OrderBy(l => l.SortOrder).ToList();

			var totalLinksCount = _staticDataLinks.Count;

			foreach (var link in _staticDataLinks)
			{
				// The index is taken before the promo-terms skip, so that link still takes a
				// position and is counted in the total. With four links and promo-terms second,
				// the rows read "1 of 4", "3 of 4" and "4 of 4".
				var currentLinkIndex = _staticDataLinks.ToList().IndexOf(link);

				// hide promo-terms here, so it doesn't get included in the indexOf computation above
				if (string.Equals(link.Id, "promo-terms", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}

				listItems.Add(new OneRowMenuItemDisplayModel
				{
					Title = link.Text,
					Url = link.Url,
					IsRightArrowVisible = true,
					BackgroundViewColor = (Color)Application.Current.Resources["SolvonixWhite"],
					AccessibilityText = $"{link.Text}, " +
										string.Format(AppResources.OutOfListItems, currentLinkIndex + 1, totalLinksCount) + ", " +
										AppResources.LinkActionAccessibilityText
				});
			}

			LegalInformationListItems.ReplaceRange(listItems);
		}

		private async Task HandleLegalItemTappedAsync(OneRowMenuItemDisplayModel oneRowMenuItemDisplayModel)
		{
			if (oneRowMenuItemDisplayModel is null) return;
			await OpenUrlAsync(oneRowMenuItemDisplayModel.Url);
		}

		private Task HandleAppVersionTapped()
		{
			return Task.CompletedTask;
		}

		#endregion
	}
}
