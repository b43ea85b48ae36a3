/*
 * Drives the spa club punch card screen. It loads punches and previous coupons from
 * SpaClubService, builds a list of a header, one cell per punch and a footer, and sets enrollment
 * view, pull-to-refresh and the rewards text from the enrollment state. Start and
 * SpaClubPunchNeedsRefreshMessage reload only while the enrollment view is hidden; a login change
 * reloads whenever the user is logged in. Each load publishes SpaClubPunchChangedMessage with the
 * previous coupons, so an open previous-rewards screen follows along. Booking an appointment needs
 * a user with the grooming values; without them a contact form opens, and saving it patches the
 * account and then retries the booking.
 */
namespace Solvonix.Core
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using FluentValidation;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using Solvonix.Core.Resources;
    using Solvonix.DataObjects;
    using Xamarin.Forms;

    public class SpaClubPunchCardViewModel : BaseListViewModel
    { 
        private string _previousAwardsAvailableText;
		private string _termsAndConditionsUrl;
        private bool _hasPreviousCoupons;
        private bool _isPullToRefreshEnabled;
        private bool _enrollmentViewVisible;
        private string _scheduleApptAccessibilityLabel;
        private string _scheduleAppointmentTitleText;
        private bool _contactInfoVisible;
        private bool _extraInfoTextVisible;
        private string _extraInfoText;
        private bool? _hasGroomingFields = null;
        private IMvxCommand _saveCommand;
        private IMvxCommand _cancelCommand;
        private IMvxCommand _tncCommand;
        private IMvxCommand _notSeeingPunchesCommand;

        /// <summary>
        /// Guards the terms navigation. It is cleared when a navigation starts and set again in
        /// ViewAppearing, so repeated taps before the screen returns navigate only once.
        /// </summary>
        private bool ShouldNavigate { get; set; } = true;
        
        public List<SpaClubPunch> PreviousAwards { get; set; }
        public string UpArrowImage { get; set; }
        public bool IsEnrolled { get; set; }
        public int PunchCount { get; set; }
        
        public string TermsAndConditionsUrl
		{
			get => _termsAndConditionsUrl;
			set => SetProperty(ref _termsAndConditionsUrl, value);
		}

        public string PreviousAwardsAvailableText
        {
            get => _previousAwardsAvailableText;
            set => SetProperty(ref _previousAwardsAvailableText, value);
        }
        public bool HasPreviousCoupons
        {
            get => _hasPreviousCoupons;
            set => SetProperty(ref _hasPreviousCoupons, value);
        }

        public bool IsPullToRefreshEnabled
        {
            get => _isPullToRefreshEnabled;
            set => SetProperty(ref _isPullToRefreshEnabled, value);
        }
        public bool EnrollmentViewVisible
        {
            get => _enrollmentViewVisible;
            set => SetProperty(ref _enrollmentViewVisible, value);
        }
        public string ScheduleApptAccessibilityLabel 
		{ 
			get => _scheduleApptAccessibilityLabel; 
			set 
			{ 
				_scheduleApptAccessibilityLabel = value;
				RaisePropertyChanged(() => ScheduleApptAccessibilityLabel);
			}
		}
        public string ScheduleAppointmentTitleText
		{
			get => _scheduleAppointmentTitleText;
			set
			{
				_scheduleAppointmentTitleText = value;
				RaisePropertyChanged(() => ScheduleAppointmentTitleText);
			}
		}
		public bool ContactInfoVisible
		{
			get => _contactInfoVisible;
			set
			{
				_contactInfoVisible = value;
				RaisePropertyChanged(() => ContactInfoVisible);
			}
		}
		public bool ExtraInfoTextVisible
		{
			get => _extraInfoTextVisible;
			set => SetProperty(ref _extraInfoTextVisible, value);
		}
		public string ExtraInfoText
		{
			get => _extraInfoText;
			set => SetProperty(ref _extraInfoText, value);
		}

        public override bool HandleSelection => true;
        public ICommand AppointmentCommand { get; private set; }
        public ICommand EnrollCommand { get; private set; }
        public ICommand ShowToolTipCommand { get; set; }
        public IMvxCommand HideToolTipCommand { get; set; }
        public IMvxCommand PreviousAwardsCommand { get; set; }
        /// <summary>
        /// Each of these commands is created on its first get and cached in its backing field, so
        /// every binding shares one instance.
        /// </summary>
        public IMvxCommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveContactInfoAsync));
            }
        }
        public IMvxCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancelContactInfoCommand));
            }
        }
        public IMvxCommand TncCommand
        {
			get
			{
				return _tncCommand ?? (_tncCommand = new MvxAsyncCommand(DoTermsAndConditions));
			}
		}
        public IMvxCommand NotSeeingPunchesCommand
        {
			get
			{
                return _notSeeingPunchesCommand ?? (_notSeeingPunchesCommand = new MvxAsyncCommand(DoShowNotSeeingPunches));
			}
		}
        public EntryCellViewModel FirstNameEntry { get; set; }
        public EntryCellViewModel LastNameEntry { get; set; }
        
        public EntryCellViewModel PhoneEntry { get; set; }

		public SpaClubPunchCardViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = Resources.Localization.strings.Grooming;
            ScheduleApptAccessibilityLabel = "schedule_appt_button";
            ScheduleAppointmentTitleText = "Find the Right Stylist for Your Dog";
            TermsAndConditionsUrl = string.Empty;

            AppointmentCommand = new MvxAsyncCommand(DoAppointmentAsync);
            EnrollCommand = new MvxAsyncCommand(DoEnroll);
            PreviousAwardsCommand = new MvxAsyncCommand(DoShowPreviousAwards);

            UpArrowImage = ImageStrings.btn_arrow_up_white;

            // Labels are upper case and hints lower case. The names use NotNullRule and the phone
            // uses ValidPhoneRule, which HasValidEntries checks before a save.
            FirstNameEntry = new EntryCellViewModel(Resources.Localization.strings.First_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = Resources.Localization.strings.First_Name.ToLower()
            };

            LastNameEntry = new EntryCellViewModel(Resources.Localization.strings.Last_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = Resources.Localization.strings.Last_Name.ToLower()
            };

            PhoneEntry = new EntryCellViewModel(Resources.Localization.strings.Phone_Number_Short.ToUpper(), ValidPhoneRule)
            {
                InputType = TextInputType.Phone,
                HintText = Resources.Localization.strings.phone_hint
            };

            ContactInfoVisible = false;
            // A refresh request reloads through ReloadDataAsync, and an auth change reloads
            // through OnAuthChanged.
            SubscribeForMessage<SpaClubPunchNeedsRefreshMessage>(DoRefreshData);
			SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthChanged);
		}
		
        public override bool SupportPullRefresh => true;

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Re-arms the terms navigation each time the screen shows again.
            ShouldNavigate = true;
        }
        
        public override void Start()
        {
            base.Start();
            
            // Cleared before the reload because ReloadDataAsync does nothing while the enrollment
            // view is visible. The reload is started here without being awaited.
            EnrollmentViewVisible = false;
            ReloadDataAsync();
        }
		
        private async void OnAuthChanged(AuthenticatedStatusChanged message)
        {
            // Logged-out changes are ignored. Logged-in changes reload even while the enrollment
            // view is shown.
            if (AccountService.IsUserLoggedIn)
            {
				await GetFromApi(async () =>
    			{
					// We are only reloading the data rather than restarting the ViewModel.
					await LoadPunchCardsAsync();
                });
			}
        }

        private async Task<User> GetUserAsync()
        {
            User user = null;
            // Exceptions from GetUserAccountAsync are swallowed and user stays null, so callers
            // must handle null. GetUserAsync itself is passed as GetFromApi's second argument.
            await GetFromApi(async () =>
            {
                try
                {
                    user = await AccountService.GetUserAccountAsync(true, false);
                }
                catch { }
            }, GetUserAsync);

            return user;
        }
        private async Task DoAppointmentAsync()
        {
            HideToolTipCommand?.Execute();

            var user = await GetUserAsync();
            // A missing user, or one without the grooming values, opens the contact form
            // (prefilled when a user exists) and skips tracking and navigation.
            if (user == null || !user.HasRequiredGroomingValues)
            {
                await ToggleContactInfoFormAsync(true, user);
                return;
            }

            Dictionary<string, string> eventInfo = new Dictionary<string, string>();
            eventInfo.Add("Came From", "Spa Club");
            // For example, an enrolled user sends "Y" and an unenrolled user sends "N".
            eventInfo.Add("enrolled", IsEnrolled ? "Y" :  "N");
            await TrackingService.PostTrackingEventAsync("grooming", eventInfo);

            await NavigationService.Navigate<GroomingViewModel>();
        }
        private Task DoEnroll()
        {
            return GetFromApi(async () => 
            {
                // Enrolling comes first, then tracking, then the reload. The reload reads the new
                // enrollment state, which hides the enrollment view.
                await SpaClubService.EnrollAsync();
                await PostBranchEvent();
                await LoadPunchCardsAsync();
            });
        }

        private async Task PostBranchEvent()
        {
            var user = await GetUserAsync();
        
            BranchEventTrackingService.TrackEvent("Enrolled in Spa Club", user, 
            new Dictionary<string, string>
            {
                { "customerId", user?.UserId ?? string.Empty }
            });
        }

        private Task DoShowPreviousAwards()
        {
            HideToolTipCommand?.Execute();

            // Passes the current PreviousAwards list. Later loads reach the rewards screen through
            // SpaClubPunchChangedMessage.
            return NavigationService.Navigate<SpaClubPreviousRewardsViewModel, List<SpaClubPunch>>(PreviousAwards);
        }

        private async Task LoadPunchCardsAsync()
        {
            HideToolTipCommand?.Execute();

			var spaClub = await this.SpaClubService.GetSpaClubPunches();

            // The count falls back to 0 when there are no previous coupons.
            int previousCouponCount = spaClub?.PreviousCoupons?.Count ?? 0;
            PunchCount          = spaClub.Punches?.Count ?? 0;
            PreviousAwards      = spaClub.PreviousCoupons;

            IsEnrolled = spaClub.Enrolled;
            // Not enrolled shows the enrollment view and disables pull-to-refresh. It also turns
            // ReloadDataAsync into a no-op until the user enrolls.
            EnrollmentViewVisible = !IsEnrolled;
            IsPullToRefreshEnabled = IsEnrolled;
            HasPreviousCoupons = previousCouponCount > 0;
            PreviousAwardsAvailableText = $"Previous Rewards Available ({previousCouponCount})";

			List<BaseCellViewModel> items = new List<BaseCellViewModel>();

            // Numbers the punch cells from 0; the header added next is not counted.
            int linePosition = 0;

			items.Add(new SpaClubPunchHeaderCellViewModel(string.Empty));

			foreach (var punch in spaClub.Punches ?? new List<SpaClubPunch>())
			{
                int count = spaClub.Punches.Count();
                // IndexOf returns the first matching entry in Punches.
                int position = spaClub.Punches.IndexOf(punch);

                var punchDescription = new StringBuilder();
                if (punch.IsPunched)
                {
                    punchDescription.Append("Punched");
                }
                else
                {
                    punchDescription.Append("Unpunched");
                }
                
                punchDescription.Append(", Spa club punch card");
                if (!string.IsNullOrEmpty(punch.Promo))
                {
                    punchDescription.Append(", " + punch.Promo);
                }
                // For example, the second of five punched punches with a promo gives "Punched, Spa
                // club punch card, <promo>, 2 out of 5 list items."; with no promo, that segment
                // is left out.
                punchDescription.Append($", {position + 1} out of {count} list items.");
				items.Add(new SpaClubPunchCardCellViewModel(punch, punchDescription.ToString(), linePosition));
                linePosition = linePosition + 1;
			}

			// The footer always comes last, with the terms and "not seeing punches" commands.
			items.Add(new SpaClubPunchFooterCellViewModel("Terms & Conditions", TncCommand, "Not Seeing All Your Punches?", "Find Out Why", NotSeeingPunchesCommand));
			ListItems = new MvxObservableCollection<BaseCellViewModel>(items);

            // Sent after every load, including a load with an empty or null coupon list, which
            // closes the previous-rewards screen.
            Messenger.Publish(new SpaClubPunchChangedMessage(this, PreviousAwards));
        }

        protected override Task ReloadDataAsync()
        {
            // When the enrollment view is visible, this returns a completed task without loading.
            if (!EnrollmentViewVisible)
            {
                return GetFromApi(async () =>
                {
                    // We are only reloading the data rather than restarting the ViewModel.
                    await LoadPunchCardsAsync();
                });
            }

            return Task.FromResult(0);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Only punch card cells react; header and footer selections are ignored.
            if (item is SpaClubPunchCardCellViewModel punchCard)
            {
                if (punchCard.Punch != null)
                {
                    var eventInfo = new Dictionary<string, string>
                    {
                        { "punched", punchCard.Punch.IsPunched ? "Y" : "N" }
                    };

                    // The tracking key depends on whether the punch has a valid coupon. A coupon
                    // opens the redeem screen and returns before any tooltip can show.
                    string eventKey = punchCard.Punch.HasValidCoupon ? 
                                            "spaclub-punch-coupon" : 
                                            "spaclub-punch-click";

                    TrackingService.PostTrackingEvent(eventKey, eventInfo);

                    if (punchCard.Punch.HasValidCoupon)
                    {
                        HideToolTipCommand?.Execute();
                        return NavigationService.Navigate<SpaClubPunchRedeemParameter>(typeof(SpaClubCouponViewModel), new SpaClubPunchRedeemParameter(punchCard.Punch, true));
                    }

                    if (punchCard.Punch.HasToolTip)
                    {
                        ShowToolTipCommand?.Execute(punchCard);
                    }
                }

            }

            return Task.FromResult(0);
        }

		private async Task DoSaveContactInfoAsync()
		{
			// Invalid entries only show an alert; nothing is sent.
			if (!this.HasValidEntries())
			{
				await ShowInvalidEntriesAlert();
				return;
			}

			await GetFromApi(async () =>
			{
				// Fetched with (false, false), unlike GetUserAsync's (true, false). The name and
				// phone are then replaced from the form.
				var user = await AccountService.GetUserAccountAsync(false, false);
				user.Name = new Name
				{
					FirstName = FirstNameEntry.Value,
					LastName = LastNameEntry.Value
				};

				user.PhoneNumber = new PhoneNumber() { Number = PhoneEntry.Value };

				await AccountService.PatchUserAccountAsync(user, user.LoyaltyCard?.CardNumber, PatchUserContext.SpaClub.ToString());
				// The cache is invalidated before DoAppointmentAsync fetches the user again to
				// check the grooming values.
				await AccountService.InvalidateUserCache();

				await DoAppointmentAsync();

				ContactInfoVisible = false;
				// This view model also subscribes to AuthenticatedStatusChanged, so OnAuthChanged
				// reloads the punch cards after a save.
				Messenger.Publish(new AuthenticatedStatusChanged(this, true));
			}, DoSaveContactInfoAsync);
		}
		
		private Task DoCancelContactInfoCommand()
		{
            return ToggleContactInfoFormAsync(false);
		}

        private Task ToggleContactInfoFormAsync(bool show, User user = null)
		{
			// re-set the form back to empty
			if (show)
			{
				HideToolTipCommand?.Execute();
			}
			// Runs on the main thread because it changes bound entry values and visibility.
			return InvokeOnMainThreadAsync(() =>
			{
                if (FirstNameEntry != null)
                {
                    FirstNameEntry.Value = null;
                }
                if (LastNameEntry != null)
                {
                    LastNameEntry.Value = null;
                }

				if (PhoneEntry != null)
				{
					PhoneEntry.Value = null;
				}

				// Prefill happens only when showing with a user. A name field that can't be edited
				// is disabled and greyed, and the help text shows only when it is non-empty.
				if (show && user != null)
				{
					FirstNameEntry.Value = user.Name?.FirstName;
					FirstNameEntry.Enabled = user.CanEditFirstName;
					FirstNameEntry.TextColor = user.CanEditFirstName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;
                    LastNameEntry.Value = user.Name?.LastName;
                    LastNameEntry.Enabled = user.CanEditLastName;
                    LastNameEntry.TextColor = user.CanEditLastName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;
                    ExtraInfoTextVisible = !string.IsNullOrEmpty(user.EditableNameHelpText);
                    ExtraInfoText = user.EditableNameHelpText;
					PhoneEntry.Value = user.PhoneNumber?.Number;
				}

				ContactInfoVisible = show;
			});
		}
		
		private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			// Passes only a non-null, non-empty value; the phone rule also requires IsPhoneNumber.
			return arg.NotNull().NotEmpty();
		}

		private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty().IsPhoneNumber();
		}
		private Dictionary<string, string> GetUserTrackingInfo(string eventKey, string cameFrom)
		{
			// For example, an enrolled user with 3 punches gives { eventKey: "True",
			// "spaclub-punch-count": "3" }.
			var eventInfo = new Dictionary<string, string>
			{
                { eventKey, IsEnrolled.ToString() },
                { "spaclub-punch-count", PunchCount.ToString() }
			};
			return eventInfo;
		}

        private void DoRefreshData(SpaClubPunchNeedsRefreshMessage message)
        {
            // Started without being awaited, so the message handler returns right away.
            ReloadDataAsync();
        }

        private Task DoTermsAndConditions()
        {
            HideToolTipCommand?.Execute();

			// The links arrive in the callback, and this method returns a completed task before
			// any navigation happens.
			SolvonixStaticDataService.GetLinksAsync(async (listOfLinks) => {
				// Uses the link with id "pals-terms" when it exists, and otherwise falls back to
				// the fixed address.
				TermsAndConditionsUrl = listOfLinks.Where(l => l.Id == "pals-terms")?.FirstOrDefault()?.Url
                    ?? "https://www.store.example/content/pet-services/terms-of-use/spa-club-terms-conditions.html";

				if (!string.IsNullOrEmpty(TermsAndConditionsUrl) && ShouldNavigate)
				{
					ShouldNavigate = false;

					await NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(new TermsAndConditionsParameter("Terms & Conditions", TermsAndConditionsUrl));
				}
			});

			return Task.CompletedTask;
		}

        private Task DoShowNotSeeingPunches()
        {
            HideToolTipCommand?.Execute();

            // Navigates with a null parameter.
            return NavigationService.Navigate<NotSeeingPunchesViewModel>(null);
        }
    }
}
