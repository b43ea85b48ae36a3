/*
 * Lets the user pick one StaticDataObject from a list and hands the choice back to whoever opened
 * the screen. Init sets the title and search placeholder from the selection type and builds one
 * cell per item, marking the current item. Tapping a cell via ItemSelectedAsync records it and
 * sets SaveEnabled, which refreshes the save command and forwards the value to the view through
 * ViewModelChanged. Typing into SearchQuery swaps ListItems for a filtered copy of
 * Parameter.StaticData. Saving may first ask for confirmation, then closes the screen and
 * publishes the chosen object.
 */
using System;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Acr.UserDialogs;
using Localization = Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    /// <summary>
    /// Generic picker over a list of StaticDataObject; saving publishes a StaticDataSelectedMessage
    /// tagged with the selection type and closes.
    /// </summary>
    public class StaticDataSelectionListViewModel : BaseListViewModel<StaticDataSelectionListViewModel.StaticDataSelectionModel>
    {
        /// <summary>
        /// Init uses this value to choose the title, the placeholder and whether search is visible.
        /// It is also copied into the published message, so subscribers can tell which field the
        /// choice was for.
        /// </summary>
        public enum StaticDataSelectionType
        {
            PetType,
            PetBreed,
            PetWeight,
            PetActivity,
            RepeatCadence,
            Environment,
            PetSecondaryBreed
        }

        /// <summary>
        /// Created lazily by DoSaveCommand, and guarded by CanSave.
        /// </summary>
        MvxAsyncCommand _doSaveCommand;
        private bool _saveEnabled;
        private string _searchQuery;
        private bool _searchVisible;
        private string _searchPlaceholderText;
        private StaticDataSelectionCellViewModel _selectedCell;

        /// <summary>
        /// The view subscribes to this interaction and receives name/value pairs raised by
        /// RaiseInteractionRequest.
        /// </summary>
        private MvxInteraction<ViewModelChange> _ViewModelChanged = new MvxInteraction<ViewModelChange>();
        public IMvxInteraction<ViewModelChange> ViewModelChanged => _ViewModelChanged;

        public void RaiseInteractionRequest(string propertyName, object value)
        {
            // The view also receives SaveEnabled through this interaction alongside the bound
            // property.
            _ViewModelChanged?.Raise(new ViewModelChange
            {
                PropertyName = propertyName,
                Value = value
            });
        }

        /// <summary>
        /// The command is built once and cached, so the RaiseCanExecuteChanged call in SaveEnabled
        /// reaches the same instance the view is bound to.
        /// </summary>
        public MvxAsyncCommand DoSaveCommand => _doSaveCommand ?? (_doSaveCommand = new MvxAsyncCommand(DoSaveAsync, CanSave));

        public bool SaveEnabled
        {
            get => _saveEnabled;
            set
            {
                // The command refresh and the interaction below run after every set, even when
                // SetProperty finds the value unchanged.
                SetProperty(ref _saveEnabled, value);
                // The command's CanSave reads SaveEnabled, so this must be raised after every
                // change for the button to update.
                DoSaveCommand.RaiseCanExecuteChanged();
                RaiseInteractionRequest("SaveEnabled", value);
            }
        }

        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                SetProperty(ref _searchQuery, value);
                // Each keystroke rebuilds the list from the full data set.
                DoSearch(value);
            }
        }

        public bool SearchVisible
        {
            get => _searchVisible;
            set => SetProperty(ref _searchVisible, value);
        }

        public string SearchPlaceholderText
        {
            get => _searchPlaceholderText;
            set => SetProperty(ref _searchPlaceholderText, value);
        }

        public StaticDataSelectionCellViewModel SelectedCell
        {
            get => _selectedCell;
            set => SetProperty(ref _selectedCell, value);
        }

        public StaticDataSelectionListViewModel(IAggregatedServices aggregatedServices) : base (aggregatedServices)
        {
        }

        public override bool HandleSelection => true;

        public override bool HandleNavigation => false;

        protected override Task Init(StaticDataSelectionModel parameter)
        {
            // RepeatCadence and Environment set neither a title nor a placeholder.
            switch(parameter.SelectionType)
            {
                case StaticDataSelectionType.PetWeight:
                    ViewTitle = "Weight";
                    SearchPlaceholderText = "Weight";
                    break;

                case StaticDataSelectionType.PetType:
                    ViewTitle = "Search Pet Type";
                    SearchPlaceholderText = "Pet Type";
                    break;

                // Only the two breed types turn SearchVisible on; every other type leaves it at
                // its default of false.
                case StaticDataSelectionType.PetBreed:
                    ViewTitle = "Search Pet Breed";
                    SearchPlaceholderText = "Pet Breed";
                    SearchVisible = true;
                    break;

                case StaticDataSelectionType.PetSecondaryBreed:
                    ViewTitle = "Search Pet Breed";
                    SearchPlaceholderText = "Pet Breed";
                    SearchVisible = true;
                    break;

                case StaticDataSelectionType.PetActivity:
                    ViewTitle = "Search Pet Activity";
                    SearchPlaceholderText = "Pet Activity";
                    break;
            }

            // The initial list is ordered by SortOrder, and the cell whose Id equals
            // SelectedItem.Id starts out selected.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(parameter.StaticData.OrderBy(x => x.SortOrder).Select(p => new StaticDataSelectionCellViewModel(p.Text, null, p.ImageUrl, p, (parameter.SelectedItem != null && p.Id.Equals(parameter.SelectedItem.Id)))));
            // Nothing here is awaited, so an already completed task is returned.
            return Task.FromResult(0);
        }
        /// <summary>
        /// Starts false because SaveEnabled defaults to false, so saving is disabled until a cell
        /// is tapped.
        /// </summary>
        protected bool CanSave()
        {
            return SaveEnabled;
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Clearing every cell first keeps at most one selected; the backing field is set
            // directly, so SelectedCell raises no change.
            foreach (StaticDataSelectionCellViewModel viewModel in ListItems)
                viewModel.Selected = false;

            // The item must be a StaticDataSelectionCellViewModel; the cast throws for any other
            // cell type.
            _selectedCell = (StaticDataSelectionCellViewModel)item;
            _selectedCell.Selected = true;
            // Re-selecting a different cell keeps SaveEnabled true, so the user can change their
            // choice before saving.
            SaveEnabled = true;

            return base.ItemSelectedAsync(item);
        }

        private void DoSearch(string query)
        {
            IEnumerable<StaticDataObject> list;
            // A null, empty or whitespace-only query restores the full data set, in the order it
            // was supplied rather than by SortOrder.
            if (string.IsNullOrWhiteSpace(query))
                list = Parameter.StaticData;
            else
                list = Parameter.StaticData.Where(s => s.Text.ToLower().Contains(query.ToLower()));

            // Search results lose the SortOrder, the images and the pre-selection of the first
            // list, and leave SaveEnabled unchanged.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(list.Select(p => new StaticDataSelectionCellViewModel(p.Text, null, null, p, false)));
        }

        private async Task DoSaveAsync()
        {
            // The flag can only be true when the four-argument StaticDataSelectionModel
            // constructor was called with isEnvironmentSelection set.
            if (Parameter.IsEnvironmentSelection)
            {
                // Environment changes need the user's confirmation first; declining leaves the
                // screen open and publishes nothing.
                if (!await UserDialogs.ConfirmAsync(Parameter.GetEnvironmentConfig()))
                    return;
            }

            // _selectedCell is set only through ItemSelectedAsync, and saving is enabled only
            // after that call.
            await CloseAndPublish(new StaticDataSelectedMessage(Parameter.SelectionType, this, _selectedCell.DataObject));
        }

        /// <summary>
        /// The payload is the chosen StaticDataObject. Type tells apart selections that carry the
        /// same payload type, such as PetBreed and PetSecondaryBreed.
        /// </summary>
        public class StaticDataSelectedMessage : BaseMvxMessage<StaticDataObject>
        {
            public StaticDataSelectionType Type { get; private set; }

            public StaticDataSelectedMessage(StaticDataSelectionType type, object sender, StaticDataObject parameter) : base(sender, parameter)
            {
                Type = type;
            }
        }

        /// <summary>
        /// Parameter passed in when navigating to the list. StaticData must be non-null, because
        /// Init and DoSearch both enumerate it.
        /// </summary>
        public class StaticDataSelectionModel
        {
            public IEnumerable<StaticDataObject> StaticData { get; set; }
            public StaticDataSelectionType SelectionType { get; set; }

            public StaticDataObject SelectedItem { get; set; }

            public InCartProduct InCartProduct { get; set; }
            public IEnumerable<PurchasingOption> PurchasingOptions { get; set; }

            public bool IsEnvironmentSelection { get; set; }

            public StaticDataSelectionModel()
            {
            }

            /// <summary>
            /// This is the only constructor that can turn on environment confirmation. The empty
            /// constructor leaves SelectionType at its first enum value, PetType.
            /// </summary>
            public StaticDataSelectionModel(StaticDataSelectionType type, IEnumerable<StaticDataObject> data, StaticDataObject selectedItem, bool isEnvironmentSelection = false) : this()
            {
                SelectionType = type;
                StaticData = data;
                SelectedItem = selectedItem;
                IsEnvironmentSelection = isEnvironmentSelection;
            }

            /// <summary>
            /// Passes false for isEnvironmentSelection, so this overload never asks for
            /// confirmation.
            /// </summary>
            public StaticDataSelectionModel(StaticDataSelectionType type, List<StaticDataObject> data, StaticDataObject selectedItem, InCartProduct inCartProduct, IEnumerable<PurchasingOption> purchasingOption)
                : this(type, data, selectedItem, false)
            {
                InCartProduct = inCartProduct;
                PurchasingOptions = purchasingOption;
            }

            /// <summary>
            /// Builds a new confirmation dialog from localized strings on every call. ConfirmAsync
            /// returns true only when the user chooses the OkText button, so Cancel stops the save.
            /// </summary>
            public ConfirmConfig GetEnvironmentConfig()
            {
                return new ConfirmConfig
                {
                    Message = Localization.strings.This_will_cause_the_application_to_exit_and_you_will_need_to_relaunch_the_app__Are_you_sure_you_want_to_proceed_,
                    Title = Localization.strings.Warning,
                    OkText = Localization.strings.Yes,
                    CancelText = Localization.strings.Cancel
                };
            }
        }
    }
}
