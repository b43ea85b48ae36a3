/*
 * Shows the Airship message inbox as a bindable list of cell view models. On Android the
 * constructor skips the new-message subscription and Init returns at once, so nothing loads there.
 * Elsewhere Init waits, snapshots Airship's messages, binds the snapshot through
 * LoadAirshipMessages and then drops it. Later loads, such as those a new-message broadcast
 * triggers, read Airship again. Opening a message may mark it read before the detail view opens,
 * and remove all confirms, deletes and empties the list.
 */
using Acr.UserDialogs;
using Humanizer;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ElnoNix.NETStandard;
using ElnoNix.NETStandard.MessageCenter;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using PlatformDevice = Xamarin.Essentials.DeviceInfo;
using Device = Xamarin.Essentials.DevicePlatform;

namespace Solvonix.Core
{
    public class InboxViewModel : BaseListViewModel<InboxCellViewModel>, ISupportIncrementalLoading
    {
        MvxObservableCollection<InboxCellViewModel> _listItems;

        public MvxObservableCollection<InboxCellViewModel> MessageList
        {
            get { return _listItems; }
            // The setter raises MessageList and recomputes the base IsEmpty, which is true for
            // null or an empty list; IsInboxEmpty is a separate flag kept by LoadAirshipMessages
            // and the remove-all flow.
            set
            {
                _listItems = value;
                RaisePropertyChanged(() => MessageList);
                IsEmpty = _listItems == null || !_listItems.Any();
            }
        }

        private bool _showLoadingAnimation;
        public bool ShowLoadingAnimation
        {
            get { return _showLoadingAnimation; }
            set { SetProperty(ref _showLoadingAnimation, value); }
        }

        private bool _isInboxEmpty;
        public bool IsInboxEmpty
        {
            get { return _isInboxEmpty; }
            set { SetProperty(ref _isInboxEmpty, value); }
        }
        /// <summary>
        /// Snapshot read by LoadAirshipMessages: while it is non-null, that method binds it instead
        /// of reading Airship, and Init sets it to null after the first load.
        /// </summary>
        MvxObservableCollection<InboxCellViewModel> inboxMessageslist = new MvxObservableCollection<InboxCellViewModel>();

        public InboxViewModel(IAggregatedServices services)
            : base(services)
        {
            // Without this subscription, new-message broadcasts do not refresh the list on
            // Android.
            if (PlatformDevice.Platform == Device.Android)
            {
                return;
            }

            SubscribeForMessage<MessageCenterInboxNewMessage>(OnMessageCenterInboxNewMessageRecieved);
        }

        /// <summary>
        /// A parameter with a non-blank MessageId asks for that message to be opened once the list
        /// is shown.
        /// </summary>
        protected override async Task Init(InboxCellViewModel parameter)
        {
            if (PlatformDevice.Platform == Device.Android)
            {
                return;
            }

            ViewTitle = "Inbox";

            // This empty collection is replaced by the computed one after the delay.
            inboxMessageslist = new MvxObservableCollection<InboxCellViewModel>();

            IsBusy = true;
            await Task.Delay(850); //Added temporary delay to avoid Airship MessageList null issue on first time load

            IsBusy = false;
            // The snapshot is taken after the delay and kept in inboxMessageslist so the first
            // LoadAirshipMessages uses it instead of reading Airship again.
            inboxMessageslist = ComputeAirshipMsgCollection();
            LoadAirshipMessages();
            // Not awaited: NavigateToDetailsIfNeeded is async void, so Init clears the snapshot
            // while its 500 ms wait is still pending.
            NavigateToDetailsIfNeeded(parameter);

            inboxMessageslist = null;
        }

        /// <summary>
        /// Waits 500 ms before opening the message; the task from DoSelectItemAsync is not awaited,
        /// so this method ends without waiting for navigation.
        /// </summary>
        async void NavigateToDetailsIfNeeded(InboxCellViewModel parameter)
        {
            if (parameter != null && !string.IsNullOrWhiteSpace(parameter.MessageId))
            {
                await Task.Delay(500);
                DoSelectItemAsync(parameter);
            }
        }

