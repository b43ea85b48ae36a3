/*
 * Shows a single inbox message and offers deletion. Init reads the navigation parameter as JSON
 * for an InboxCellViewModel and copies its id, title and sent date into properties with private
 * setters. DeleteCommand uses those values: it asks for confirmation, deletes through
 * Airship.Instance, posts a tracking event, publishes a message-center update and closes the
 * screen.
 */
using System;
using MvvmCross.Commands;
using System.Threading.Tasks;
using Solvonix.SAL;
using ElnoNix.NETStandard;
using Newtonsoft.Json;
using Xamarin.Essentials;
using System.Collections.Generic;

namespace Solvonix.Core
{
    public class InboxMessageDetailViewModel : BaseViewModel<string>
    {
        public InboxMessageDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        public string MessageId { get; private set; }
        public string MessageTitle { get; private set; }
        public string MessageSentTime { get; private set; }

        public IMvxCommand _deleteCommand;

        protected override async Task Init(string parameter)
        {
            try
            {
                ViewTitle = "Inbox Detail";
                // Invalid JSON throws here. The literal null deserializes to a null item, which
                // throws on the next line. Either way control reaches the catch, and the three
                // properties stay null.
                var item = JsonConvert.DeserializeObject<InboxCellViewModel>(parameter);
                MessageId = item.MessageId;
                MessageTitle = item.Title;
                MessageSentTime = item.SentDate;
                // Only on Android is IsBusy held true for a fixed 1000 ms; other platforms skip
                // the wait.
                if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
                {
                    IsBusy = true;
                    await Task.Delay(1000);
                    IsBusy = false;
                }
            }
            catch (Exception)
            {
                // Any failure in the block only clears IsBusy and is otherwise swallowed.
                IsBusy = false;
            }
        }
        public IMvxCommand DeleteCommand
        {
            get
            {
                // Created on first read and cached in _deleteCommand, so each later read returns
                // the same command.
                return _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(DoDeleteMessage));
            }
        }

        public bool IsTabBarShowing
        {
            get { return true; }
        }
        async Task DoDeleteMessage()
        {
            string title = "Delete this Message";

            // Declining returns before IsBusy is set or anything is deleted.
            if (await UserDialogs.ConfirmAsync("Are you sure you want to delete this message?", title, "Confirm", "Cancel") == false)
            {
                return;
            }

            IsBusy = true;
            // The timing event spans only the DeleteMessage call.
            EventTimingService.StartTimingEvent("Remove Individual Inbox Message Action");
            Airship.Instance.DeleteMessage(MessageId);
            EventTimingService.StopTimingEvent("Remove Individual Inbox Message Action");

            // The payload reuses the id, title and sent date captured in Init, so these values are
            // null if Init failed.
            PushNotificationService.PostTrackingEvent("Inbox Message Deleted", new Dictionary<string, string>() {
                { "message_id", MessageId } ,
                { "message_title",MessageTitle } ,
                { "time", MessageSentTime}
            });
            // Waits 500 ms before publishing the message-center update, then clears IsBusy and
            // closes the screen.
            await Task.Delay(500);
            PushNotificationService.PublishMessageCenterUpdated(this);
            IsBusy = false;
            await Close();
        }
    }
}
