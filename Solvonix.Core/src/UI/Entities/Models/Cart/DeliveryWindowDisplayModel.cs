/*
 * Keeps the delivery window shown at checkout, its display and accessibility texts, and the list
 * of windows a user may switch to. The owner passes a callback at construction. SetDeliveryWindows
 * fills the text, the current window and the list. SelectDeliveryWindowCommand then passes that
 * list to the callback, so the actual choosing is done outside this class.
 */
using Solvonix.Core.Entities.Models.Shop.Checkout;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
	/// <summary>
	/// Holds information to display the current delivery window on the checkout page
	/// </summary>
	public class DeliveryWindowDisplayModel : ObservableObject
	{
		private bool _isVisible;
		private string _deliveryText;
		private string _accessibilityText;
		private DeliveryWindow _selectedDeliveryWindow;
		private List<DeliveryWindow> _deliveryWindows;
		/// <summary>
		/// This callback is supplied by the owner and receives DeliveryWindows each time the select
		/// command runs.
		/// </summary>
		private Func<List<DeliveryWindow>, Task> _changeDeliveryWindow;

		public DeliveryWindowDisplayModel(Func<List<DeliveryWindow>, Task> changeDeliveryWindow)
		{
			_changeDeliveryWindow = changeDeliveryWindow;
			// AsyncCommand wraps the task-returning method so the view can bind it as an ICommand.
			SelectDeliveryWindowCommand = new AsyncCommand(SelectDeliveryWindowAsync);

		}
		public bool IsVisible
		{
			get => _isVisible;
			set => SetProperty(ref _isVisible, value);
		}

		public string DeliveryText
		{
			get => _deliveryText;
			set => SetProperty(ref _deliveryText, value);
		}

		public string AccessibilityText
		{
			get => _accessibilityText;
			set => SetProperty(ref _accessibilityText, value);
		}

		public DeliveryWindow SelectedDeliveryWindow
		{
			get => _selectedDeliveryWindow;
			set => SetProperty(ref _selectedDeliveryWindow, value);
		}
		public List<DeliveryWindow> DeliveryWindows
		{
			get => _deliveryWindows;
			set => SetProperty(ref _deliveryWindows, value);
		}
		public ICommand SelectDeliveryWindowCommand { get; private set; }

		/// <summary>
		/// Assigns the three properties in turn, and each raises its own change notification.
		/// </summary>
		public void SetDeliveryWindows(string deliveryText, DeliveryWindow deliveryWindow, List<DeliveryWindow> deliveryWindows)
		{
			DeliveryText = deliveryText;
			SelectedDeliveryWindow = deliveryWindow;
			DeliveryWindows = deliveryWindows;
		}

		private Task SelectDeliveryWindowAsync()
		{
			// Passes the list as stored when the command executes, so SetDeliveryWindows must run
			// first, or the callback gets null or stale windows.
			return _changeDeliveryWindow?.Invoke(DeliveryWindows);
		}

	}
}