        void OnMessageCenterInboxNewMessageRecieved(MessageCenterInboxNewMessage obj)
        {
            LoadAirshipMessages();
        }

        /// <summary>
        /// The binding work runs inside InvokeOnMainThread. IsInboxEmpty is set true first and
        /// becomes false only when the bound list has items, and exceptions thrown synchronously
        /// here are swallowed.
        /// </summary>
        public void LoadAirshipMessages()
        {
            try
            {
                InvokeOnMainThread(() =>
                {
                    EventTimingService.StartTimingEvent("Inbox View Model Load");

                    IsInboxEmpty = true;
                    // Uses Init's snapshot if there is one, otherwise builds a new one; for
                    // example, once Init has nulled the field, a new-message broadcast reads
                    // Airship afresh.
                    MessageList = inboxMessageslist ?? ComputeAirshipMsgCollection();

                    if (MessageList.Any())
                    {
                        IsInboxEmpty = false;
                    }

                    EventTimingService.StopTimingEvent("Inbox View Model Load");
                }, true);
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Builds one cell per Airship inbox message, in Airship's order. Any exception ends the
        /// loop and is logged, and the cells built so far are returned, possibly none. Examples are
        /// a null InboxMessages list or a message whose SentDate has no value.
        /// </summary>
        MvxObservableCollection<InboxCellViewModel> ComputeAirshipMsgCollection()
        {
            MvxObservableCollection<InboxCellViewModel> inboxMessages = new MvxObservableCollection<InboxCellViewModel>();
            try
            {
                List<Message> AirshipMessageList = Airship.Instance.InboxMessages;
                inboxMessages.Clear();
                foreach (var message in AirshipMessageList)
                {
                    // Converting to the device's local zone keeps the shown date and the
                    // accessibility text in local time.
                    var localSentDate = TimeZoneInfo.ConvertTime(message.SentDate.Value, TimeZoneInfo.Local);


                    var messageModel = new InboxCellViewModel
                    {
                        MessageId = message?.MessageId,
                        Title = message?.Title,
                        SentDate = localSentDate.ToPrettyDateFormatString(),
                        IconUrl = message?.IconUrl,
                        Unread = message.Unread,
                        MessageDateAccessibilityText = "Message received " + localSentDate.ToPrettyDateFormatString().ToString() + " ",
                    };
                    inboxMessages.Add(messageModel);
                }


            }
            catch (Exception exception)
            {
                // Logging is skipped when there is no IoC provider, and TryResolve leaves logger
                // null if no ILogger is registered, so nothing is logged then.
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var exceptionProperties = new Dictionary<string, string>
                    {
                        { "file_name", nameof(InboxViewModel) },
                        { "method_name", nameof(ComputeAirshipMsgCollection) },
                        { "ExceptionMessage", exception.StackTrace }
                    };
                    logger?.Error(exception, exceptionProperties);
                }
            }
            return inboxMessages;
        }

        MvxAsyncCommand<InboxCellViewModel> _openMessageCommand;
        public virtual IMvxCommand OpenMessageCommand
        {
            get { _openMessageCommand = _openMessageCommand ?? new MvxAsyncCommand<InboxCellViewModel>(DoSelectItemAsync); return _openMessageCommand; }
        }

        /// <summary>
        /// Read-marking and tracking need the live Airship message found by MessageId, but
        /// navigation to the detail view happens either way.
        /// </summary>
        async Task<int> DoSelectItemAsync(InboxCellViewModel msg)
        {
            Message airshipMsg = Airship.Instance.InboxMessages.FirstOrDefault(x => x.MessageId == msg.MessageId);

            if (airshipMsg != null)
            {
                // && binds tighter than ||, so this is true for an unread message on iOS or for a
                // message whose Unread flag is false on Android.
                if (airshipMsg.Unread && PlatformDevice.Platform == Device.iOS || !airshipMsg.Unread && PlatformDevice.Platform == Device.Android)
                {
                    Airship.Instance.MarkMessageRead(msg.MessageId);
                    PushNotificationService.PostTrackingEvent("Inbox Message Read", new Dictionary<string, string>() { { "message_id", msg.MessageId }, { "message_title", msg.Title }, { "time", msg.SentDate } });
                }
            }

            // The whole cell view model travels to InboxMessageDetailViewModel as a JSON string.
            string serializeMessage = JsonConvert.SerializeObject(msg);
            await NavigationService.Navigate(typeof(InboxMessageDetailViewModel), serializeMessage);

            await Task.Delay(500);
            PushNotificationService.PublishMessageCenterUpdated(this);

            return await Task.FromResult(0);
        }

        MvxAsyncCommand _removeAllCommand;

        public IMvxCommand _backCommand;

        public virtual IMvxCommand RemoveAllCommand
        {
            get { _removeAllCommand = _removeAllCommand ?? new MvxAsyncCommand(DoRemoveAllItemAsync); return _removeAllCommand; }
        }

        public bool CanLoadMoreItems { get; set; }

        /// <summary>
        /// Returns at once if the user cancels. Every confirmed run posts the tracking event, even
        /// when Airship had no messages.
        /// </summary>
        async Task DoRemoveAllItemAsync()
        {
            if (!await UserDialogs.ConfirmAsync("Are you sure you want to remove all messages?", "Remove all messages", "Confirm", "Cancel"))
            {
                return;
            }

            IsBusy = true;
            List<Message> list = Airship.Instance.InboxMessages;

            if (list.Any())
            {
                EventTimingService.StartTimingEvent("Remove All Inbox Messages Action");
                await DeleteAllAirshipMessages(list);

                // Clearing the bound collection updates the view at once. The later assignment of
                // a fresh collection raises MessageList again and recomputes IsEmpty.
                MessageList.Clear();
                IsInboxEmpty = true;
                EventTimingService.StopTimingEvent("Remove All Inbox Messages Action");
                await Task.Delay(500);
                PushNotificationService.PublishMessageCenterUpdated(this);

                MessageList = new MvxObservableCollection<InboxCellViewModel>();
            }

            // The count is read from Airship after the delete, not from list.
            PushNotificationService.PostTrackingEvent("Remove All", new Dictionary<string, string>() { { "total_messages", Airship.Instance.InboxMessages.Count.ToString() } });

            IsBusy = false;
        }

        /// <summary>
        /// Sets the shared IsDeleteMessage flag for the delete and resets it in finally, so it is
        /// false again even if resolving or deleting throws. Errors are logged, not rethrown, so
        /// the caller still clears the list.
        /// </summary>
        async Task DeleteAllAirshipMessages(List<Message> list)
        {
            try
            {
                Solvonix.SAL.Constants.IsDeleteMessage = true;
                var airshipMessageService = Mvx.IoCProvider.Resolve<IAirshipMessageService>();
                if (airshipMessageService != null)
                {
                    await airshipMessageService.DeleteAllMessagesAsync();
                }
            }
            catch (Exception exception)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var exceptionProperties = new Dictionary<string, string>
                    {
                        { "file_name", nameof(InboxViewModel) },
                        { "method_name", "DeleteAirshipMessages" },
                        { "ExceptionMessage", exception.StackTrace }
                    };
                    logger?.Error(exception, exceptionProperties);
                }
            }
            finally
            {
                Solvonix.SAL.Constants.IsDeleteMessage = false;
            }
        }

        public Task LoadMoreItemsAsync()
        {
            return Task.FromResult(0);
        }

        public IMvxCommand BackCommand
            => _backCommand ?? (_backCommand = new MvxAsyncCommand(DoNavigateBack));

        /// <summary>
        /// Pops back to ProfileViewModel; failures are logged and otherwise ignored.
        /// </summary>
        private async Task DoNavigateBack()
        {
            try
            {
                await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(typeof(ProfileViewModel)));
            }
            catch (Exception exception)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var exceptionProperties = new Dictionary<string, string>
                    {
                        { "file_name", nameof(InboxViewModel) },
                        { "method_name", nameof(DoNavigateBack) },
                        { "ExceptionMessage", exception.StackTrace }
                    };
                    logger?.Error(exception, exceptionProperties);
                }
            }
        }        
    }
}
