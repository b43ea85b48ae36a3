using System.Linq.Expressions;

using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Observable wrapper pairing a value with a string tag; only changes to Value raise
    /// property-changed notifications, and Tag changes stay silent.
    /// </summary>
    public class TaggedObject<T> : MvxNotifyPropertyChanged
    {
        T _value;
        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Raises on every assignment, even when the new value equals the old one.
                base.RaisePropertyChanged<T>(() => Value);
            }
        }

        public string Tag { get; set; }

        public TaggedObject(T val, string tag)
        {
            Value = val;
            Tag = tag;
        }
    }
}
