/*
 * Collects a comment for the FeedbackComment passed to Init and submits it through the engagement
 * service. DoSubmitAsync validates the required entry, copies its text onto the feedback, and then
 * submits and closes inside GetFromApi. The second delegate it passes re-runs the whole
 * submission. The cancel command also submits instead of discarding. Init must run first, because
 * submission writes to Feedback.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FeedbackCommentViewModel : BaseViewModel<FeedbackComment>
    {
        MvxAsyncCommand _submitCommand;
        MvxCommand _cancelCommand;

        IEngagementService _engagementService;
        private FeedbackComment Feedback { get; set; }

        public EntryCellViewModel CommentEntry { get; set; }

        public MvxAsyncCommand SubmitCommand => _submitCommand ??
            (_submitCommand = new MvxAsyncCommand(DoSubmitAsync));

        public MvxCommand CancelCommand => _cancelCommand ??
            (_cancelCommand = new MvxCommand(() => { Cancel(); }));

        public FeedbackCommentViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // The validation rule requires non-null, non-empty text before anything is sent.
            CommentEntry = new EntryCellViewModel("Feedback Comment", NotNullRule)
            {
                InputType = TextInputType.TextArea,
                HintText = "Enter feedback comments"
            };
            _engagementService = aggregatedServices.EngagementService;
        }


        protected override Task Init(FeedbackComment parameter)
        {
            Feedback = parameter;
            return Task.FromResult(0);
        }

        void Cancel()
        {
#pragma warning disable CS4014
            DoSubmitAsync();
#pragma warning restore CS4014
        }

        Task DoSubmitAsync()
        {
            // When validation fails, a completed task is returned, so nothing is sent and the view
            // stays open.
            if (!this.HasValidEntries())
                return Task.Delay(0);

            Feedback.Comment = CommentEntry.Value;

            // The second delegate calls DoSubmitAsync again, which re-validates and resubmits the
            // current entry text.
            return GetFromApi(async () =>
            {
                // Submission errors are swallowed here, so Close runs whether or not the comment
                // was sent.
                try
                {
                    await EngagementService.SubmitFeedbackComment(Feedback);
                }
                catch (Exception)
                {
                }
                await Close();
                                
            }, async () => await DoSubmitAsync());
        }

        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }
    }
}
