/*
 * Holds a product quantity with increment and decrement commands, plus a lock that pins the
 * quantity to a set value. The increment and decrement commands only step within 1..50 through
 * their CanExecute predicates. The constructor and LockQuantity assign Value without that check.
 * Every change goes through the private RaisePropertyChanged, which notifies the registered
 * callbacks, refreshes Quantity and re-evaluates both commands.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class ProductQuantityCellViewModel : BaseCellViewModel
    {
		const int _maxValue = 50;
		const int _minValue = 1;
		IMvxCommand _incrementCommand;
		IMvxCommand _decrementCommand;
		bool _lockQuantity;
		int _lastQuantityBeforeLock;

		public IMvxCommand IncrementCommand
		{
			get
			{
				return _incrementCommand
					?? (_incrementCommand = new MvxAsyncCommand(DoIncrement, () => Value < _maxValue));
			}
		}
		public IMvxCommand DecrementCommand
		{
			get
			{
				return _decrementCommand
					?? (_decrementCommand = new MvxAsyncCommand(DoDecrement, () => Value > _minValue));
			}
		}

		public string Quantity => Value.ToString();
		public int Value { get; private set; }
		event Action<int> QuantityChanged;

		public bool QuantityLocked => _lockQuantity;

		public ProductQuantityCellViewModel(int quantity, bool lockQuantity = false)
        {
			Value = quantity;
			_lastQuantityBeforeLock = quantity;
			_lockQuantity = lockQuantity;
        }

		public void UnLockQuantity()
		{
			_lockQuantity = false;
			// Restores the value saved by LockQuantity; without a prior lock this restores the constructor's quantity.
			Value = _lastQuantityBeforeLock;
			RaisePropertyChanged();
		}
		public void LockQuantity(int qunatity)
		{
			_lockQuantity = true;
			// Saves the current value before overwriting it; for example, Value 3 locked to 6
			// stores 3, so UnLockQuantity later brings back 3.
			_lastQuantityBeforeLock = Value;
			Value = qunatity;
			RaisePropertyChanged();
		}

		public void AddQtyChangedCallback(Action<int> callback)
		{
			// Adds the callback only if an equal delegate is not already in the invocation list,
			// so registering it twice does not fire it twice per change.
			if (QuantityChanged == null || !QuantityChanged.GetInvocationList().Contains(callback))
				QuantityChanged += callback;
		}

		async Task DoIncrement()
		{
			// While the quantity is locked, the command still runs but shows an alert instead of
			// changing Value.
			if (_lockQuantity)
			{
				await ShowLockMessageAsync();
				return;
			}

			Value++;
			RaisePropertyChanged();
			await Task.Delay(100);
			// Value is read after the 100 ms delay, so the announcement reports the quantity at
			// that moment.
			Mvx.IoCProvider.Resolve<IPlatformService>()
				.AccessibilityAnnouncement("increased the product quantity, curennt quantity is " + Value);
		}
		async Task DoDecrement()
		{
			if (_lockQuantity)
			{
				await ShowLockMessageAsync();
				return;
			}

			Value--;
			RaisePropertyChanged();
			await Task.Delay(100);
			Mvx.IoCProvider.Resolve<IPlatformService>()
				.AccessibilityAnnouncement("decreased the product quantity, curennt quantity is " + Value);
		}

		Task ShowLockMessageAsync()
			=> UserDialogs.Instance.AlertAsync("This item can only be ordered in the set quantity. We apologize for any inconvenience.", "Ruh Roh", "Ok");


		/// <summary>
		/// Callbacks receive the new value first; then the bound Quantity refreshes and both
		/// commands re-query their predicates so the buttons enable or disable at the bounds.
		/// </summary>
		void RaisePropertyChanged()
		{
			QuantityChanged?.Invoke(Value);
			base.RaisePropertyChanged(() => Quantity);
			IncrementCommand.RaiseCanExecuteChanged();
			DecrementCommand.RaiseCanExecuteChanged();
		}

    }
}
