/*
 * Runs the first step of a pet-creation intro flow: it shows pet types as selectable cells, and
 * picking one writes the type id onto a shared PetParameter and navigates to step two with that
 * parameter. The parameter comes from Init, or is created with IsOnBoarding set if it is still
 * null when the view appears. Its flags set the skip button's wording and where skip or cancel
 * leads. On appearance, pet types are requested through a callback that fills ListItems, login
 * state is checked, and an offline device is sent to a no-connection screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class IntroStep1ViewModel : BaseListViewModel<PetParameter>
    {
        /// <summary>
        /// State shared by selection, skip and the button texts. It is null until Init or
        /// ViewAppeared assigns it, and SkipButtonText, SkipAccessibilityText and the commands
        /// dereference it directly.
        /// </summary>
        private PetParameter _PetParameter;
        /// <summary>
        /// Joined with a pet type id to form each cell's image name, e.g. id 3 gives
        /// "img_pettype_3".
        /// </summary>
        private const string _PetTypeImageNamePrefix = "img_pettype_";
        private bool _ShowDoThisLaterButton;
        private string _UserActionPrompt = strings.already_have_pet_profile;
        private bool _ShowLoginButton;
        private IMvxCommand _LoginCommand;
        private IMvxCommand _SkipCommand;

        public bool ShowDoThisLaterButton
        {
            get { return _ShowDoThisLaterButton; }
            set
            {
                SetProperty(ref _ShowDoThisLaterButton, value);
            }
        }

        public string UserActionPrompt
        {
            get { return _UserActionPrompt; }
            set { SetProperty(ref _UserActionPrompt, value); }
        }

        public bool ShowLoginButton
        {
            get { return _ShowLoginButton; }
            set
            {
                SetProperty(ref _ShowLoginButton, value);
                // Runs even when the value is unchanged, so the constructor's false still switches
                // the prompt from the field's initial already_have_pet_profile to
                // create_new_pet_profile_for_account.
                UserActionPrompt = _ShowLoginButton ? strings.already_have_pet_profile : strings.create_new_pet_profile_for_account;
            }
        }

        public string SkipButtonText
        {
            get
            {
                // Outside onboarding the button cancels; during onboarding it skips.
                if(!_PetParameter.IsOnBoarding)
                {
                    return "Cancel";
                }
                return "Skip for Now";
            }
        }

        public string SkipAccessibilityText
        {
            get
            {
                if (!_PetParameter.IsOnBoarding)
                {
                    return "Cancel button";
                }
                return "Skip for Now button";
            }
        }

        public override bool HandleSelection => true;

        public IntroStep1ViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Starts empty so that OnPetTypesFetched's emptiness check lets the first fetched list
            // through.
            ListItems = new MvxObservableCollection<BaseCellViewModel>();
            ShowLoginButton = false;
        }

        protected override async Task Init(PetParameter parameter)
        {
            if (parameter == null)
            {
                // IsOnBoarding is not set here, unlike the fallback in ViewAppeared.
                _PetParameter = new PetParameter() { Pet = new Pet() };
            }
            else
            {
                _PetParameter = parameter;
            }
            await Task.CompletedTask;
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            var selectedVM = item as PetTypeSelectionCollectionViewCellViewModel;
            // The chosen type id goes onto the parameter's pet, and that parameter object is what
            // step two receives.
            _PetParameter.Pet.TypeId = selectedVM.PetTypeId;
            var createPetParam = _PetParameter;
            return NavigationService.Navigate<PetParameter>(typeof(IntroStep2ViewModel), createPetParam);
        }

        public async override void ViewAppeared()
        {
            base.ViewAppeared();
            EventTimingService.StartTimingEvent("Into Step 1 View Model Load");

            // Not awaited; the list fills whenever the callback runs, independently of the login
            // check below.
            SolvonixStaticDataService.GetPetTypesListAsync(OnPetTypesFetched);
            // With no parameter from Init, the screen is treated as onboarding, so the button
            // reads "Skip for Now" and intro tracking is posted.
            if (_PetParameter == null)
                _PetParameter = new PetParameter() { Pet = new Pet(), IsOnBoarding = true };

            if (_PetParameter.IsOnBoarding)
                TrackingService.PostTrackingEvent("intro-step1");

            await GetFromApi(async () =>
            {
                await AccountService.CheckUserLoggedInAsync(false);
            });
            // Connectivity is read only after the login check, and timing stops only after any
            // no-connection navigation completes.
            if (!ConnectivityHelper.IsConnected)
                await NavigationService.Navigate<NoConnectionViewModel>();
            EventTimingService.StopTimingEvent("Into Step 1 View Model Load");
            await ActivityTrackingHelpers.ShowIosActivityTrackingIfRequiredAsync();
        }

        public IMvxCommand LoginCommand => _LoginCommand ?? (_LoginCommand = new MvxAsyncCommand(DoLogin));


        private void OnPetTypesFetched(List<StaticDataObject> topPetTypes)
        {
            if (topPetTypes != null)
            {
                // Only the first non-null result builds cells; later callbacks, such as on
                // reappearing, leave the existing list in place.
                if (ListItems == null || !ListItems.Any()) // check to be safe.
                {
                    List<PetTypeSelectionCollectionViewCellViewModel> petTypeCellVMs = new List<PetTypeSelectionCollectionViewCellViewModel>();

                    // Filter pet types.
                    topPetTypes = topPetTypes.Where(x => new List<string>() { "Dog", "Cat", "Fish", "Small Animal", "Small Pet", "Reptile", "Bird" }.Contains(x.Text)).ToList();
                    // Both "Small Animal" and "Small Pet" pass the filter; Find relabels only the
                    // first "Small Animal", so if both arrive, two cells share the "Small Pet"
                    // title.
                    var smallPetType = topPetTypes.Find(x => x.Text == "Small Animal");
                    if (smallPetType != null)
                        smallPetType.Text = "Small Pet";

                    foreach (var petType in topPetTypes)
                    {
                        petTypeCellVMs.Add(new PetTypeSelectionCollectionViewCellViewModel()
                        {
                            PetTypeId = petType.Id,
                            PetTypeTitle = petType.Text,
                            ImageLocation = _PetTypeImageNamePrefix + petType.Id,
                            AccessibilityText = "Pet type: " + petType.Text
                        });
                    }
                    // The whole collection is replaced rather than appended to.
                    ListItems = new MvxObservableCollection<BaseCellViewModel>(petTypeCellVMs);
                }
            }
        }

        private Task DoLogin()
        {
            return NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(LoginSource.Intro));
        }

        public IMvxCommand SkipCommand => _SkipCommand ?? (_SkipCommand = new MvxAsyncCommand(DoSkipOrCancel));

        private async Task DoSkipOrCancel()
        {
            // Flags are tested in this order, so onboarding wins: a parameter with both
            // IsOnBoarding and IsCompleteCare set takes the skip path. Onboarding closes this step
            // and then opens the main screen on the Shop tab. Complete care switches tab before
            // closing. Pet profile and signup switch tab without calling Close. Any other case
            // only closes.
            if (_PetParameter.IsOnBoarding)
            {
                TrackingService.PostTrackingEvent("intro-skipped");
                await Close();
                await NavigationService.Navigate<TabParameter>(typeof(MainViewModel), new TabParameter(Tab.Shop));
            }
            else if (_PetParameter.IsCompleteCare)
            {
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
                await Close();
            }
            else if (_PetParameter.IsPetProfile) // Entered from Pet Profile tab.
            {
                TrackingService.PostTrackingEvent("pet-creation-via-intro-flow-cancelled");
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
            }
            else if (_PetParameter.IsUserSignup)
            {
                TrackingService.PostTrackingEvent("pet-creation-via-profile-creation-cancelled");
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
            }
            else
                await Close();
        }
    }
}
