/*
 * Shows a searchable single-choice list of static data items such as pet type, breed, weight or
 * activity. The user picks one, and the screen closes and publishes the pick as a
 * StaticDataXFSelectedMessage. Init sets the title and search box from the selection type and
 * builds one cell per item, marking the item already selected. Tapping a row clears every other
 * row, remembers the tapped cell, enables Save and announces the choice for screen readers. Each
 * change to the search text rebuilds the list from the full data. For environment lists, Save asks
 * for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;
using Migration.Core.Attributes;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class StaticDataSelectionListViewXFViewModel : BaseListViewModel<StaticDataSelectionListViewXFViewModel.StaticDataSelectionModel>
    {
        #region Fields

        MvxAsyncCommand _doSaveCommand;
        bool _saveEnabled;

        private string _searchQuery;

        #endregion

        #region Properties

        /// <summary>
        /// Pushes property changes to the Xamarin.Forms view as interaction events, in addition to
        /// normal binding; SaveEnabled reports through it.
        /// </summary>
        MvxInteraction<ViewModelChange> _ViewModelChanged = new MvxInteraction<ViewModelChange>();

        public IMvxInteraction<ViewModelChange> ViewModelChanged
        {
            get { return _ViewModelChanged; }
        }

        public void RaiseInteractionRequest(string propertyName, object value)
        {
            _ViewModelChanged?.Raise(new ViewModelChange() { PropertyName = propertyName, Value = value });
        }

        public MvxAsyncCommand DoSaveCommand
        {
            // The command is created on first read, and its CanExecute reads SaveEnabled through
            // CanSave.
            get { return _doSaveCommand ?? (_doSaveCommand = new MvxAsyncCommand(DoSaveAsync, CanSave));}
        }

        public bool SaveEnabled
        {
            get
            {
                return _saveEnabled;
            }
            // The backing value is stored before RaiseCanExecuteChanged, so CanSave sees the new
            // value when it is queried again. The view is then told through the interaction.
            set
            {
                SetProperty(ref _saveEnabled, value);
                DoSaveCommand.RaiseCanExecuteChanged();
                RaiseInteractionRequest(nameof(SaveEnabled), value);
            }
        }

        // searchbox property bindings
        public string SearchQuery
        {
            get
            {
                return _searchQuery;
            }

            // Every assignment reruns the search, even with an unchanged value, and replaces the
            // current list and its selection state.
            set
            {
                SetProperty(ref _searchQuery, value);
                DoSearch(value);
            }

        }

        private bool _searchVisible;
        public bool SearchVisible
        {
            get
            {
                return _searchVisible;
            }

            set
            {
                SetProperty(ref _searchVisible, value);
            }
        }

        private string _searchPlaceholderText;
        public string SearchPlaceholderText
        {
            get
            {
                return _searchPlaceholderText;
            }

            set
            {
                SetProperty(ref _searchPlaceholderText, value);
            }
        }

        #endregion // Properties

        public StaticDataSelectionListViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }


        public override bool HandleSelection
        {
            get { return true; }
        }

        public override bool HandleNavigation
        {
            get { return false; }
        }

        protected override Task Init(StaticDataSelectionModel parameter)
        {
            // RepeatCadence and Environment have no case, so their title and placeholder stay as
            // they were. The search box is turned on only for the two breed types.
            switch (parameter.SelectionType)
            {
                case StaticDataSelectionType.PetType:
                    {
                        ViewTitle = "Search Pet Type";
                        SearchPlaceholderText = "Pet Type";
                        break;
                    }
                case StaticDataSelectionType.PetBreed:
                    {
                        ViewTitle = "Search Pet Breed";
                        SearchPlaceholderText = "Pet Breed";
                        SearchVisible = true;
                        break;
                    }
                case StaticDataSelectionType.PetWeight:
                    {
                        ViewTitle = "Weight";
                        SearchPlaceholderText = "Weight";
                        break;
                    }
                case StaticDataSelectionType.PetActivity:
                    {
                        ViewTitle = "Search Pet Activity";
                        SearchPlaceholderText = "Pet Activity";
                        break;
                    }
                case StaticDataSelectionType.PetSecondaryBreed:
                    {
                        ViewTitle = "Search Pet Breed";
                        SearchPlaceholderText = "Pet Breed";
                        SearchVisible = true;
                        break;
                    }
            }

            var totalCount = 0;
            // Count enumerates the data once; the result becomes each cell's TotalListItems for "n
            // of m" announcements.
            if (parameter.StaticData != null)
            {
                totalCount = parameter.StaticData.Count();
            }

            // Cells are ordered by SortOrder, but CurrentItemIndex is the item's 1-based position
            // in the unsorted data. A cell starts selected when its Id equals SelectedItem.Id, and
            // none does when SelectedItem is null.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(parameter.StaticData.OrderBy(x => x.SortOrder).Select(p => new StaticDataSelectionCellViewModel(p.Text, null, p.ImageUrl, p, parameter.SelectedItem != null && p.Id.Equals(parameter.SelectedItem.Id)) { CurrentItemIndex = parameter.StaticData.ToList().IndexOf(p) + 1, TotalListItems = totalCount }));

            return Task.FromResult(0);
        }

        protected bool CanSave()
        {
            return SaveEnabled;
        }

        private StaticDataSelectionCellViewModel _selectedCell;

        /// <summary>
        /// Every list item is cast to StaticDataSelectionCellViewModel; Init and DoSearch build
        /// only that cell type.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            foreach (var listItem in ListItems)
            {
                ((StaticDataSelectionCellViewModel)listItem).Selected = false;
            }
            _selectedCell = ((StaticDataSelectionCellViewModel)item);
            _selectedCell.Selected = true;
            // This is the only place SaveEnabled becomes true, so Save cannot run before a row is
            // picked.
            SaveEnabled = true;
            SelectedStateAccessibility(_selectedCell);

            return base.ItemSelectedAsync(item);
        }

        /// <summary>
        /// Title takes precedence, with DataObject.Text as the fallback; nothing is announced when
        /// neither is set. For example, "Beagle" is announced as "Beagle,Currently Selected".
        /// </summary>
        private void SelectedStateAccessibility(StaticDataSelectionCellViewModel _selectedCell)
        {
            if (_selectedCell.Title != null)
            {
                SpeakOutActions(_selectedCell.Title + ",Currently Selected");
            }
            else if (_selectedCell.DataObject != null)
            {
                if (!string.IsNullOrWhiteSpace(_selectedCell.DataObject.Text))
                {
                    SpeakOutActions(_selectedCell.DataObject.Text + ",Currently Selected");
                }
            }
        }
        /// <summary>
        /// This is async void, so callers do not wait for it; with the default timeout of 0 the
        /// announcement is made right away.
        /// </summary>
        private async void SpeakOutActions(string text = "", int requiredTimeout = 0)
        {
            await Task.Delay(requiredTimeout);
            PlatformService.AccessibilityAnnouncement(text);
        }

        private void DoSearch(string query)
        {
            // Matching is a case-insensitive substring test that lowercases both sides, so "lab"
            // matches "Labrador"; a blank query restores all the data. Results keep the data's own
            // order rather than SortOrder.
            var filteredList = string.IsNullOrWhiteSpace(query) ? Parameter.StaticData : Parameter.StaticData.Where(s => s.Text.ToLower().Contains(query.ToLower()));

            var totalCount = 0;
            if (filteredList != null)
            {
                totalCount = filteredList.Count();
            }
            // Search cells get no image URL and none starts selected. _selectedCell and
            // SaveEnabled keep their earlier values even if that cell is no longer listed.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(filteredList.Select(p => new StaticDataSelectionCellViewModel(p.Text, null, null, p, false) { CurrentItemIndex = filteredList.ToList().IndexOf(p) + 1, TotalListItems = totalCount }));
        }

        private async Task DoSaveAsync()
        {
            // For environment lists, declining the confirmation leaves the screen open and
            // publishes nothing.
            if (Parameter.IsEnvironmentSelection)
            {
                if (!await UserDialogs.ConfirmAsync(Parameter.GetEnvironmentConfig()))
                {
                    return;
                }
            }

            // The pick is tagged with the selection type, so subscribers can tell which field it
            // belongs to.
            await CloseAndPublish(new StaticDataXFSelectedMessage(Parameter.SelectionType, this, _selectedCell.DataObject));
        }


        #region Models

        /// <summary>
        /// This is the navigation parameter: the items to list, what kind of choice it is, the
        /// current choice, and optional cart context. This class never reads InCartProduct or
        /// PurchasingOptions.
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

            public StaticDataSelectionModel(StaticDataSelectionType type, IEnumerable<StaticDataObject> data, StaticDataObject selectedItem, bool isEnvironmentSelection = false) : this()
            {
                SelectionType = type;
                StaticData = data;
                SelectedItem = selectedItem;
                IsEnvironmentSelection = isEnvironmentSelection;
            }

            /// <summary>
            /// This overload chains to the three-argument constructor, so IsEnvironmentSelection is
            /// always false here.
            /// </summary>
            public StaticDataSelectionModel(StaticDataSelectionType type, List<StaticDataObject> data, StaticDataObject selectedItem, InCartProduct inCartProduct, IEnumerable<PurchasingOption> purchasingOption) : this(type, data, selectedItem)
            {
                InCartProduct = inCartProduct;
                PurchasingOptions = purchasingOption;
            }

            /// <summary>
            /// Builds the exit-warning confirmation from localized strings; DoSaveAsync shows it
            /// before saving an environment choice.
            /// </summary>
            public ConfirmConfig GetEnvironmentConfig()
            {
                return new ConfirmConfig()
                {
                    Message = strings.This_will_cause_the_application_to_exit_and_you_will_need_to_relaunch_the_app__Are_you_sure_you_want_to_proceed_,
                    Title = strings.Warning,
                    OkText = strings.Yes,
                    CancelText = strings.Cancel
                };
            }
        }

        public class StaticDataXFSelectedMessage : BaseMvxMessage<StaticDataObject>
        {
            /// <summary>
            /// Type lets one subscriber tell apart the picks from different lists.
            /// </summary>
            public StaticDataSelectionType Type { get; private set; }
            public StaticDataXFSelectedMessage(StaticDataSelectionType type, object sender, StaticDataObject parameter) : base(sender, parameter)
            {
                Type = type;
            }
        }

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

        #endregion // models
    }
}
