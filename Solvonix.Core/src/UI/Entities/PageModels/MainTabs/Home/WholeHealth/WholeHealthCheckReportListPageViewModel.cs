/*
 * Builds the list of whole-health check rows for one pet and opens the recommendations for a
 * chosen row. The pet id arrives through TransferredData. Load and Retry both run the same loader,
 * which fetches the report from the whole-health service, copies its header texts into bindable
 * properties and turns each check into a display row with an icon path and spoken accessibility
 * text. Opening recommendations sets BlockExecutingAppearingCommand, so the next run of the loader
 * returns once without touching the list. ClearModelData empties the list and forgets the pet id.
 */
using Solvonix.Core.Entities.Enums.WholeHealth;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth
{
    public class WholeHealthCheckReportListPageViewModel : NavigatingViewModel
    {
        #region Private Variables
        private readonly IWholeHealthService _wholeHealthService;
        private string _petMasterId;
        private string _wholeHealthReportIntroHeader;
        private string _wholeHealthReportIntroText;
        private string _wholeHealthReportPetHeader;
        #endregion

        #region Properties
        public string WholeHealthReportIntroHeader
        {
            get => _wholeHealthReportIntroHeader;
            set => SetProperty(ref _wholeHealthReportIntroHeader, value, nameof(WholeHealthReportIntroHeader));
        }

        public string WholeHealthReportIntroText
        {
            get => _wholeHealthReportIntroText;
            set => SetProperty(ref _wholeHealthReportIntroText, value, nameof(WholeHealthReportIntroText));
        }

        public string WholeHealthReportPetHeader
        {
            get => _wholeHealthReportPetHeader;
            set => SetProperty(ref _wholeHealthReportPetHeader, value, nameof(WholeHealthReportPetHeader));
        }
        /// <summary>
        /// Only string values are kept. Null or any other type leaves the previous pet id
        /// unchanged.
        /// </summary>
        public override object TransferredData
        {
            set
            {
                if (value is string petMasterId)
                {
                    _petMasterId = petMasterId;
                }
            }
        }
        public ObservableRangeCollection<WholeHealthCheckReportDisplayModel> WholeHealthCheckReportList { get; }
        public IAsyncCommand<WholeHealthCheckReportDisplayModel> ShowWholeHealthCheckReportRecommendationsCommand { get; }
        #endregion

        #region Constructor
        public WholeHealthCheckReportListPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IWholeHealthService wholeHealthService) : base(navigatingViewModelHelper)
        {
            _wholeHealthService = wholeHealthService;

            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            WholeHealthCheckReportList = new ObservableRangeCollection<WholeHealthCheckReportDisplayModel>();
            ShowWholeHealthCheckReportRecommendationsCommand = new AsyncCommand<WholeHealthCheckReportDisplayModel>(ShowWholeHealthCheckReportRecommendationsAsync);
        }
        #endregion

        #region Private Methods
        private async Task LoadDataAsync()
        {
            IsBusy = true;
            await LoadDataInternalAsync();
            IsBusy = false;
        }

        private async Task LoadDataInternalAsync()
        {
            try
            {
                // This one-shot flag is set by ShowWholeHealthCheckReportRecommendationsAsync and
                // cleared here. Only the first load after that navigation returns early, leaving
                // the existing rows, LoadCompleted and ShowErrorScreen as they were.
                if (BlockExecutingAppearingCommand)
                {
                    BlockExecutingAppearingCommand = false;
                    return;
                }

                // Clearing before validation means a blank id or an empty report leaves an empty
                // list rather than the rows of an earlier pet.
                WholeHealthCheckReportList.Clear();
   
                ShowErrorScreen = false;

                // A missing id, for example after ClearModelData set it to null, marks the load
                // complete and shows a message without calling the service.
                if (_petMasterId.IsBlank())
                {
                    LoadCompleted = true;
                    await DisplayMessage("", AppResources.NotValidWholeHealthCheckText);
                    return;
                }

                var response = await _wholeHealthService.GetWholeHealthForPetAsync(_petMasterId);
                // The header texts are assigned before Checks is inspected, so they are updated
                // even when the report has no checks.
                WholeHealthReportIntroHeader = response.IntroHeader;
                WholeHealthReportIntroText = response.IntroText;
                WholeHealthReportPetHeader = response.PetHeader;

                // A report without checks is handled like a blank id: the load is marked complete,
                // a message is shown, and the list stays empty.
                if (response?.Checks is null || !response.Checks.Any())
                {
                    // As in the blank-id path, LoadCompleted is set before the message.
                    LoadCompleted = true;
                    await DisplayMessage("", AppResources.NotValidWholeHealthCheckText);
                    return;
                }

                var wholeHealthCheckReportList = new List<WholeHealthCheckReportDisplayModel>();
                // The index is 1-based and feeds the "n of total" part of the accessibility text.
                // With three checks the rows get 1, 2 and 3, each with total 3.
                int currentIndex = 1;
                int totalCount = response.Checks.Count;
                foreach (var check in response.Checks)
                {
                    // Skipped checks get no icon, Failed maps to the WhUnderWeight image and
                    // Passed to WhReportCheck. The accessibility text reads category, answer and
                    // position, and adds the recommendations and link phrases only when
                    // HasRecommendations is true.
                    wholeHealthCheckReportList.Add(new WholeHealthCheckReportDisplayModel
                    {
                        Check = check,
                        Category = check.Category,
                        Answer = check.Answer,
                        HasRecommendations = check.HasRecommendations,
                        IconName = check.Status == WholeHealthCheckStatus.Skipped
                            ? string.Empty
                            : $"resource://Solvonix.Core.UI.Resources.Images.{(check.Status switch { WholeHealthCheckStatus.Failed => "WhUnderWeight", WholeHealthCheckStatus.Passed => "WhReportCheck", _ => string.Empty })}.svg",
                        CategoryAccessibilityText = $"{check.Category}, {check.Answer}, {string.Format(AppResources.OutOfListItems, currentIndex, totalCount)}{(check.HasRecommendations ? $",{AppResources.SeeRecommendationsText},{AppResources.LinkActionAccessibilityText}" : string.Empty)}",
                    });
                    currentIndex++;
                }

                // The rows are built in a local list first and then swapped in with one range
                // replacement instead of adding them to the bound collection one at a time.
                WholeHealthCheckReportList.ReplaceRange(wholeHealthCheckReportList);

                LoadCompleted = true;
                ShowErrorScreen = false;
            }
            catch (Exception e)
            {
                // Any exception from the fetch or the mapping ends up here, and LoadCompleted is
                // not set on this path.
                ErrorHappened(e);
            }

        }

        private async Task ShowWholeHealthCheckReportRecommendationsAsync(WholeHealthCheckReportDisplayModel wholeHealthCheckReportDisplayModel)
        {
            // The flag is set before navigating so that coming back from the detail page keeps
            // this list instead of reloading it.
            BlockExecutingAppearingCommand = true;
            
            // The tracking key joins the category label, a colon and the row's category. A null
            // answer is sent as an empty string.
            var dict = new Dictionary<string, string>
            {
                { AppResources.CategoryText + ":" + wholeHealthCheckReportDisplayModel.Category, wholeHealthCheckReportDisplayModel.Answer ?? ""},
            };
            PostTracking("whc-see-recommendations", dict);
            // The detail page receives the underlying check model, not the display row.
            await NavigationHelper.NavigateAsync<WholeHealthCategoryDetailListPageViewModel>(Navigation, wholeHealthCheckReportDisplayModel.Check);
        }
        #endregion

        #region Common Functions
        /// <summary>
        /// After this runs, the next load takes the blank-id path unless TransferredData supplies
        /// an id again.
        /// </summary>
        protected override Task ClearModelData()
        {
            WholeHealthCheckReportList.Clear();
            _petMasterId = null;
            return Task.CompletedTask;
        }
        #endregion

    }
}
