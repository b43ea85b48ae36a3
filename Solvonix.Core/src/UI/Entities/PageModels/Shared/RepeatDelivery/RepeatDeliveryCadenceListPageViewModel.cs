/*
 * Lets the user pick a repeat-delivery cadence and optionally a new shipping date, then hands the
 * choice to a caller-supplied callback and navigates back. The caller must set TransferredData
 * with a RepeatDeliveryCadenceTransferData before Load runs, because loading reads the stored
 * transfer data without a null check. Load and Retry both fetch cadence options from the static
 * data repository, trim their text, map them to selectable items and preselect the one matching
 * the product's filled purchasing option. ClearModelData drops the stored transfer data, callback,
 * selection and list so the instance can be reused.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.Models.RepeatDelivery;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery
{
    public class RepeatDeliveryCadenceListPageViewModel : NavigatingViewModel
    {
        private readonly IStaticDataRepository _staticDataRepository;
        private readonly IDialogHelper _dialogHelper;
        private RepeatDeliveryCadenceTransferData _repeatDeliveryCadenceTransferData;
        private DateTime _shippingDate;

        private StaticDataSingleSelectDisplayModel _selectedRepeatDeliveryCadence;

        private Func<RepeatDeliveryCadenceDisplayModel, Task> _repeatDeliveryCadenceReturnFunc;

        public RepeatDeliveryCadenceListPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IStaticDataRepository staticDataRepository, IDialogHelper dialogHelper) : base(navigatingViewModelHelper)
        {
            _staticDataRepository = staticDataRepository;
            _dialogHelper = dialogHelper;
            RepeatDeliveryCadenceList = new ObservableRangeCollection<StaticDataSingleSelectDisplayModel>();
            Title = AppResources.RepeatDeliveryDisplayText;
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            ChangeShippingDateCommand = new AsyncCommand(HandleChangeShippingDateAsync);
            SaveRepeatDeliveryCadenceCommand = new AsyncCommand(HandleSaveRepeatDeliveryCadenceAsync);
        }

        public DateTime ShippingDate
        {
            get => _shippingDate;
            set => SetProperty(ref _shippingDate, value);
        }

        /// <summary>
        /// Reset to false on every load and set only after the date prompt returns a value, so it
        /// reports whether ShippingDate came from the user rather than from the transfer data.
        /// </summary>
        private bool IsChangeShippingDate { get; set; }

        public IAsyncCommand ChangeShippingDateCommand { get; }

        public IAsyncCommand SaveRepeatDeliveryCadenceCommand { get; }

        public ObservableRangeCollection<StaticDataSingleSelectDisplayModel> RepeatDeliveryCadenceList { get; set; }

        public StaticDataSingleSelectDisplayModel SelectedRepeatDeliveryCadence
        {
            get => _selectedRepeatDeliveryCadence;
            set => SetProperty(ref _selectedRepeatDeliveryCadence, value);
        }

        public override object TransferredData
        {
            set
            {
                // Data of any other type is ignored, leaving previously stored transfer data and
                // callback in place.
                if (!(value is RepeatDeliveryCadenceTransferData repeaterDeliveryCadenceDataTransferData))
                    return;

                // The callback is checked before either field is assigned, so a transfer object
                // without one throws and leaves both fields unchanged.
                _repeatDeliveryCadenceReturnFunc = repeaterDeliveryCadenceDataTransferData.RepeatDeliveryCadenceReturnFunc ?? throw new Exception("You must set a RepeatDeliveryCadenceReturnFunc"); _repeatDeliveryCadenceTransferData = repeaterDeliveryCadenceDataTransferData;
            }
        }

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
                IsChangeShippingDate = false;
                // A missing status or next ship date falls back to DateTime.MinValue.
                ShippingDate = _repeatDeliveryCadenceTransferData.RepeatDelivery?.RepeatDeliveryStatus?.NextShipDate ??
                               DateTime.MinValue;

                var repeatDeliveryCadenceList = await _staticDataRepository.GetRDCadenceOptionsAsync();
                var selectedCadence = _repeatDeliveryCadenceTransferData.RepeatDelivery?.RepeatDeliveryProduct?.PurchasingOptionsFilled?.FieldNameText ?? string.Empty;

                // When the repository returns null or there is no next ship date, the list is not
                // filled and neither LoadCompleted nor ShowErrorScreen is changed.
                if (repeatDeliveryCadenceList != null &&
                    _repeatDeliveryCadenceTransferData.RepeatDelivery?.RepeatDeliveryStatus
                        ?.NextShipDate != null)
                {
                    foreach (var item in repeatDeliveryCadenceList)
                    {
                        // Null text becomes an empty string, and Replace is case-sensitive against
                        // the lowercased resource text, so only lowercase occurrences are removed.
                        // The repository items themselves are modified in place.
                        item.Text = (item.Text ?? string.Empty)
                            .Replace(AppResources.NowAndText.ToLower(), ""); // Remove Now and from the freq
                    }

                    RepeatDeliveryCadenceList.ReplaceRange(repeatDeliveryCadenceList.Select(i => new StaticDataSingleSelectDisplayModel
                    {
                        Id = i.Id,
                        Title = i.Text
                    }));

                    // Items are matched by Id against FieldNameText. If nothing matches,
                    // SelectedRepeatDeliveryCadence keeps whatever value it already had.
                    if (!selectedCadence.IsBlank())
                    {
                        var selectedCadenceItem =
                            RepeatDeliveryCadenceList?.FirstOrDefault(a => a.Id == selectedCadence);

                        if (selectedCadenceItem != null)
                            SelectedRepeatDeliveryCadence = selectedCadenceItem;
                    }

                    // This runs after selection so the selected Id is known. Each item gets its
                    // 1-based position and the total, e.g. the third of five items gets 3 and 5.
                    for (var i = 0; i < RepeatDeliveryCadenceList?.Count; i++)
                        RepeatDeliveryCadenceList[i].UpdateAccessibilityText(RepeatDeliveryCadenceList[i],SelectedRepeatDeliveryCadence?.Id, 
                            RepeatDeliveryCadenceList.Count, i + 1);

                    LoadCompleted = true;
                    ShowErrorScreen = false;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null transfer object when TransferredData was never
                // set, is passed to ErrorHappened instead of propagating to the command.
                ErrorHappened(e);
            }
        }

        private async Task HandleChangeShippingDateAsync()
        {
            var date = await _dialogHelper.DatePromptAsync(AppResources.ShippingDateText);
            // A cancelled prompt leaves both the date and the changed flag untouched.
            if (date == null) return;

            ShippingDate = date.Value;
            IsChangeShippingDate = true;
        }

        private async Task HandleSaveRepeatDeliveryCadenceAsync()
        {
            // With no selection, saving does nothing and the page stays open.
            if (SelectedRepeatDeliveryCadence == null) return;

            var repeatDeliveryCadenceDisplayModel = new RepeatDeliveryCadenceDisplayModel
            {
                CadenceId = SelectedRepeatDeliveryCadence.Id,
                CadenceDateTime = ShippingDate,
                IsShippingDateChanged = IsChangeShippingDate
            };

            // The callback's task is not awaited, so navigation back starts without waiting for it
            // to finish.
            _repeatDeliveryCadenceReturnFunc?.Invoke(repeatDeliveryCadenceDisplayModel);

            await GoBackAsync();
        }

        /// <summary>
        /// ShippingDate is not reset here. The next load overwrites it from the transfer data.
        /// </summary>
        protected override Task ClearModelData()
        {
            _repeatDeliveryCadenceTransferData = null;
            _repeatDeliveryCadenceReturnFunc = null;
            SelectedRepeatDeliveryCadence = null;
            RepeatDeliveryCadenceList.Clear();
            IsChangeShippingDate = false;
            return Task.CompletedTask;
        }
    }
}
