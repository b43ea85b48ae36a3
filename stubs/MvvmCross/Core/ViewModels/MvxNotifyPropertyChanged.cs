// Stand-in for MvvmCross (not served here): INotifyPropertyChanged base with SetProperty/RaisePropertyChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
            => RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);

        /// <summary>
        /// Always dispatched to the main thread here; MvvmCross raises inline when
        /// ShouldAlwaysRaiseInpcOnUserInterfaceThread is false.
        /// </summary>
        public virtual Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        /// <summary>Raised on the main thread through the dispatcher, as MvvmCross does by default.</summary>
        public virtual Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
            => PropertyChanged == null
                ? Task.CompletedTask
                : InvokeOnMainThreadAsync(() => PropertyChanged?.Invoke(this, changedArgs));
    }
}
