/*
 * Shows one inbox message with a delete action. Init parses the navigation parameter as JSON for
 * an InboxCellViewModel and keeps its id, title and sent date. Start passes the page name to the
 * platform's accessibility announcement. DeleteCommand confirms with the user, deletes through
 * Airship.Instance, posts an "Inbox Message Deleted" tracking event with the kept values, waits
 * briefly, publishes the message-center update and closes the screen.
 */
using System;
using MvvmCross.Commands;
using System.Threading.Tasks;
using Solvonix.SAL;
using ElnoNix.NETStandard;
using Newtonsoft.Json;
using Xamarin.Essentials;
using System.Collections.Generic;
using MvvmCross;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class InboxMessageDetailXFViewModel : BaseViewModel<string>
    {
        public InboxMessageDetailXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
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
                // Invalid JSON, or a null result that fails on the next line, sends control to the
                // catch block, and MessageId, MessageTitle and MessageSentTime keep their null
                // defaults.
                var item = JsonConvert.DeserializeObject<InboxCellViewModel>(parameter);
                MessageId = item.MessageId;
                MessageTitle = item.Title;
                MessageSentTime = item.SentDate;
                // On Android the busy indicator is shown for a fixed 1000 ms; elsewhere Init ends
                // without waiting.
                if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
                {
                    IsBusy = true;
                    await Task.Delay(1000);
                    IsBusy = false;
                }
            }
            catch (Exception)
            {
                // Errors raised anywhere in Init only reset IsBusy; nothing is rethrown or logged.
                IsBusy = false;
            }
        }

        public override void Start()
        {
            base.Start();

            // IPlatformService is resolved from the IoC container on every Start, and the page
            // name is passed to its AccessibilityAnnouncement.
            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement("Inbox Details Page");
        }
        public IMvxCommand DeleteCommand
        {
            get
            {
                // The command is built lazily and stored in _deleteCommand, so repeated reads
                // share one instance.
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

            // If the user cancels, the method returns with nothing deleted and the busy state
            // unchanged.
            if (await UserDialogs.ConfirmAsync("Are you sure you want to delete this message?", title, "Confirm", "Cancel") == false)
            {
                return;
            }

            IsBusy = true;
            // Timing starts and stops around the Airship.Instance.DeleteMessage call alone.
            EventTimingService.StartTimingEvent("Remove Individual Inbox Message Action");
            Airship.Instance.DeleteMessage(MessageId);
            EventTimingService.StopTimingEvent("Remove Individual Inbox Message Action");

            // Posts the id, title and time read in Init as the event's properties.
            PushNotificationService.PostTrackingEvent("Inbox Message Deleted", new Dictionary<string, string>() {
                { "message_id", MessageId } ,
                { "message_title",MessageTitle } ,
                { "time", MessageSentTime}
            });
            // After a 500 ms pause the message-center update is published; only then is IsBusy
            // cleared and the page closed.
            await Task.Delay(500);
            PushNotificationService.PublishMessageCenterUpdated(this);
            IsBusy = false;
            await Close();
        }
    }
}
