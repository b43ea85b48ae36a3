// Stand-in for MvvmCross (not served here): ObservableCollection with range operations.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace MvvmCross.ViewModels
{
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection() { }

        /// <summary>
        /// Null gives an empty collection here, where ObservableCollection's own constructor throws
        /// ArgumentNullException.
        /// </summary>
        public MvxObservableCollection(IEnumerable<T> items) : base(items ?? Enumerable.Empty<T>()) { }

        /// <summary>Adds the items and raises one Reset.</summary>
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                return;
            CheckReentrancy();
            foreach (var item in items.ToList())
                Items.Add(item);
            RaiseReset();
        }

        private void RaiseReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public static class MvxObservableCollectionExtensions
    {
        public static MvxObservableCollection<T> ToMvxObservableCollection<T>(this IEnumerable<T> items)
            => new MvxObservableCollection<T>(items);
    }
}
