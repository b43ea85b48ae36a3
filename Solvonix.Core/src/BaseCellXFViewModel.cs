/*
 * A cell view model base that does the same job as BaseCellViewModel but implements
 * INotifyPropertyChanged itself instead of inheriting MvxNotifyPropertyChanged. Its own
 * SetProperty and OnPropertyChanged raise PropertyChanged synchronously on whichever thread runs
 * the setter. The navigation service is resolved lazily and cached, while the messenger is
 * resolved from the IoC container during construction. Layout data is set either through the
 * individual properties or through SetHomeViewDisplay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Color = System.Drawing.Color;

namespace Solvonix.Core
{
    public abstract class BaseCellXFViewModel : INotifyPropertyChanged, ICellViewModel
    {
        public string this[string index]
        {
            get => ResourceUtility.GetResourceFromString(index);
        }

        protected IMvxNavigationService NavigationService
        {
            get => _navigationService ?? (_navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>());
        }
        
        public IMvxInteraction<ViewModelChange> ViewModelChanged
        {
            get => _ViewModelChanged;
        }

        public void RaiseViewInteractionRequest(string propertyName, object value)
        {
            // A view receives this change only if it has subscribed to ViewModelChanged.
            _ViewModelChanged?.Raise(new ViewModelChange { PropertyName = propertyName, Value = value });
        }

        public void RaiseViewInteractionRequest(object value)
        {
            RaiseViewInteractionRequest("viewmodel", value);
        }

        /// <summary>
        /// These auto-properties bypass SetProperty, so changing them after binding raises no
        /// notification.
        /// </summary>
        public DisplayGroup DisplayGroup { get; set; }
        public int GroupDisplayPosition { get; set; }

        public int SectionIndex { get; set; }


        public string ParentViewName { get; set; }


        private ContentView _contentViewItem;
        public ContentView ContentViewItem
        {
            get
            {
                return _contentViewItem;
            }
            set
            {
                SetProperty(ref _contentViewItem, value);
            }
        }

        private object _viewModelItem;
        public object ViewModelItem
        {
            get
            {
                return _viewModelItem;
            }
            set
            {
                SetProperty(ref _viewModelItem, value);
            }
        }

        float _cellHeightTarget;
        public float CellHeightTarget
        {
            get
            {
                return _cellHeightTarget;
            }
            set
            {
                SetProperty(ref _cellHeightTarget, value);
            }
        }

        float _cellWidthTarget;
        public float CellWidthTarget
        {
            get
            {
                return _cellWidthTarget;
            }
            set
            {
                SetProperty(ref _cellWidthTarget, value);
            }
        }

        string _Tag = string.Empty;
        public string Tag
        {
            get
            {
                return _Tag;
            }

            set
            {
                // Null and empty are normalised to string.Empty, and no PropertyChanged is raised,
                // so bound views do not see a new tag.
                string temp = !string.IsNullOrEmpty(value) ? value : string.Empty;

                if (temp != _Tag)
                {
                    _Tag = temp;
                }

                

            }
        }

        public int ItemIndex { get; set; }

        bool _ShouldPersonalizeView = false;


        public bool ShouldPersonalizeView
        {
            get
            {
                return _ShouldPersonalizeView;
            }

            set
            {
                SetProperty(ref _ShouldPersonalizeView, value);
            }
        }

        Color _BackgroundColor;

        public Color BackgroundColor
        {
            get
            {
                return _BackgroundColor;
            }

            set
            {
                SetProperty(ref _BackgroundColor, value);
            }
        }

        /// <summary>
        /// Only the BackgroundColor assignment here goes through SetProperty and notifies
        /// listeners.
        /// </summary>
        public void SetHomeViewDisplay(DisplayGroup displayGroup, int position, Color bgColor)
        {
            DisplayGroup = displayGroup;
            GroupDisplayPosition = position;
            BackgroundColor = bgColor;
        }



        IMvxNavigationService _navigationService;

        /// <summary>
        /// This is resolved from the IoC container as the object is constructed.
        /// </summary>
        protected IMvxMessenger _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

        MvxInteraction<ViewModelChange> _ViewModelChanged = new MvxInteraction<ViewModelChange>();

        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// The comparison uses EqualityComparer&lt;T&gt;.Default, so an equal value is ignored. For
        /// example, setting CellHeightTarget to 44f when it already holds 44f returns false and
        /// raises no event. When a value is stored, the field is assigned first, then onChanged
        /// runs, then PropertyChanged fires, so both callbacks read the new value. CallerMemberName
        /// supplies the calling property's name, such as "BackgroundColor".
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }


        /// <summary>
        /// When called without an argument from a property, the event carries that property's name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the delegate into a local means that a handler unsubscribing between the
            // null check and the invoke cannot leave a null to call.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }



    }
}
