/*
 * A base for cell view models that holds a cell's layout data (display group, position, section,
 * target size, background color) and raises change notifications through MvvmCross's SetProperty
 * for the properties that use it. It can also push one-off changes to its view through the
 * ViewModelChanged interaction. The navigation service is resolved lazily on first use. The
 * messenger is resolved from the IoC container while the instance is being constructed, so the
 * container must already be set up before any cell is created.
 */
using System.Drawing;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace Solvonix.Core
{
    public abstract class BaseCellViewModel : MvxNotifyPropertyChanged, ICellViewModel
    {
        /// <summary>
        /// The indexer looks up a resource string by key through ResourceUtility, so a binding can
        /// fetch text as this["SomeKey"] without a dedicated property.
        /// </summary>
        public string this[string index]
        {
            get => ResourceUtility.GetResourceFromString(index);
        }

        protected IMvxNavigationService NavigationService
        {
            // The service is resolved on the first read and cached in _navigationService, and
            // every later read reuses that instance.
            get => _navigationService ?? (_navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>());
        }        


        public IMvxInteraction<ViewModelChange> ViewModelChanged
        {
            get => _ViewModelChanged;
        }

        public void RaiseViewInteractionRequest(string propertyName, object value)
        {
            // Each call wraps the name and value in a new ViewModelChange and raises it to
            // whatever view has subscribed to ViewModelChanged.
            _ViewModelChanged?.Raise(new ViewModelChange { PropertyName = propertyName, Value = value });
        }

        public void RaiseViewInteractionRequest(object value)
        {
            // This overload sends the fixed name "viewmodel", which a view handler can check to
            // tell these requests apart from named ones.
            RaiseViewInteractionRequest("viewmodel", value);
        }

        /// <summary>
        /// These auto-properties raise no PropertyChanged, so a change made after the view has
        /// bound to them is not shown.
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
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one.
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
                // Null and empty are both stored as string.Empty, so Tag never returns null. The
                // setter raises no change notification.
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
        /// Of the three values assigned here, only BackgroundColor raises PropertyChanged.
        /// </summary>
        public void SetHomeViewDisplay(DisplayGroup displayGroup, int position, Color bgColor)
        {
            DisplayGroup = displayGroup;
            GroupDisplayPosition = position;
            BackgroundColor = bgColor;
        }




        /// <summary>
        /// This initializer runs during construction, before any derived constructor body.
        /// </summary>
        protected IMvxMessenger _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

        IMvxNavigationService _navigationService;

        MvxInteraction<ViewModelChange> _ViewModelChanged = new MvxInteraction<ViewModelChange>();
    }
}
