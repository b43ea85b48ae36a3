/*
 * Shows the push-notification inbox as a bindable list and lets the user open one message or
 * remove them all. Load and Retry both run LoadDataAsync, which wraps LoadAirshipMessagesAsync in
 * busy and error-screen state. That builder turns the service's messages into display rows,
 * replaces InboxMessageList in one step and sets IsRemoveAllVisible from the result. Opening a
 * message may mark it read, post tracking and refresh the account badge before navigating to the
 * detail page. Removing all asks for confirmation, clears messages in the service, then rebuilds
 * the list through the same builder.
 */
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ElnoNix.NETStandard;
using ElnoNix.NETStandard.MessageCenter;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
	public class InboxPageViewModel : NavigatingViewModel
	{
		#region Private Members

		private readonly IPushNotificationService _pushNotificationService;
		private bool _isRemoveAllVisible;

		#endregion

		public InboxPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPushNotificationService pushNotificationService) : base(navigatingViewModelHelper)
		{
			// Title is used for Web View top navigation bar text
			Title = AppResources.Inbox;

			_pushNotificationService = pushNotificationService;

			// Setup Commands
			Load = new AsyncCommand(LoadDataAsync);
			// Retry reuses the same loader as Load, so a retry after an error repeats the whole
			// list build.
			Retry = new AsyncCommand(LoadDataAsync);
			OpenMessageCommand = new AsyncCommand<InboxItemDisplayModel>(HandleOpenCommandAsync);
			RemoveAllCommand = new AsyncCommand(HandleRemoveAllCommandAsync);
			InboxMessageList = new ObservableRangeCollection<InboxItemDisplayModel>();
		}

		#region public members

		public bool IsRemoveAllVisible
		{
			get => _isRemoveAllVisible;
			// SetProperty stores the value and raises change notification so the remove-all
			// control can follow it.
			set => SetProperty(ref _isRemoveAllVisible, value);
		}

		public ObservableRangeCollection<InboxItemDisplayModel> InboxMessageList { get; }

		public IAsyncCommand<InboxItemDisplayModel> OpenMessageCommand { get; }

		public IAsyncCommand RemoveAllCommand { get; }

		#endregion

		#region private members

		/// <summary>
		/// Starts the load screen life cycle. Separated load screen
		/// lifecycle from ViewModel lifecyle for instance in error handling
		/// cases like the one in test application
		/// </summary>
		/// <returns></returns>
		private async Task LoadDataAsync()
		{
			try
			{
				IsBusy = true;
				await LoadAirshipMessagesAsync();
				ShowErrorScreen = false;
				LoadCompleted = true;
				await Task.CompletedTask;
			}
			catch (Exception ex)
			{
				// Log exception
				ErrorHappened(ex);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async Task LoadAirshipMessagesAsync()
		{
			var messageList = new List<InboxItemDisplayModel>();
			var inboxList = _pushNotificationService.GetInboxMessageList();
			// On a null list the method returns early, leaving the list and IsRemoveAllVisible as
			// they were, and LoadDataAsync still marks the load completed.
			if (inboxList is null) return;

			// itemIndex counts every service entry, skipped ones included: with three messages
			// where the second has no sent date, the rows read "1 of 3" and "3 of 3" with ids
			// inboxListItem1 and inboxListItem3.
			var itemIndex = 1;
			var totalMessageItems = inboxList.Count;

			foreach (var message in inboxList)
			{
				// Null messages and messages without a sent date are left out of the displayed
				// list.
				if (message != null && message.SentDate.HasValue)
				{
					// The sent date is converted to the device's local time zone before
					// formatting, and the same local value feeds the date text and both
					// accessibility strings.
					var localDatetime = TimeZoneInfo.ConvertTime(message.SentDate.Value, TimeZoneInfo.Local);

					var msg = new InboxItemDisplayModel
					{
						MessageId = message.MessageId,
						Title = message.Title,
						SentDate = localDatetime.ToPrettyDateFormatString(),
						IconUrl = message.IconUrl,
						Unread = message.Unread,
						MessageDateAccessibilityText = $"{AppResources.MessageReceived} {localDatetime.ToPrettyDateFormatString()} ",
						CellAccessibilityText =
							$"{AppResources.MessageThumbnailImage}" +
							$",{SetUnreadAccessibility(message)}" +
							$",{message.Title}" +
							$",{AppResources.MessageReceived} {localDatetime.ToPrettyDateFormatString()}, " +
							string.Format(AppResources.OutOfListItems, itemIndex, totalMessageItems),
						CellAutomationId = $"inboxListItem{itemIndex}"
					};

					messageList.Add(msg);
				}
				itemIndex++;
			}

			// ReplaceRange swaps the whole contents at once, so the bound view gets a single
			// change rather than one per item.
			InboxMessageList.ReplaceRange(messageList);

			// True only when the rebuilt list has at least one row.
			IsRemoveAllVisible = InboxMessageList?.Count > 0;

			if (Device.RuntimePlatform == Device.iOS)
			{
				await Task.Delay(100);
			}
		}
		/// <summary>
		/// is set only if message is unread
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private string SetUnreadAccessibility(Message message)
		{
			// Returns the unread label when Unread is true on iOS or false on Android; on any
			// other platform the result is always empty.
			if ((message.Unread && DeviceInfo.Platform == DevicePlatform.iOS) || 
				(!message.Unread && DeviceInfo.Platform == DevicePlatform.Android))
			{
				return AppResources.UnreadMessage;
			}

			return string.Empty;
		}

		private async Task HandleOpenCommandAsync(InboxItemDisplayModel inboxItemDisplayModel)
		{
			if (inboxItemDisplayModel is null)
				return;

			// Uses the same platform-dependent test as SetUnreadAccessibility; only when it holds
			// is the message marked read, tracked and the badge refreshed.
			if ((inboxItemDisplayModel.Unread && DeviceInfo.Platform == DevicePlatform.iOS) || (!inboxItemDisplayModel.Unread && DeviceInfo.Platform == DevicePlatform.Android))
			{
				_pushNotificationService.MarkMessageRead(inboxItemDisplayModel.MessageId);

				var markReadEventDict = new Dictionary<string, string>
				{
					{ "message_id", inboxItemDisplayModel.MessageId },
					{ "message_title", inboxItemDisplayModel.Title },
					{ "time", inboxItemDisplayModel.SentDate }
				};

				// track message read event
				PostTracking("Inbox Message Read", markReadEventDict);

				await Task.Delay(500);

				UpdateBadgeCount();
			}

			// Navigation happens whether or not the message was marked read, and the display model
			// is passed to the detail page.
			await NavigationHelper.NavigateAsync<InboxDetailPageViewModel>(Navigation, inboxItemDisplayModel);
		}

		private async Task HandleRemoveAllCommandAsync()
		{
			try
			{
				var proceed = await ConfirmAsync(AppResources.RemoveAllMessages, AppResources.SureRemoveAllMessages, AppResources.ConfirmText, AppResources.CancelText);

				if (!proceed) return;

				IsTransparentBusy = true;

				await _pushNotificationService.RemoveAllInboxMessagesAsync();

				UpdateBadgeCount();

				// Rebuilding through the same method recomputes IsRemoveAllVisible after the
				// removal.
				await LoadAirshipMessagesAsync();

				// The total_messages value is read from GetUnreadMessageCount after the removal
				// and reload have finished.
				var removeAllTrackingDict = new Dictionary<string, string>
				{
					{ "total_messages", _pushNotificationService.GetUnreadMessageCount() }
				};

				// track remove all event
				PostTracking("Remove All", removeAllTrackingDict);

				IsTransparentBusy = false;
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// Updates the bage count on inbox tab if unread messages exists
		/// </summary>
		private void UpdateBadgeCount()
		{
			// Passes the update key to AccountPageViewModel through NavigationHelper; this class
			// does not compute the unread count itself.
			NavigationHelper.SendDataToModel<InboxPageViewModel, AccountPageViewModel>("UpdateInboxUnreadMessageCount");
		}

		protected override Task ClearModelData()
		{
			// Only the list is cleared here; IsRemoveAllVisible keeps its value until the next
			// load.
			InboxMessageList.Clear();
			return Task.CompletedTask;
		}

		#endregion
	}
}
