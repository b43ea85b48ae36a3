/*
 * Drives one page of a multi-page pet quiz. A FreshPetQuizParameter arrives through
 * TransferredData and is stored in Parameter, and the Load or Retry command then copies its
 * position and question into this page. From that question the page builds the title, background
 * image, progress text and selectable options. Each selection is recorded as an answer in
 * CurrentQuizStatus.Answers, with at most one answer kept per question type. The same status
 * object is handed to the next page, or popped back to, so answers and position carry across the
 * whole quiz. Subclasses customise a page through the virtual load, option, selection, continue
 * and next-position hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz
{
    /// <summary>
    /// Its constructor is protected, so only derived page view models create it and inherit the
    /// shared question handling and navigation.
    /// </summary>
    public class BaseFreshPetQuizViewModel : NavigatingViewModel
    {
        private readonly IStaticDataService _staticDataService;
        private ObservableRangeCollection<FreshPetSelectableQuestionOption> _options;
        private bool _hasAllergies;
        private bool _isPreviousButtonEnabled;
        private string _questionTitle = string.Empty;
        private string _nextButtonText = string.Empty;
        private string _primaryBackgroundImage = string.Empty;
        private string _questionnairePosition = string.Empty;
        private string _petName = string.Empty;
        private string _petBirthMonth = string.Empty;
        private string _petBirthYear = string.Empty;
        private string _petBreed = string.Empty;
        private string _petGender = string.Empty;
        private string _petImageUrl = string.Empty;
        private bool _isInitialized;
        private double _questionnaireProgress;
        private List<string> _breeds;
        private FreshPetQuestion _currentQuestion;

        /// <summary>
        /// Holds the quiz state last received through TransferredData; LoadDataInternalAsync does
        /// nothing while it is null.
        /// </summary>
        public FreshPetQuizParameter Parameter;

        /// <summary>
        /// Defaults to true, which makes OnOptionSelected deselect every other option before
        /// toggling the tapped one.
        /// </summary>
        public virtual bool IsSingleSelection { get; set; } = true;

        protected BaseFreshPetQuizViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IStaticDataService staticDataService)
            : base(navigatingViewModelHelper)
        {
            _staticDataService = staticDataService;
            _breeds = new List<string>();

            Title = AppResources.FreshPetCustomMealsText;

            MoveToPreviousQuestion = new AsyncCommand(NavigateToPreviousQuestionAsync);
            MoveToNextQuestion = new AsyncCommand(NavigateToNextQuestionAsync);
            HandleAnswerSelected = new AsyncCommand<FreshPetQuizAnswer>(async (answer) =>
            {
                HandleFreshPetQuizAnswerSelected(answer);
            });
            HandleLinkClicked = new AsyncCommand<string>(async (displayText) =>
            {
                await HandleLinkClickedAsync(displayText);
            });
            // Load and Retry run the same method, so a retry repeats the full load from Parameter.
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);

            Options = new ObservableRangeCollection<FreshPetSelectableQuestionOption>();
            // Options exists before this command is created, and InitializeQuestionOptions passes
            // this command into every option it builds.
            HandleSelection = new Command<FreshPetSelectableQuestionOption>(OnOptionSelected);
        }

        public ObservableRangeCollection<FreshPetSelectableQuestionOption> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        public Command<FreshPetSelectableQuestionOption> HandleSelection { get; }

        /// <summary>
        /// Index into Questions for the question this page shows; it is copied from
        /// Parameter.Position on first load, while navigation writes positions to
        /// CurrentQuizStatus.Position instead.
        /// </summary>
        public int Position { get; set; }

        #region Questions Navigation

        /// <summary>
        /// Set from a boolean answer to the foodAllergyQuestion question in
        /// HandleFreshPetQuizAnswerSelected.
        /// </summary>
        public bool HasAllergies
        {
            get => _hasAllergies;
            set => SetProperty(ref _hasAllergies, value);
        }

        public bool IsPreviousButtonEnabled
        {
            get => _isPreviousButtonEnabled;
            set => SetProperty(ref _isPreviousButtonEnabled, value);
        }

        #endregion

        #region Questions Title

        public string PreviousButtonText => AppResources.PreviousText;

        public string NextButtonText => AppResources.NextText;

        public string QuestionnaireTitle => AppResources.GetStartedText;

        public string QuestionnairePosition
        {
            get => _questionnairePosition;
            set => SetProperty(ref _questionnairePosition, value);
        }

        public string PrimaryBackgroundImageUrl
        {
            get => _primaryBackgroundImage;
            set => SetProperty(ref _primaryBackgroundImage, value);
        }

        public string QuestionTitle
        {
            get => _questionTitle;
            set => SetProperty(ref _questionTitle, value);
        }

        public string PetName
        {
            get => _petName;
            set => SetProperty(ref _petName, value);
        }

        public string PetBirthMonth
        {
            get => _petBirthMonth;
            set => SetProperty(ref _petBirthMonth, value);
        }

        public string PetBirthYear
        {
            get => _petBirthYear;
            set => SetProperty(ref _petBirthYear, value);
        }

        public string PetBreed
        {
            get => _petBreed;
            set => SetProperty(ref _petBreed, value);
        }

        public string PetGender
        {
            get => _petGender;
            set => SetProperty(ref _petGender, value);
        }

        public string PetImageUrl
        {
            get => _petImageUrl;
            set => SetProperty(ref _petImageUrl, value);
        }

        #endregion

        /// <summary>
        /// True when the page already holds a status whose LastInstance is not behind the incoming
        /// one. In that case the load keeps the current position and question and skips the
        /// progress update.
        /// </summary>
        public bool IsInitialized
        {
            get => _isInitialized;
            set => SetProperty(ref _isInitialized, value);
        }

        public double QuestionnaireProgress
        {
            get => _questionnaireProgress;
            set => SetProperty(ref _questionnaireProgress, value);
        }

        public List<string> Breeds
        {
            get => _breeds;
            set => SetProperty(ref _breeds, value);
        }

        public FreshPetQuestion CurrentQuestion
        {
            get => _currentQuestion;
            set => SetProperty(ref _currentQuestion, value);
        }

        /// <summary>
        /// The shared status object: answers are written into it and the same instance is passed to
        /// the next page.
        /// </summary>
        public FreshPetQuizParameter CurrentQuizStatus { get; set; }

        public IAsyncCommand MoveToPreviousQuestion { get; }

        public IAsyncCommand MoveToNextQuestion { get; }

        public IAsyncCommand<FreshPetQuizAnswer> HandleAnswerSelected { get; }

        public IAsyncCommand<string> HandleLinkClicked { get; }

        /// <summary>
        /// Because LoadDataInternalAsync catches its own exceptions, IsBusy is reset and
        /// LoadCompleted is set even when loading failed.
        /// </summary>
        private async Task LoadDataAsync()
        {
            IsBusy = true;

            await LoadDataInternalAsync();

            IsBusy = false;
            LoadCompleted = true;
        }

        protected virtual async Task LoadDataInternalAsync()
        {
            try
            {
                ShowErrorScreen = false;
                if (Parameter != null)
                {
                    // With no earlier status the null-conditional comparison is not true, so the
                    // first load always copies position and question from Parameter.
                    IsInitialized = CurrentQuizStatus?.LastInstance >= Parameter.LastInstance;

                    if (!IsInitialized)
                    {
                        CurrentQuizStatus = Parameter;

                        Position = Parameter.Position;
                        // The previous button is disabled only on the first question, at index 0.
                        IsPreviousButtonEnabled = Position != 0;

                        // Setting the current question
                        CurrentQuestion = Parameter?.Questions[Position];
                    }

                    if (CurrentQuestion != null && CurrentQuizStatus.CurrentPet != null)
                    {
                        // A blank pet name falls back to the default text, which turns the
                        // replacement below into a no-op.
                        var petName = !Parameter.CurrentPet.Name.IsBlank() ? Parameter?.CurrentPet.Name : AppResources.FreshPetDefaultDogText;
                        var title = CurrentQuestion.Line1Text;
                        // Wherever the default dog text appears in the question's first line, the
                        // pet's name is put in its place.
                        QuestionTitle = title.Replace(AppResources.FreshPetDefaultDogText, petName);
                    }

                    // Setting up the image
                    PrimaryBackgroundImageUrl = Parameter?.PrimaryBackgroundImage;

                    // Progress depends on IsInitialized and CurrentQuizStatus, both settled above;
                    // options are built before the tracking hook runs.
                    UpdateQuestionnaireProgress();
                    InitializeQuestionOptions();
                    TrackOnLoadFreshPetEvents();
                }
            }
            catch (Exception e)
            {
                ErrorHappened(e);
            }
        }

        /// <summary>
        /// Hook for derived pages to record events after a load; it does nothing here.
        /// </summary>
        protected virtual void TrackOnLoadFreshPetEvents()
        {
        }

        /// <summary>
        /// Only changes the recorded position and pops one page. The page that gets revealed reads
        /// its question from CurrentQuizStatus when it loads again.
        /// </summary>
        private Task NavigateToPreviousQuestionAsync()
        {
            if (CurrentQuizStatus != null && CurrentQuizStatus.Position > 0)
            {
                int offset = 1;

                // Example: on a healthGoals page at Position 5, with an answer of type
                // foodAllergySelection already present, the status position becomes 3; without
                // that answer it becomes 4.
                if (CurrentQuizStatus.Questions[Position].Type == "healthGoals")
                {
                    // We need to navigate to page where user answered if he/she placed an allergy or not
                    var indexOfAllergyOptions = CurrentQuizStatus.Answers.FindIndex(x => x.Type == "foodAllergySelection");
                    if (indexOfAllergyOptions >= 0)
                    {
                        // Answer is "yes", we need to jump back 2 pages
                        offset = 2;
                    }
                }

                CurrentQuizStatus.Position = Position - offset;
                return NavigationHelper.PopAsync(Navigation, false);
            }

            return Task.CompletedTask;
        }

        protected virtual void InitializeQuestionOptions()
        {
            // Each question option is wrapped with HandleSelection. A null CurrentQuestion yields
            // an empty list, so the existing options are cleared.
            var options = CurrentQuestion?.Options.Select(p => new FreshPetSelectableQuestionOption(p, HandleSelection)).ToList() ?? new List<FreshPetSelectableQuestionOption>();
            // Fills the existing collection instead of assigning a new one, so bindings to Options
            // stay attached.
            Options.ReplaceRange(options);

            if (CurrentQuestion.Type == "aboutYourPet")
            {
                // On the aboutYourPet question, the option texts double as the breed list.
                Breeds = Options.Select(x => x.Text).ToList();
            }
        }

        /// <summary>
        /// Gate checked before moving forward; the default always allows it, and derived pages can
        /// return false to stay on the page.
        /// </summary>
        protected virtual Task<bool> CanContinue()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// The default moves to the next index; overrides can skip questions by returning a larger
        /// one.
        /// </summary>
        protected virtual int GetNextPosition()
        {
            return Position + 1;
        }

        protected virtual async Task NavigateToNextQuestionAsync()
        {
            bool canContinue = await CanContinue();
            if (!canContinue)
            {
                return;
            }

            int nextPosition = GetNextPosition();

            FreshPetQuizParameter quizStatus = CurrentQuizStatus;

            // Example: with 8 questions and Position 7 the next position is 8, and 8 <= 8 sends
            // the whole status to FreshPetQuizPageViewModel instead of another question page.
            if (CurrentQuizStatus.Questions.Count <= nextPosition)
            {
                await NavigationHelper.NavigateAsync<FreshPetQuizPageViewModel>(Navigation, quizStatus);
                return;
            }

            // Set the flag for false when navigating to another questions
            quizStatus.NavigatedFromPetSelection = false;

            var nextQuestion = quizStatus.Questions[nextPosition];
            // The position is stored before navigating because the next page reads it from
            // Parameter.Position when it loads.
            quizStatus.Position = nextPosition;

            // A question type not listed here updates the position but navigates nowhere.
            switch (nextQuestion.Type)
            {
                case "aboutYourPet":
                    await NavigationHelper.NavigateAsync<FreshPetAboutYourPetPageViewModel>(Navigation, quizStatus);
                    break;
                case "petSelection":
                    await NavigationHelper.NavigateAsync<FreshPetSelectionPageViewModel>(Navigation, quizStatus);
                    break;
                case "bodyType":
                    await NavigationHelper.NavigateAsync<FreshPetBodyTypePageViewModel>(Navigation, quizStatus);
                    break;
                case "weightPicker":
                    await NavigationHelper.NavigateAsync<FreshPetWeightPickerPageViewModel>(Navigation, quizStatus);
                    break;
                case "healthGoals":
                    await NavigationHelper.NavigateAsync<FreshPetHealthGoalsPageViewModel>(Navigation, quizStatus);
                    break;
                case "foodAllergyQuestion":
                    await NavigationHelper.NavigateAsync<FreshPetHasAllergiesQuestionPageViewModel>(Navigation, quizStatus);
                    break;
                case "foodAllergySelection":
                    await NavigationHelper.NavigateAsync<FreshPetAllergiesSelectionPageViewModel>(Navigation, quizStatus);
                    break;
                case "activityLevelType":
                    await NavigationHelper.NavigateAsync<FreshPetActivityLevelPageViewModel>(Navigation, quizStatus);
                    break;
            }
        }
        
        /// <summary>
        /// Example: Position 2 of 8 questions gives "3 / 8" and progress 0.25, while position 0
        /// gives 0. The Any() check keeps the division off an empty list.
        /// </summary>
        protected void UpdateQuestionnaireProgress()
        {
            if (!IsInitialized)
            {
                if (CurrentQuizStatus != null && CurrentQuizStatus.Questions.Any())
                {
                    var position = (double)CurrentQuizStatus.Position;
                    var questionCount = (double)CurrentQuizStatus.Questions.Count;
                    var progressToPercent = position / questionCount;

                    QuestionnairePosition = $"{position + 1} / {questionCount}";

                    QuestionnaireProgress = position == 0 ? 0 : progressToPercent;
                }
            }
        }
        
        private Task HandleLinkClickedAsync(string displayText)
        {
            // Shows the link's text as a message with an empty title.
            return DisplayMessage(string.Empty, displayText);
        }

        /// <summary>
        /// With single selection, options are matched by OrderId. The tapped option is toggled, so
        /// tapping a selected option unselects it.
        /// </summary>
        protected virtual void OnOptionSelected(FreshPetSelectableQuestionOption selection)
        {
            if (IsSingleSelection)
            {
                foreach (var opt in Options)
                {
                    if (opt.OrderId != selection.OrderId)
                    {
                        opt.IsSelected = false;
                    }
                }
            }

            selection.IsSelected = !selection.IsSelected;

            // The answer is built and recorded whether the toggle left the option selected or not.
            var answer = new FreshPetQuizAnswer
            {
                Id = selection.Id,
                Type = CurrentQuestion.Type,
                Answer = selection.Text
            };

            HandleFreshPetQuizAnswerSelected(answer);
        }
        
        /// <summary>
        /// Keeps one answer per question Type in CurrentQuizStatus.Answers and prunes dependent
        /// answers first.
        /// </summary>
        protected void HandleFreshPetQuizAnswerSelected(FreshPetQuizAnswer answer)
        {
            // Clear allergies and weight data when changing the first answer
            switch (answer.Type)
            {
                case "foodAllergyQuestion":
                    {
                        // Only a boolean answer is acted on. A false answer removes any
                        // foodAllergySelection answer, so a "no" drops earlier allergy choices.
                        if (answer.Answer is bool allergyAnswer)
                        {
                            HasAllergies = allergyAnswer;
                            if (!allergyAnswer)
                            {
                                // Removing allergies answer
                                int index = CurrentQuizStatus.Answers.FindIndex(x => x.Type == "foodAllergySelection");
                                if (index >= 0)
                                {
                                    CurrentQuizStatus.Answers.RemoveAt(index);
                                }
                            }
                        }

                        break;
                    }

                case "weightPicker":
                    {
                        // A null or empty weight removes the stored weightPicker answer, and the
                        // empty answer itself is then added again by the code below.
                        if (answer.Answer == null || answer.Answer.ToString() == string.Empty)
                        {
                            // Removing weightpicker answers
                            int index = CurrentQuizStatus.Answers.FindIndex(x => x.Type == "weightPicker");
                            if (index >= 0)
                            {
                                CurrentQuizStatus.Answers.RemoveAt(index);
                            }
                        }

                        break;
                    }
            }

            // An empty list just takes the answer. Otherwise the answer with the same Type is
            // replaced, or the new answer is appended if none exists.
            if (!CurrentQuizStatus.Answers.Any())
            {
                CurrentQuizStatus.Answers.Add(answer);
            }
            else
            {
                // We want a single answer for each question so we replace the answer related to this question.
                int index = CurrentQuizStatus.Answers.FindIndex(x => x.Type == answer.Type);
                if (index >= 0)
                {
                    CurrentQuizStatus.Answers[index] = answer;
                }
                else
                {
                    CurrentQuizStatus.Answers.Add(answer);
                }
            }
        }

        /// <summary>
        /// Only a FreshPetQuizParameter changes this page's state. ClearData runs before Parameter
        /// is replaced, and the load that follows reads the new value.
        /// </summary>
        public override object TransferredData
        {
            set
            {
                base.TransferredData = value;
                if (value is FreshPetQuizParameter parameter)
                {
                    ClearData();

                    Parameter = parameter;
                }
            }
        }

        /// <summary>
        /// This view model has no model data of its own to clear, so the override completes at
        /// once.
        /// </summary>
        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
    }
}
