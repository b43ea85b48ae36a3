/*
 * Shows the Airship message inbox as a bindable list of cell view models. Each cell carries its
 * own accessibility text, and the page is announced when the view model starts. Init waits,
 * snapshots Airship's messages, binds the snapshot through LoadAirshipMessages and then drops it,
 * so later loads, such as those from a new-message broadcast, read Airship again. Opening a
 * message may mark it read and post a tracking event before the detail view opens with the cell as
 * JSON. Remove all confirms, deletes through IAirshipMessageService and empties the list.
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
    public class InboxXFViewModel : BaseListViewModel<InboxCellViewModel>, ISupportIncrementalLoading
    {
        MvxObservableCollection<InboxCellViewModel> _listItems;

        public MvxObservableCollection<InboxCellViewModel> MessageList
        {
            get { return _listItems; }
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
        /// While non-null, LoadAirshipMessages binds this snapshot instead of reading Airship; Init
        /// nulls it after the first load.
        /// </summary>
        MvxObservableCollection<InboxCellViewModel> inboxMessageslist = new MvxObservableCollection<InboxCellViewModel>();

        public InboxXFViewModel(IAggregatedServices services)
            : base(services)
        {

            // The subscription is made on every platform, so each new-message broadcast reloads
            // the list.
            SubscribeForMessage<MessageCenterInboxNewMessage>(OnMessageCenterInboxNewMessageRecieved);
        }

        /// <summary>
        /// A parameter with a non-blank MessageId asks for that message to be opened once the list
        /// is shown.
        /// </summary>
        protected override async Task Init(InboxCellViewModel parameter)
        {
            ViewTitle = "Inbox";
            
            inboxMessageslist = new MvxObservableCollection<InboxCellViewModel>();

            IsBusy = true;
            await Task.Delay(850); //Added temporary delay to avoid Airship MessageList null issue on first time load

            IsBusy = false;
            // Snapshot taken after the delay; the first LoadAirshipMessages binds it and Init
            // then sets the field to null.
            inboxMessageslist = ComputeAirshipMsgCollection();
            LoadAirshipMessages();
            // Runs without being awaited, so Init nulls the snapshot while the 500 ms wait inside
            // is still pending.
            NavigateToDetailsIfNeeded(parameter);

            inboxMessageslist = null;
        }

        /// <summary>
        /// After the base Start, asks the platform service to announce the page; Resolve needs
        /// IPlatformService to be registered.
        /// </summary>
        public override void Start()
        {
            base.Start();

            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement("Inbox List Page");
        }

        /// <summary>
        /// Waits 500 ms, then starts DoSelectItemAsync without awaiting it, so navigation may still
        /// be running when this method ends.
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
        /// Runs inside InvokeOnMainThread. IsInboxEmpty starts true and turns false only when the
        /// bound list has items, and exceptions thrown synchronously are swallowed.
        /// </summary>
        public void LoadAirshipMessages()
        {
            try
            {
                InvokeOnMainThread(() =>
                {
                    EventTimingService.StartTimingEvent("Inbox View Model Load");

                    IsInboxEmpty = true;
                    // Prefers Init's snapshot; once Init has nulled it, each call builds a fresh
                    // collection from Airship.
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
        /// Builds one cell per Airship message, in Airship's order. Any exception, such as a
        /// message whose SentDate has no value, ends the loop and is logged, and the cells built so
        /// far are returned.
        /// </summary>
        MvxObservableCollection<InboxCellViewModel> ComputeAirshipMsgCollection()
        {
            MvxObservableCollection<InboxCellViewModel> inboxMessages = new MvxObservableCollection<InboxCellViewModel>();
            try
            {
                List<Message> AirshipMessageList = Airship.Instance.InboxMessages;
                inboxMessages.Clear();

                int position = 1;
                // For a null list the total is 0, but the foreach then throws and the catch
                // returns an empty collection.
                int totalNumOfItems = AirshipMessageList != null ? AirshipMessageList.Count() : 0;

                foreach (var message in AirshipMessageList)
                {
                    var localSentDate = TimeZoneInfo.ConvertTime(message.SentDate.Value, TimeZoneInfo.Local);


                    var messageModel = new InboxCellViewModel
                    {
                        MessageId = message?.MessageId,
                        Title = message?.Title,
                        SentDate = localSentDate.ToPrettyDateFormatString(),
                        IconUrl = message?.IconUrl,
                        Unread = message.Unread,
                        MessageDateAccessibilityText = "Message received " + localSentDate.ToPrettyDateFormatString().ToString() + " ",
                        CellAccessibilityText = string.Format("Message Thumbnail Image,{0},{1},Message received {2}, {3} out of {4} list items",
                        SetUnreadAccessibility(message), message?.Title, localSentDate.ToPrettyDateFormatString().ToString(), position, totalNumOfItems)
                    };
                    inboxMessages.Add(messageModel);
                    // position starts at 1 and is advanced after each added cell, so the cells
                    // count 1 to the total.
                    position++;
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
                        { "method_name", nameof(ComputeAirshipMsgCollection) },
                        { "ExceptionMessage", exception.StackTrace }
                    };
                    logger?.Error(exception, exceptionProperties);
                }
            }
            return inboxMessages;
        }

        /// <summary>
        /// Returns the indicator text under the same platform rule used when marking a message
        /// read, and an empty string otherwise.
        /// </summary>
        private string SetUnreadAccessibility(Message message)
        {
            var unreadAccessibility = "";
            if (message.Unread && PlatformDevice.Platform == Device.iOS || !message.Unread && PlatformDevice.Platform == Device.Android)
            {
                unreadAccessibility = "Unread message indicator";
            }
            return unreadAccessibility;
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
        /// when Airship had no messages, and it counts what Airship holds after the delete.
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

                // Clearing updates the bound view at once. The later assignment of a fresh
                // collection raises MessageList again and recomputes IsEmpty.
                MessageList.Clear();
                IsInboxEmpty = true;
                EventTimingService.StopTimingEvent("Remove All Inbox Messages Action");
                await Task.Delay(500);
                PushNotificationService.PublishMessageCenterUpdated(this);

                MessageList = new MvxObservableCollection<InboxCellViewModel>();
            }

            PushNotificationService.PostTrackingEvent("Remove All", new Dictionary<string, string>() { { "total_messages", Airship.Instance.InboxMessages.Count.ToString() } });

            IsBusy = false;
        }

        /// <summary>
        /// The shared IsDeleteMessage flag is true only while the delete runs; finally resets it
        /// even if resolving the service or deleting throws. Errors are logged, not rethrown, so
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
