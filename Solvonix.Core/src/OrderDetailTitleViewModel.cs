/*
 * Backs the title cell of an order detail screen. The constructor takes the order title, tracking
 * data, status and delivery info once and derives every visibility flag from them. Those flags
 * keep their construction-time values and are not recomputed when the backing properties are set
 * later; the exception is IsStatusHidden, which follows StatusText. The track-shipment command
 * opens the tracking URL through a presentation hint and then posts a tracking event through the
 * tracking service resolved from the IoC container.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using static Solvonix.DataObjects.Shipment;

namespace Solvonix.Core
{
    public class OrderDetailTitleViewModel : BaseCellViewModel
    {
        /// <summary>
        /// Private; only the command reads it, and TrackingSectionVisible is decided from it once
        /// in the constructor.
        /// </summary>
        string _trackingUrl;
        ITrackingService _trackingService;
        string _title;
        string _trackingNumber;
        bool _trackingSectionVisible;
        string _statusLabel;
        string _statusText;
        bool _isStatusHidden;
        bool _showStatusLabel;
        bool _isDelivered;
        string _deliveryImageUrl;

        /// <summary>
        /// Title of the order to be displayed
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Gets or sets the tracking number.
        /// </summary>
        /// <value>The delivery number.</value>
        public string TrackingNumber
        {
            get => _trackingNumber;
            // Unlike the SetProperty-based properties, this raises a change notification on every
            // assignment, even when the value is unchanged; TrackingSectionVisible behaves the
            // same way.
            set
            {
                _trackingNumber = value;
                RaisePropertyChanged(() => TrackingNumber);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Solvonix.Core.OrderDetailTitleViewModel"/> tracking section visible.
        /// </summary>
        /// <value><c>true</c> if tracking section visible; otherwise, <c>false</c>.</value>
        public bool TrackingSectionVisible
        {
            get => _trackingSectionVisible;
            set
            {
                _trackingSectionVisible = value;
                RaisePropertyChanged(() => TrackingSectionVisible);
            }
        }

        /// <summary>
        /// Gets or sets the status label.
        /// </summary>
        /// <value>The status label.</value>
        public string StatusLabel
        {
            get => _statusLabel;
            set => SetProperty(ref _statusLabel, value);
        }

        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        /// <value>The status text.</value>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            // Setting the status also recomputes IsStatusHidden: null or "" hides it, but
            // whitespace such as " " keeps it shown.
            set
            {
                SetProperty(ref _statusText, value);
                IsStatusHidden = string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Solvonix.Core.OrderDetailTitleViewModel"/> status hidden.
        /// </summary>
        /// <value><c>true</c> if status hidden; otherwise, <c>false</c>.</value>
        public bool IsStatusHidden
        {
            get => _isStatusHidden;
            set => SetProperty(ref _isStatusHidden, value);
        }

        public bool ShowStatusLabel
        {
            get => _showStatusLabel;
            set => SetProperty(ref _showStatusLabel, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Solvonix.Core.OrderDetailTitleViewModel"/> is delivered.
        /// </summary>
        /// <value><c>true</c> if is delivered; otherwise, <c>false</c>.</value>
        public bool IsDelivered
        {
            get => _isDelivered;
            set => SetProperty(ref _isDelivered, value);
        }

        public string DeliveryImageUrl
        {
            get => _deliveryImageUrl;
            set => SetProperty(ref _deliveryImageUrl, value);
        }

        bool _hasDeliveryImage;

        public bool HasDeliveryImage
        {
            get => _hasDeliveryImage;
            set => SetProperty(ref _hasDeliveryImage, value);
        }

        string _deliveryMapImageUrl;

        public string DeliveryMapImageUrl
        {
            get => _deliveryMapImageUrl;
            set => SetProperty(ref _deliveryMapImageUrl, value);
        }

        bool _hasDeliveryMapData;

        public bool HasDeliveryMapData
        {
            get => _hasDeliveryMapData;
            set => SetProperty(ref _hasDeliveryMapData, value);
        }

        /// <summary>
        /// Stays null unless the constructor found usable map data; the same holds for
        /// DestinationCoordinates.
        /// </summary>
        decimal[] _deliveryPersonCoordinates;

        public decimal[] DeliveryPersonCoordinates
        {
            get => _deliveryPersonCoordinates;
            set => SetProperty(ref _deliveryPersonCoordinates, value);
        }

        decimal[] _destinationCoordinates;

        public decimal[] DestinationCoordinates
        {
            get => _destinationCoordinates;
            set => SetProperty(ref _destinationCoordinates, value);
        }

        private IMvxCommand _trackShipmentCommand;

        /// <summary>
        /// Created on first access and reused afterwards; no can-execute check is supplied, so the
        /// command's availability is not tied to TrackingSectionVisible.
        /// </summary>
        public IMvxCommand TrackShipmentCommand => _trackShipmentCommand ?? (_trackShipmentCommand = new MvxAsyncCommand(DoTrackShipment));

        public OrderDetailTitleViewModel(string title, string trackingNumber, string trackingUrl, string statusLabel = null, string status = null, string deliveryImageUrl = null, DeliveryMapData currentDeliveryMapData = null)
        {
            Title = title;
            TrackingNumber = trackingNumber;
            _trackingUrl = trackingUrl;

            // Both must be non-empty: a tracking number such as "ABC" with a null tracking URL
            // still hides the section.
            TrackingSectionVisible = !string.IsNullOrEmpty(TrackingNumber) && !string.IsNullOrEmpty(_trackingUrl);

            // Resolved from the MvvmCross IoC container, so an ITrackingService must be registered
            // before this cell is built.
            _trackingService = Mvx.IoCProvider.Resolve<ITrackingService>();

            StatusText = status;
            StatusLabel = statusLabel;
            // Whitespace-only labels count as absent here, unlike the StatusText check, which only
            // treats null or "" as empty.
            ShowStatusLabel = !string.IsNullOrWhiteSpace(StatusLabel);
            // Case-insensitive, so "delivered" or "DELIVERED" also set IsDelivered; any other
            // status, including null, leaves it false.
            IsDelivered = string.Equals(status, "Delivered", StringComparison.OrdinalIgnoreCase);
            DeliveryImageUrl = deliveryImageUrl;
            HasDeliveryImage = !string.IsNullOrWhiteSpace(DeliveryImageUrl);
            // A delivery photo takes precedence over the map. Map data is used only when there is
            // no image, the map data object is non-null, and IsEmptyOrAllZeros is false for at
            // least one of its two coordinate arrays. An image URL of "   " counts as no image, so
            // map data can still show.
            HasDeliveryMapData = !HasDeliveryImage && currentDeliveryMapData != null && (!currentDeliveryMapData.DeliveryPerson.IsEmptyOrAllZeros() || !currentDeliveryMapData.Destination.IsEmptyOrAllZeros());
            // Both arrays are copied together, so one of them may still be empty or all zeros when
            // only the other passed the check.
            if (HasDeliveryMapData)
            {
                DeliveryPersonCoordinates = currentDeliveryMapData.DeliveryPerson;
                DestinationCoordinates = currentDeliveryMapData.Destination;
            }
        }

        private async Task DoTrackShipment()
        {
            // Returns without navigating or posting an event when there is no URL.
            if (string.IsNullOrEmpty(_trackingUrl)) { return; }

            // View our tracking website
            await NavigationService.ChangePresentation(new OpenUrlPresentationHint(_trackingUrl));

            // Posted only after the presentation change completes; if that call throws, no event
            // is posted.
            _trackingService.PostTrackingEvent("order-track-shipment");
        }

    }
}
