// Stand-in for Xamarin.CommunityToolkit.ObjectModel (not served): async commands, observable object and range collection, doing the real work.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
        void RaiseCanExecuteChanged();
    }

    public interface IAsyncCommand<T> : ICommand
    {
        Task ExecuteAsync(T parameter);
        void RaiseCanExecuteChanged();
    }

    public abstract class AsyncCommandBase : ICommand
    {
        readonly Func<object, bool> canExecute;
        readonly bool allowsMultipleExecutions;
        int executions;

        protected AsyncCommandBase(Func<object, bool> canExecute, bool allowsMultipleExecutions)
        {
            this.canExecute = canExecute;
            this.allowsMultipleExecutions = allowsMultipleExecutions;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) =>
            (allowsMultipleExecutions || executions == 0) && (canExecute?.Invoke(parameter) ?? true);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        protected async Task Run(Func<Task> body)
        {
            if (++executions == 1 && !allowsMultipleExecutions) RaiseCanExecuteChanged();
            try { await body(); }
            finally
            {
                if (--executions == 0 && !allowsMultipleExecutions) RaiseCanExecuteChanged();
            }
        }

        // ICommand.Execute cannot be awaited: a fault is rethrown from the async void, as on a device.
        protected async void Fire(Func<Task> body) => await Run(body);

        public abstract void Execute(object parameter);
    }

    public class AsyncCommand : AsyncCommandBase, IAsyncCommand
    {
        readonly Func<Task> execute;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowsMultipleExecutions = true)
            : base(canExecute == null ? null : _ => canExecute(), allowsMultipleExecutions)
            => this.execute = execute ?? throw new ArgumentNullException(nameof(execute));

        public Task ExecuteAsync() => Run(execute);
        public override void Execute(object parameter) => Fire(execute);
    }

    public class AsyncCommand<T> : AsyncCommandBase, IAsyncCommand<T>
    {
        readonly Func<T, Task> execute;

        public AsyncCommand(Func<T, Task> execute, bool allowsMultipleExecutions = true)
            : base(null, allowsMultipleExecutions)
            => this.execute = execute ?? throw new ArgumentNullException(nameof(execute));

        public Task ExecuteAsync(T parameter) => Run(() => execute(parameter));
        /// <summary>
        /// A parameter of another type runs the command with default(T) here, unlike the toolkit,
        /// which throws InvalidCommandParameterException.
        /// </summary>
        public override void Execute(object parameter) => Fire(() => execute(parameter is T t ? t : default));
    }

    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value)) return false;
            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection() { }
        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection) { }

        /// <summary>
        /// Raises Reset here, where the toolkit by default raises Add carrying the new items; empty
        /// input raises nothing.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            var items = collection.ToList();
            if (items.Count == 0) return;
            CheckReentrancy();
            foreach (var i in items) Items.Add(i);
            NotifyReset();
        }

        public void ReplaceRange(IEnumerable<T> collection)
        {
            var items = collection.ToList();
            CheckReentrancy();
            Items.Clear();
            foreach (var i in items) Items.Add(i);
            NotifyReset();
        }

        void NotifyReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
