/*
 * Drives the onboarding step where the user picks a pet's primary and secondary breed and a weight
 * band with a slider. Init resets the slider, asks the static data service for pet types with
 * RefreshBreeds as the callback, and watches connectivity. RefreshBreeds builds the breed list and
 * may preselect an "unknown" entry. Picks made on a separate selection list come back as messages
 * into OnBreedSelection, which sets the selected-breed properties, and those properties revalidate
 * the form. GoNext blocks on validation errors, then writes the breed ids and weight into
 * Parameter.Pet and moves to step 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Essentials;
using static Solvonix.Core.StaticDataSelectionListViewModel;
using static Solvonix.DataObjects.Pet;

namespace Solvonix.Core
{
    public class IntroStep3ViewModel: BaseIntroStepViewModel
    {
        /// <summary>
        /// Subscribes to both selection message types, so a pick from either kind of selection list
        /// ends up in one of the OnBreedSelection overloads.
        /// </summary>
        public IntroStep3ViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            SubscribeForMessage<StaticDataSelectionListViewModel.StaticDataSelectedMessage>(OnBreedSelection, true, false);
            SubscribeForMessage<StaticDataSelectionListViewXFViewModel.StaticDataXFSelectedMessage>(
                OnBreedSelection, true, false);
        }

        /// <summary>
        /// Raised on every assignment to SliderValue, including the reset in Init, with null event
        /// args.
        /// </summary>
        public event EventHandler SliderValueUpdated;

        /// <summary>
        /// Joined to the pet type id to form the image name, so TypeId 2 gives "img_pettype_2". If
        /// the pet or its type id is null, the name is just the bare prefix.
        /// </summary>
        const string _PetTypeImageNamePrefix = "img_pettype_";

        string _PetTypeImageName;
        int _SliderValue;

        string _PrimaryBreedText;
        StaticDataObject _SelectedPrimaryBreed;
        bool _PrimaryBreedIsSelected;
        string _SecondaryBreedText;
        StaticDataObject _SelectedSecondaryBreed;

        IMvxCommand _GoBackCommand;
        IMvxCommand _GoNextCommand;
        IMvxCommand _ShowValidationMessagesCommand;
        IMvxCommand _ShowPrimaryBreedOptionsCommand;
        IMvxCommand _ShowSecondaryBreedOptionsCommand;

        bool _FormIsValid;
        List<string> _FormErrorList;

        /// <summary>
        /// Starts as an empty collection, so Breeds is not null before RefreshBreeds has run.
        /// </summary>
        MvxObservableCollection<StaticDataObject> _Breeds = new MvxObservableCollection<StaticDataObject>();

        protected virtual void OnSliderValueUpdated(EventArgs e)
        {
            SliderValueUpdated?.Invoke(this, e);
        }

        protected override Task Init(PetParameter parameter)
        {
            // Tracks the step only during onboarding. This check reads the base Parameter
            // property, not the incoming argument.
            if (Parameter != null && Parameter.IsOnBoarding)
            {
                TrackingService.PostTrackingEvent("intro-step3");
            }

            SliderValue = 0;
            // RefreshBreeds is passed as a callback, so the breed list is filled whenever the
            // service delivers the pet types.
            SolvonixStaticDataService.GetPetTypesListAsync(RefreshBreeds);
            SubscribeForMessage<ConnectivityChangedMessage>(OnConnectivityChanged, true, true);

            // Shows the no-connection screen when offline, but Init still goes on to set the image
            // and validate.
            if (!ConnectivityHelper.IsConnected)
            {
                NavigationService.Navigate<NoConnectionViewModel>();
            }

            try
            {
                PetTypeImageName = _PetTypeImageNamePrefix + parameter?.Pet?.TypeId;

                // Validates once up front, so the form reads as invalid until a primary breed is
                // selected, either by the user or by the default in RefreshBreeds.
                UpdateFormValidationErrors();
            }
            catch (System.Exception e)
            {
                var props = new Dictionary<string, string>
                {
                    {"viewModel_name", "IntroStep3ViewModel"},
                    {"method_name", "Init"},
                    { "ExceptionMessage", e.Message }
                };
                Logger.Error(e, props);
            }
            return base.Init(parameter);
        }

        /// <summary>
        /// Any network access other than full Internet opens the no-connection screen. Regaining
        /// Internet closes that full-screen presentation through the hint.
        /// </summary>
        protected void OnConnectivityChanged(ConnectivityChangedMessage msg)
        {
            if (msg.Parameter.NetworkAccess != NetworkAccess.Internet)
            {
                NavigationService.Navigate<NoConnectionViewModel>();
            }
            else
            {
                NavigationService.ChangePresentation(new CloseFullScreenPresentationHint());
            }
        }

        public bool IsDog => base.IsDog;

        /// <summary>
        /// The message type decides which slot is filled, and other selection types are ignored.
        /// The view also gets an interaction request keyed by the property name, carrying the breed
        /// text.
        /// </summary>
        void OnBreedSelection(StaticDataSelectedMessage obj)
        {
            if (obj.Type == StaticDataSelectionType.PetBreed)
            {
                SelectedPrimaryBreed = obj.Parameter;
                RaiseViewInteractionRequest(nameof(SelectedPrimaryBreed), SelectedPrimaryBreed.Text);
            }
            else if (obj.Type == StaticDataSelectionType.PetSecondaryBreed)
            {
                SelectedSecondaryBreed = obj.Parameter;
                RaiseViewInteractionRequest(nameof(SelectedSecondaryBreed), SelectedSecondaryBreed.Text);
            }
        }

        /// <summary>
        /// Same routing as the overload above, for messages from the XF selection list.
        /// </summary>
        void OnBreedSelection(StaticDataSelectionListViewXFViewModel.StaticDataXFSelectedMessage obj)
        {
            if (obj.Type == StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetBreed)
            {
                SelectedPrimaryBreed = obj.Parameter;
                RaiseViewInteractionRequest(nameof(SelectedPrimaryBreed), SelectedPrimaryBreed.Text);
            }
            else if (obj.Type == StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetSecondaryBreed)
            {
                SelectedSecondaryBreed = obj.Parameter;
                RaiseViewInteractionRequest(nameof(SelectedSecondaryBreed), SelectedSecondaryBreed.Text);
            }
        }
        /// <summary>
        /// Uses the related objects of the pet type whose Id matches Parameter.Pet.TypeId. A
        /// missing list or unmatched type becomes an empty list, which then falls back to the
        /// service's full ListOfBreeds.
        /// </summary>
        public void RefreshBreeds(List<StaticDataObject> petTypesResponse)
        {
            var subBreeds = petTypesResponse
                           ?.FirstOrDefault(p => p.Id == Parameter?.Pet?.TypeId)
                           ?.RelatedObjects ?? new List<StaticDataObject>();

            if (subBreeds == null || !subBreeds.Any())
            {
                subBreeds = SolvonixStaticDataService.StaticData.ListOfBreeds;
            }

            // Keeps only breeds flagged InRdm. These assignments go to the backing field rather
            // than through the Breeds setter.
            _Breeds = new MvxObservableCollection<StaticDataObject>(
                    subBreeds.Where(b => b.InRdm)
                 );

            _Breeds = new MvxObservableCollection<StaticDataObject>(Breeds.OrderBy(b => b.Text));
            // Finds the first breed whose text contains "unknown" in any letter case. For example,
            // Beagle, Unknown, Akita sorts to Akita, Beagle, Unknown, and the move below makes it
            // Unknown, Akita, Beagle.
            var unknownItem = Breeds.Where(t => t.Text.ToLower().Contains("unknown")).FirstOrDefault();

            if (unknownItem != null)
            {
                int index = Breeds.IndexOf(unknownItem);
                Breeds.Move(index, 0);
            }

            // Rewrites SortOrder to match the final position, so Unknown gets 0, Akita 1 and
            // Beagle 2 in the example above.
            for (int i = 0; i < Breeds.Count; i++)
            {
                Breeds[i].SortOrder = i;
            }
            // Preselects the unknown breed only when no primary breed is set yet. It goes through
            // a built message so the view gets the same interaction request as for a real pick.
            if (SelectedPrimaryBreed == default && unknownItem != null)
            {
                OnBreedSelection(new StaticDataSelectionListViewModel.StaticDataSelectedMessage(StaticDataSelectionListViewModel.StaticDataSelectionType.PetBreed, this, unknownItem));
            }
        }
        #region Bindings

        public string PetTypeImageName
        {
            get => _PetTypeImageName;
            set => SetProperty(ref _PetTypeImageName, value);
        }

        /// <summary>
        /// The setter raises SliderValueUpdated even when the value does not change.
        /// </summary>
        public int SliderValue
        {
            get => _SliderValue;
            set
            {
                SetProperty(ref _SliderValue, value);
                OnSliderValueUpdated(null);
            }
        }

        public string PrimaryBreedText
        {
            get => _PrimaryBreedText;
            set => SetProperty(ref _PrimaryBreedText, value);
        }

        /// <summary>
        /// Setting a breed also updates the display text and the selected flag, announces the
        /// choice for accessibility, and reruns validation.
        /// </summary>
        public StaticDataObject SelectedPrimaryBreed
        {
            get => _SelectedPrimaryBreed;
            set
            {
                SetProperty(ref _SelectedPrimaryBreed, value);
                PrimaryBreedText = value.Text;
                PrimaryBreedIsSelected = value != null;
                if (PrimaryBreedIsSelected && !String.IsNullOrEmpty(PrimaryBreedText))
                {
                    CallSelectedPetType("Selected primary breed, current value is " + PrimaryBreedText);
                }
                UpdateFormValidationErrors();
            }
        }
        /// <summary>
        /// Fire-and-forget. It waits 1.5 seconds before the accessibility announcement and skips it
        /// when PlatformService is null.
        /// </summary>
        async void CallSelectedPetType(string text)
        {
            await Task.Delay(1500);
            PlatformService?.AccessibilityAnnouncement(text);
        }
        public bool PrimaryBreedIsSelected
        {
            get => _PrimaryBreedIsSelected;
            set => SetProperty(ref _PrimaryBreedIsSelected, value);
        }

        public string SecondaryBreedText
        {
            get => _SecondaryBreedText;
            set => SetProperty(ref _SecondaryBreedText, value);
        }


        public StaticDataObject SelectedSecondaryBreed
        {
            get => _SelectedSecondaryBreed;
            set
            {
                SetProperty(ref _SelectedSecondaryBreed, value);
                SecondaryBreedText = value.Text;
                if (!String.IsNullOrEmpty(SecondaryBreedText))
                {
                    CallSelectedPetType("Selected secondary breed, current value is " + SecondaryBreedText);
                }
                UpdateFormValidationErrors();
            }
        }

        /// <summary>
        /// Null unless the pet is a dog or a cat; otherwise the dog or cat list, depending on
        /// IsDog.
        /// </summary>
        public List<PetWeightOption> WeightOptions
        {
            get
            {
                List<PetWeightOption> returnMe = null;

                if (IsDogOrCat == true)
                {
                    returnMe = IsDog == true ? DogWeightOptions : CatWeightOptions;
                }

                return returnMe;
            }
        }

        /// <summary>
        /// Builds a new list on every read from the Pet tuples. Item1 becomes the name, Item3 and
        /// Item4 the range, and Item2 the text.
        /// </summary>
        public List<PetWeightOption> DogWeightOptions => DataObjects.Pet.DogWeightOptions.Select(p =>
            new PetWeightOption(p.Item1, new System.Tuple<int, int>(p.Item3, p.Item4), p.Item2)
        ).ToList();

        public List<PetWeightOption> CatWeightOptions => DataObjects.Pet.CatWeightOptions.Select(p =>
            new PetWeightOption(p.Item1, new System.Tuple<int, int>(p.Item3, p.Item4), p.Item2)
        ).ToList();

        public MvxObservableCollection<StaticDataObject> Breeds
        {
            get => _Breeds;
            set => SetProperty(ref _Breeds, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first access and cached in its field.
        /// </summary>
        public IMvxCommand GoBackCommand => _GoBackCommand ??
            (_GoBackCommand = new MvxAsyncCommand(DoGoBack));

        public IMvxCommand GoNextCommand => _GoNextCommand ??
            (_GoNextCommand = new MvxAsyncCommand(DoGoNext));

        public IMvxCommand ShowValidationMessagesCommand => _ShowValidationMessagesCommand ??
            (_ShowValidationMessagesCommand = new MvxAsyncCommand(DoShowValidationMessages));

        /// <summary>
        /// While the backing field is null, every read returns a new command wrapping
        /// DoShowPrimaryBreedOptions. Once the field is set, a read raises CanExecuteChanged before
        /// returning it.
        /// </summary>
        public IMvxCommand ShowPrimaryBreedOptionsCommand
        {
            get
            {
                if (_ShowPrimaryBreedOptionsCommand == null)
                {
                    return new MvxAsyncCommand(DoShowPrimaryBreedOptions);
                }
                _ShowPrimaryBreedOptionsCommand.RaiseCanExecuteChanged();
                return _ShowPrimaryBreedOptionsCommand;
            }
        }

        /// <summary>
        /// Opens the selection list with the current breeds and selection. The result comes back
        /// later as a StaticDataSelectedMessage, not as the return value of Navigate.
        /// </summary>
        async Task DoShowPrimaryBreedOptions()
        {
            var model = new
                StaticDataSelectionModel(StaticDataSelectionType.PetBreed,
                    Breeds, SelectedPrimaryBreed, false);

            await NavigationService
                .Navigate<StaticDataSelectionListViewModel,
                    StaticDataSelectionModel>(model);
        }

        public IMvxCommand ShowSecondaryBreedOptionsCommand
        {
            get
            {
                if (_ShowSecondaryBreedOptionsCommand == null)
                {
                    return new MvxAsyncCommand(DoShowSecondaryBreedOptions);
                }
                _ShowSecondaryBreedOptionsCommand.RaiseCanExecuteChanged();
                return _ShowSecondaryBreedOptionsCommand;
            }
        }

        /// <summary>
        /// Same as the primary picker, but tagged PetSecondaryBreed, so the reply fills the
        /// secondary slot.
        /// </summary>
        async Task DoShowSecondaryBreedOptions()
        {
            var model = new
                StaticDataSelectionModel(StaticDataSelectionType.PetSecondaryBreed,
                    Breeds, SelectedSecondaryBreed, false);

            await NavigationService
                .Navigate<StaticDataSelectionListViewModel,
                    StaticDataSelectionModel>(model);
        }

        Task DoGoBack()
        {
            return Close();
        }

        /// <summary>
        /// Stops here when the validation dialog was shown. Passing validation guarantees that
        /// SelectedPrimaryBreed is set before its Id is read.
        /// </summary>
        async Task DoGoNext()
        {
            if (await DoShowValidationMessages())
            {
                return;
            }

            // Populate breed and secondary
            Parameter.Pet.BreedId = SelectedPrimaryBreed.Id;

            // The secondary breed is stored only for dogs, and it may be null.
            if (IsDog)
            {
                Parameter.Pet.SecondaryBreedId = SelectedSecondaryBreed?.Id;
            }

            if (IsDogOrCat)
            {
                // The slider value is used as an index into WeightOptions, and the lower bound of
                // that band is stored. For example, a slider at 2 picks the third option and
                // stores Range.Item1.
                Parameter.Pet.WeightInLbs = WeightOptions[SliderValue].Range.Item1;
            }

            await NavigationService.Navigate(typeof(IntroStep4ViewModel), Parameter);
        }

        /// <summary>
        /// Returns true when the form is invalid, after an alert shows only the first error. The
        /// caller treats true as "do not proceed".
        /// </summary>
        async Task<bool> DoShowValidationMessages()
        {
            if (!FormIsValid)
            {
                await UserDialogs
                            .AlertAsync(FormErrorList.First()
                            , strings.whoops
                            , strings.OK);

                return true;
            }
            return false;
        }

        public bool FormIsValid
        {
            get => _FormIsValid;
            set => SetProperty(ref _FormIsValid, value);
        }

        /// <summary>
        /// The only rule checked is that a primary breed is selected.
        /// </summary>
        void UpdateFormValidationErrors()
        {
            var list = new List<string>();

            if (!PrimaryBreedIsSelected)
            {
                list.Add(strings.Please_select_a_primary_breed);
            }

            FormErrorList = list;
        }

        /// <summary>
        /// Every assignment recomputes FormIsValid, which is true exactly when the list is empty.
        /// </summary>
        List<string> FormErrorList
        {
            get => _FormErrorList;
            set
            {
                _FormErrorList = value;
                FormIsValid = !_FormErrorList.Any();
            }
        }


        #endregion
    }

    /// <summary>
    /// One weight band: an internal name, a pair of integer bounds, and display text.
    /// </summary>
    public class PetWeightOption
    {
        public PetWeightOption(string name, System.Tuple<int, int> range, string text)
        {
            Name = name;
            Range = range;
            Text = text;
        }
        public string Name { get; set; }

        public System.Tuple<int, int> Range { get; set; }
        public string Text { get; set; }
    }
}
