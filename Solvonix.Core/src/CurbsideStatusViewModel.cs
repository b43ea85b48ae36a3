using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CurbsideStatusViewModel : BaseViewModel<CurbsideStatus>
    {
        private readonly UserStore _userStore;
        /// <summary>
        /// Customer movement status, seeded from Settings at construction and replaced whenever a
        /// CurbsideUserStatusUpdatedMessage arrives; UpdateStatus reads it only when the order is
        /// READY_FOR_PICKUP.
        /// </summary>
        private CurbsideUserStatus _curbsideUserStatus;
        /// <summary>
        /// Current order status, replaced by Init, by DetailsUpdated and by each poll that returns
        /// a real order status, and changed in place when the user acts or when UpdateStatus keeps
        /// a locally set status.
        /// </summary>
        private CurbsideStatus _curbsideStatus;
        /// <summary>
        /// Owns the running poll; it is null until polling starts and again after
        /// StopPollingForStatusUpdates.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Meaning of the single action button, set by SetOnMyWayStatus, SetImHereStatus and
        /// SetOrderDetailsStatus and dispatched by HandleActionButtonAsync.
        /// </summary>
        private CurbsideAction _currentAction;
        public CurbsideStatusViewModel(IAggregatedServices aggregatedServices, UserStore userStore) : base(aggregatedServices)
        {
            _userStore = userStore;
            CloseCommand = new MvxAsyncCommand(HandleClose);
            ActionButtonCommand = new MvxAsyncCommand(HandleActionButtonAsync);
            EditCommand = new MvxAsyncCommand(DoEdit);
            CallStoreCommand = new MvxAsyncCommand(DoCallStore);
            CloseNotifyingPartnerCommand = new MvxAsyncCommand(DoCloseNotifyingPartnerOverlay);
            NotifyAgainCommand = new MvxAsyncCommand(NotifyAgainAsync);
            // Read once here, so a user status stored earlier is used before any update message
            // arrives.
            _curbsideUserStatus = Settings.CurrentCurbsideUserStatus;
            // Both handlers end in UpdateStatus; the details handler refetches the whole status
            // from the account service first.
            SubscribeForMessage<CurbsideUserStatusUpdatedMessage>(UserStatusUpdated);
            SubscribeForMessage<CurbsideDetailsUpdatedMessage>(DetailsUpdated);
        }

        public IMvxCommand CloseCommand { get; private set; }

        public IMvxCommand ActionButtonCommand { get; private set; }
        public IMvxCommand EditCommand { get; private set; }
        public IMvxCommand CallStoreCommand { get; private set; }
        public IMvxCommand NotifyAgainCommand { get; set; }
        public IMvxCommand CloseNotifyingPartnerCommand { get; private set; }

        private string _statusText;

        public string StatusText
        {
            get => _statusText;
            set
            {
                SetProperty(ref _statusText, value);
            }
        }

        private string _stepText;

        public string StepText
        {
            get => _stepText;
            set
            {
                SetProperty(ref _stepText, value);
            }
        }

        private string _statusImage;

        public string StatusImage
        {
            get => _statusImage;
            set
            {
                SetProperty(ref _statusImage, value);
            }
        }

        private string _statusInfo;

        public string StatusInfo
        {
            get => _statusInfo;
            set
            {
                SetProperty(ref _statusInfo, value);
            }
        }
        private string _accessibleStoreAddress;

        public string AccessibleStoreAddress
        {
            get => _accessibleStoreAddress;
            set
            {
                SetProperty(ref _accessibleStoreAddress, value);
            }
        }
        private string _addressLine1;

        public string AddressLine1
        {
            get => _addressLine1;
            set
            {
                SetProperty(ref _addressLine1, value);
            }
        }

        private string _addressLine2;

        public string AddressLine2
        {
            get => _addressLine2;
            set
            {
                SetProperty(ref _addressLine2, value);
            }
        }

        private string _storePhoneNumber;

        public string StorePhoneNumber
        {
            get => _storePhoneNumber;
            set
            {
                SetProperty(ref _storePhoneNumber, value);
            }
        }

        private string _storeAccessibleHoursText;

        public string StoreAccessibleHoursText
        {
            get => _storeAccessibleHoursText;
            set
            {
                SetProperty(ref _storeAccessibleHoursText, value);
            }
        }

        private string _storeHoursText;

        public string StoreHoursText
        {
            get => _storeHoursText;
            set
            {
                SetProperty(ref _storeHoursText, value);
            }
        }

        private string _actionButtonText;

        public string ActionButtonText
        {
            get => _actionButtonText;
            set
            {
                SetProperty(ref _actionButtonText, value);
            }
        }

        private string _brandText;

        public string BrandText
        {
            get => _brandText;
            set
            {
                SetProperty(ref _brandText, value);
            }
        }

        private string _colorText;

        public string ColorText
        {
            get => _colorText;
            set
            {
                SetProperty(ref _colorText, value);
            }
        }

        private string _styleText;

        public string StyleText
        {
            get => _styleText;
            set
            {
                SetProperty(ref _styleText, value);
            }
        }

        private string _instructionsText;

        public string InstructionsText
        {
            get => _instructionsText;
            set
            {
                SetProperty(ref _instructionsText, value);
            }
        }

        private string _orderStatusInstructions;

        public string OrderStatusInstructions
        {
            get => _orderStatusInstructions;
            set
            {
                SetProperty(ref _orderStatusInstructions, value);

                // Keeps the instructions block hidden for null or empty text, so UpdateStatus
                // never has to set this visibility itself.
                OrderStatusInstructionsVisible = !string.IsNullOrEmpty(_orderStatusInstructions);
            }
        }

        private string _orderStatusDetail;

        public string OrderStatusDetail
        {
            get => _orderStatusDetail;
            set
            {
                SetProperty(ref _orderStatusDetail, value);
            }
        }

        private bool _orderStatusInstructionsVisible;

        public bool OrderStatusInstructionsVisible
        {
            get { return _orderStatusInstructionsVisible; }
            set
            {
                SetProperty(ref _orderStatusInstructionsVisible, value);
            }
        }

        Color _statusColor;
        public Color StatusColor
        {
            get => _statusColor;
            set
            {
                SetProperty(ref _statusColor, value);
            }
        }

        Color _storeHoursColor;
        public Color StoreHoursColor
        {
            get => _storeHoursColor;
            set
            {
                SetProperty(ref _storeHoursColor, value);
            }
        }

        bool _notifyingPartnerVisible;
        public bool NotifyingPartnerVisible
        {
            get => _notifyingPartnerVisible;
            set
            {
                SetProperty(ref _notifyingPartnerVisible, value);
            }
        }

        bool _actionButtonVisible;
        public bool ActionButtonVisible
        {
            get => _actionButtonVisible;
            set
            {
                SetProperty(ref _actionButtonVisible, value);
            }
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // The returned task is not awaited, so the view finishes appearing while the QuaviLia
            // check is still running.
            CheckIfQuaviliaCustomerStateArrived();
        }

        private async Task CheckIfQuaviliaCustomerStateArrived()
        {
            // Only QuaviLia stores are asked about the customer state; a missing Store counts as not
            // enabled.
            if (_curbsideStatus != null && (_curbsideStatus?.Store?.IsQuaviLiaEnabled).GetValueOrDefault())
            {
                IQuaviliaService quaviliaService = Mvx.IoCProvider.Resolve<IQuaviliaService>();
                // The less-than test relies on the declared order of CurbsideUserStatus: only user
                // statuses declared before Approaching lead to the arrival call, so Approaching
                // and anything after it skip it.
                if ((await quaviliaService.GetCustomerStateFromOrderIdAsync(_curbsideStatus.OrderNumber) == QuaviliaCustomerState.Arrived) && (_curbsideUserStatus < CurbsideUserStatus.Approaching))
                {
                    // HandleImHereAsync only informs QuaviLia and writes Settings; the screen
                    // reflects it on the next UpdateStatus.
                    await HandleImHereAsync();
                }
            }
        }

        private Task HandleClose()
        {
            // Not awaited, so closing goes ahead without waiting for the tracking call.
            TrackingService.PostTrackingEventAsync("curbside-modal-closed");
            // Cancels the poll loop so it leaves its wait and exits after its current pass.
            StopPollingForStatusUpdates();

            return CloseAndPublish(new MyPetListNeedsRefresh(this, new NullParam()));
        }

        private async Task DoCloseNotifyingPartnerOverlay()
        {
            // Only hides the overlay; the order status and the notify token stay as they were.
            NotifyingPartnerVisible = false;
            await TrackingService.PostTrackingEventAsync("curbside-notifying-partner-canceled");
        }

        /// <summary>
        /// async void because it is a message callback. The refetched status replaces the local one
        /// only when it is non-null, and the redraw is marshalled to the main thread. Unlike the
        /// poll, a NONE order status is accepted here and drawn as completed.
        /// </summary>
        private async void DetailsUpdated(CurbsideDetailsUpdatedMessage obj)
        {
            await GetFromApi(async () =>
            {
                var status = await AccountService.GetCurbsideStatusAsync();
                if (status != null)
                {
                    _curbsideStatus = status;
                    InvokeOnMainThread(() => { UpdateStatus(); });
                }
            });
        }

        protected override Task Init(CurbsideStatus parameter)
        {
            // Polling is not started here; the view has to call StartPollingForStatusUpdates
            // itself.
            _curbsideStatus = parameter;
            UpdateStatus();
            return Task.CompletedTask;
        }

        private void UserStatusUpdated(CurbsideUserStatusUpdatedMessage obj)
        {
            // Calls UpdateStatus directly, without InvokeOnMainThread, unlike the paths that fetch
            // from the API.
            _curbsideUserStatus = obj.Parameter;
            UpdateStatus();
        }

        /// <summary>
        /// Starts the polling for curbside status updates from the API
        /// </summary>
        public void StartPollingForStatusUpdates()
        {
            // Cancelling any earlier poll first leaves only one live token source in _cts.
            StopPollingForStatusUpdates();

            _cts = new CancellationTokenSource();

            // The token is passed as the task's state object, which is why StatusPoll unboxes it
            // from object. The task returned here is neither kept nor awaited.
            Task.Factory.StartNew(StatusPoll, _cts.Token);
        }

        /// <summary>
        /// Waits a few seconds then pulls the latest status.
        ///
        /// Will update its state and send out events for subscribed views to make changes
        /// </summary>
        /// <param name="taskState">Token for canceling this async task</param>
        /// <returns></returns>
        private async Task StatusPoll(object taskState)
        {
            CancellationToken token = (CancellationToken)taskState;

            while (!token.IsCancellationRequested)
            {
                // Any exception in a pass is swallowed, including one from the fetch, so the loop
                // keeps going and a failed fetch is retried after the next full wait.
                try
                {
                    // tick wait pattern used to simulate a cancellable delay
                    int currentTick = 0;
                    // Default wait of 14999 one-millisecond ticks, roughly fifteen seconds. It is
                    // used when there is no status yet or its interval is zero or negative.
                    int maxTick = 14999;

                    if (_curbsideStatus != null && _curbsideStatus.UpdateInterval > 0)
                    {
                        // UpdateInterval is taken as seconds: an interval of 10 gives 10 * 1000 -
                        // 1 = 9999 ticks. Each Task.Delay(1) lasts at least a millisecond, so the
                        // real wait is at least this long and can be longer.
                        maxTick = (_curbsideStatus.UpdateInterval * 1000) - 1;
                    }

                    // Checking the token on every tick lets a stop end the wait after about one
                    // tick instead of after the whole interval.
                    while (currentTick < maxTick && !token.IsCancellationRequested)
                    {
                        await Task.Delay(1);
                        currentTick++;
                    }

                    // grab the latest curbside status from the server if we are still polling
                    CurbsideStatus status = await AccountService.GetCurbsideStatusAsync();

                    //update the state WITH a valid order status
                    if (status != null && status.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
                    {
                        // A status with a real order status replaces the local one and is redrawn
                        // on the main thread. The fetch above runs once the wait loop ends,
                        // whether it ended by time or by cancellation.
                        _curbsideStatus = status;
                        InvokeOnMainThread(() => { UpdateStatus(); });
                    }
                    //set the status to complete and send an update event (no valid curbside status was present on result)
                    else
                    {
                        // A null result or a NONE status ends tracking. Stopping cancels the
                        // token, so this loop exits at its next check, and the screen closes while
                        // publishing MyPetListNeedsRefresh. That close call is not awaited.
                        StopPollingForStatusUpdates();

                        CloseAndPublish(new MyPetListNeedsRefresh(this, new NullParam()));
                    }
                }
                catch (Exception)
                {
                    //best effort. Let the user continue on if there is a glitch
                }
            }
        }

        public void StopPollingForStatusUpdates()
        {
            // Cancel comes before Dispose so a loop holding the token sees the request. The
            // null-conditional calls make a repeated call, or a call with no poll running, do
            // nothing.
            _cts?.Cancel();
            _cts?.Dispose();
            _cts = null;
        }

        private void UpdateStatus()
        {
            // Null until Init supplies a status; in that case every property keeps its value.
            if (_curbsideStatus == null)
            {
                return;
            }

            //There are asynchronous processes running between Curbside status and CurbsideSelectionOverlay which affects the final CurbsideStatus.
            //If the current CurbsideOrderStatus in Settings is NotifyingPartner and the new CurbsideOrderStatus isReady then the CurbsideOrderStatus set is NotifyingPartner
            //If the current CurbsideOrderStatus in Settings is PartnerArrived and the new CurbsideOrderStatus isReady then the CurbsideOrderStatus set is PartnerArrived
            //If the current CurbsideOrderStatus in Settings is Arrived and the new CurbsideOrderStatus isReady then the CurbsideOrderStatus set is Arrived
            if (Settings.CurrentCurbsideOrderStatus != _curbsideStatus.CurbsideOrderStatus && 
                Settings.CurrentCurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_ON_MY_WAY && 
                _curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.READY_FOR_PICKUP)
            {
                // At most one of the three rewrites can fire. Each one moves the local status away
                // from READY_FOR_PICKUP, and every later check requires READY_FOR_PICKUP.
                _curbsideStatus.CurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_ON_MY_WAY;
            }
            if (Settings.CurrentCurbsideOrderStatus != _curbsideStatus.CurbsideOrderStatus &&
                Settings.CurrentCurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_IM_HERE && 
                _curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.READY_FOR_PICKUP)
            {
                _curbsideStatus.CurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_IM_HERE;
            }
            if (Settings.CurrentCurbsideOrderStatus != _curbsideStatus.CurbsideOrderStatus &&
                Settings.CurrentCurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_NOTIFY && 
                _curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.READY_FOR_PICKUP)
            {
                _curbsideStatus.CurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_NOTIFY;
            }

            // Example: with Settings at IN_PROGRESS_USER_IM_HERE and the server at
            // READY_FOR_PICKUP, the second check rewrites the local status to
            // IN_PROGRESS_USER_IM_HERE, and that value is stored here and drawn below. In every
            // other case Settings takes the server's value.
            Settings.CurrentCurbsideOrderStatus = _curbsideStatus.CurbsideOrderStatus;

            // The locals keep the rest of this pass on one status object and one user status, even
            // if a callback reassigns the fields meanwhile.
            var curbsideStatus = _curbsideStatus;
            var curbsideUserStatus = _curbsideUserStatus;
            StepText = curbsideStatus.PickupStep;
            StatusText = curbsideStatus.OrderStatus;
            // Defaults for every pass; the finished branch at the end replaces both image and
            // color.
            StatusImage = ImageStrings.curbside_on_my_way;
            StatusColor = Colors.CurbsideDefaultStatusColor;
            // The detail text arrives with a literal backslash-n, which is turned into a real line
            // break here. A null detail text leaves the detail empty.
            OrderStatusDetail = curbsideStatus.OrderStatusDetailText?.Replace("\\n", Environment.NewLine);
            OrderStatusInstructions = curbsideStatus.OrderStatusInstructions;

            // Without a store, the address, phone and hours properties keep whatever an earlier
            // pass set.
            if (curbsideStatus.Store != null)
            {
                AddressLine1 = curbsideStatus.Store.Address?.GetFullStreet();
                AddressLine2 = curbsideStatus.Store.Address?.GetCityStateZip();
                // Null address lines become empty text in the concatenation. With both lines null,
                // the result is the label followed by ", ".
                AccessibleStoreAddress = "Pickup location address: " + AddressLine1 + ", " + AddressLine2;
                StorePhoneNumber = curbsideStatus.Store.Address?.PhoneNumber?.Number;
                StoreAccessibleHoursText = curbsideStatus.Store.GetAccessibleStatusTextForStore();
                StoreHoursText = curbsideStatus.Store.GetStatusTextForStore();
                if (curbsideStatus.Store.StoreHours != null)
                {
                    // Only Item1 of the tuple from IsStoreClosed is used. Without store hours the
                    // color keeps its last value.
                    StoreHoursColor = curbsideStatus.Store.StoreHours.IsStoreClosed().Item1 ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewSuccessGreen;//If today is closed black else green
                }
            }

            BrandText = curbsideStatus.CarBrand;
            ColorText = curbsideStatus.CarColor;
            StyleText = curbsideStatus.CarStyle;
            InstructionsText = curbsideStatus.Instructions;

            // READY_FOR_PICKUP is the only order status where the user's movement status picks the
            // button. Order statuses not named in this chain leave the button as it was.
            if (curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.READY_FOR_PICKUP)
            {
                StatusColor = Colors.CurbsideDefaultStatusColor;
                StatusImage = ImageStrings.curbside_on_my_way;
                // Unknown means the customer has not set off yet, so the button offers On My Way.
                // User statuses other than the four named here leave the button unchanged.
                if (curbsideUserStatus == CurbsideUserStatus.Unknown)
                {
                    SetOnMyWayStatus();
                }

                if (curbsideUserStatus == CurbsideUserStatus.InTransit || curbsideUserStatus == CurbsideUserStatus.Approaching ||
                    curbsideUserStatus == CurbsideUserStatus.Arrived)
                {
                    SetImHereStatus(!curbsideStatus.EnableFullCurbsideFlow);
                }
            }
            else if (curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_NOTIFY)
            {
                // Once the partner has been notified, the overlay and the stored notify token are
                // cleared and the button switches to order details.
                NotifyingPartnerVisible = false;
                SetOrderDetailsStatus();
                Settings.CurbsideNotifyToken = string.Empty;
            }
            else if (curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_ON_MY_WAY || curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_IM_HERE)
            {
                SetImHereStatus(!curbsideStatus.EnableFullCurbsideFlow);
            }
            else if (curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.BRINGING_TO_CUSTOMER || curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.NONE)//Completed or Cancelled
            {
                // BRINGING_TO_CUSTOMER and NONE are both treated as finished. They get the same
                // cleanup as the notify case, plus the completed image and the ready color.
                NotifyingPartnerVisible = false;
                SetOrderDetailsStatus();
                Settings.CurbsideNotifyToken = string.Empty;

                StatusImage = ImageStrings.curbside_complete;
                StatusColor = Colors.CurbsideReadyStatusColor;
            }
        }

        private void SetOnMyWayStatus()
        {
            StatusImage = ImageStrings.curbside_on_my_way;
            ActionButtonText = "I’m On My Way";
            _currentAction = CurbsideAction.OnMyWay;
            ActionButtonVisible = true;
        }

        private void SetImHereStatus(bool callStore)
        {
            ActionButtonText = callStore
                    ? "Call Store"
                    : "I'm Parked and Waiting";

            // HandleCallStoreAsync reads this value again to choose between showing the overlay
            // and dialing the store.
            _currentAction = callStore ? CurbsideAction.CallStore : CurbsideAction.ImHere;
            ActionButtonVisible = true;
        }

        private void SetOrderDetailsStatus()
        {
            StatusImage = ImageStrings.curbside_complete;
            ActionButtonText = "Order Details";
            _currentAction = CurbsideAction.OrderDetails;
            // The action is set to order details even when signed out; the button is only shown to
            // a signed-in user.
            ActionButtonVisible = AccountService.IsUserLoggedIn;
        }

        private async Task DoCallStore()
        {
            // With no phone number, nothing is dialed or tracked. The tracking call is not awaited
            // and adds the current step text as an extra property.
            if (!string.IsNullOrEmpty(StorePhoneNumber))
            {
                await PlatformService.CallPhoneNumberAsync(StorePhoneNumber);
                var events = new Dictionary<string, string> { { "Step", StepText } };
                SendTrackEventAsync("curbside-call-store", events);
            }
        }

        private Task DoEdit()
        {
            // Passes the current status object to the edit screen.
            return NavigationService.Navigate(typeof(EditCurbsideDetailsViewModel), _curbsideStatus);
        }

        private async Task DoCallStoreWithExtensionAsync()
        {
            //If the phone number is not valid don't do anything.
            if (string.IsNullOrEmpty(StorePhoneNumber)) { return; }
            // If the extension is not valid don't do the phone operation
            if (string.IsNullOrEmpty(_curbsideStatus.Store?.Address?.PhoneNumber?.CurbsideExtension)) { return; }

            // The two commas are dialing pauses, so the extension digits are sent after the call
            // connects. For number N and extension E the dial string is N,,E.
            var storeNumberWithAnExtension = StorePhoneNumber + ",," + _curbsideStatus.Store.Address.PhoneNumber.CurbsideExtension;

            await PlatformService.CallPhoneNumberAsync(storeNumberWithAnExtension);
        }

        private async Task NotifyAgainAsync()
        {
            var token = string.Empty;
            // Already in the notify state: reuse the token stored in Settings. Otherwise a new
            // GUID token is created, and the notify state is written both to Settings and to the
            // local status.
            if (Settings.CurrentCurbsideOrderStatus == CurbsideOrderStatus.IN_PROGRESS_USER_NOTIFY)
            {
                token = Settings.CurbsideNotifyToken;
            }
            else
            {
                token = Guid.NewGuid().ToString();
                Settings.CurbsideNotifyToken = token;
                Settings.CurrentCurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_NOTIFY;
                _curbsideStatus.CurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_NOTIFY;
            }

            // QuaviLia stores are notified through the QuaviLia customer state; other stores through
            // the account service.
            if ((_curbsideStatus.Store?.IsQuaviLiaEnabled).GetValueOrDefault()) //if quavilia store, quavilia has a builtin "notify ran"
            {
                // HandleImHereAsync writes IN_PROGRESS_USER_IM_HERE into Settings. The
                // UpdateStatus call at the end then stores the local IN_PROGRESS_USER_NOTIFY back,
                // because none of the READY_FOR_PICKUP rewrites apply.
                await HandleImHereAsync();
            }
            else //not a quavilia store. Notify using the Account Service directly.
            {
                await GetFromApi(async () =>
                {
                    await AccountService.CurbsideImHereAsync(_curbsideStatus.OrderNumber, token);
                });
            }

            // Not awaited, like the other tracking calls in this class.
            SendTrackEventAsync("curbside-notify-again-selected");

            // Redraws in the notify state, which hides the overlay, clears the stored token and
            // shows the order details button.
            UpdateStatus();
        }

        private async Task HandleActionButtonAsync()
        {
            // ImHere and CallStore share one handler, which reads _currentAction again to tell
            // them apart.
            switch (_currentAction)
            {
                case CurbsideAction.OnMyWay:
                    await HandleOnMyWayAsync();
                    break;
                case CurbsideAction.ImHere:
                case CurbsideAction.CallStore:
                    await HandleCallStoreAsync();
                    break;
                case CurbsideAction.OrderDetails:
                    // Navigates with a minimal order that holds only the order number as text and
                    // an empty shipment list.
                    await NavigationService.Navigate(typeof(OrderDetailViewModel), new OrderSimple() { OrderId = _curbsideStatus.OrderNumber.ToString(), ShipmentLevelStatuses = new List<OrderShipmentLevelStatus>() });
                    break;
                default:
                    break;
            }
        }

        private async Task HandleOnMyWayAsync()
        {
            SendTrackEventAsync("curbside-on-my-way-selected");

            // QuaviLia needs its own order id, looked up from the partner order number, before the
            // en-route and ready states can be sent.
            if ((_curbsideStatus.Store?.IsQuaviLiaEnabled).GetValueOrDefault())// Is quavilia, Notify OnMyWay to quavilia service
            {
                IQuaviliaService quaviliaService = Mvx.IoCProvider.Resolve<IQuaviliaService>();
                // QuaviLia uses its own order id, so it is looked up from the partner order number
                // before both state updates.
                int orderId = await quaviliaService.LookUpQuaviliaOrderIdFromPartnerIdAsync(_curbsideStatus.OrderNumber);
                await quaviliaService.UpdateCustomerStateAsync(orderId, QuaviliaCustomerState.EnRoute);
                await quaviliaService.UpdateOrderStateAsync(orderId, QuaviliaOrderState.Ready);
            }
            else // Is not quavilia, Notify OnMyWay to Account Service
            {
                await GetFromApi(async () =>
                {
                    await AccountService.CurbsideImOnMyWayAsync(_curbsideStatus.OrderNumber);
                });
            }

            Settings.CurrentCurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_ON_MY_WAY;
            _curbsideStatus.CurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_ON_MY_WAY;

            UpdateStatus();
        }

        private async Task HandleImHereAsync()
        {
            // This always goes to QuaviLia, whatever IsQuaviLiaEnabled says. The order status becomes
            // Arrived in Settings but not in _curbsideStatus.
            IQuaviliaService quaviliaService = Mvx.IoCProvider.Resolve<IQuaviliaService>();
            int orderId = await quaviliaService.LookUpQuaviliaOrderIdFromPartnerIdAsync(_curbsideStatus.OrderNumber);
            await quaviliaService.UpdateCustomerStateAsync(orderId, QuaviliaCustomerState.Arrived);
            Settings.CurrentCurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_IM_HERE;
        }

        private async Task HandleCallStoreAsync()
        {
            // The event name depends on the action chosen by the last UpdateStatus, and the call
            // is not awaited.
            var eventName = _currentAction == CurbsideAction.CallStore ? "cubside-call-store-selected" : "curbside-im-here-selected";
            SendTrackEventAsync(eventName);

            _curbsideStatus.CurbsideOrderStatus = CurbsideOrderStatus.IN_PROGRESS_USER_IM_HERE;
            if ((_curbsideStatus.Store?.IsQuaviLiaEnabled).GetValueOrDefault())
            {
                await HandleImHereAsync();
            }
            else
            {
                await GetFromApi(async () =>
                {
                    await AccountService.CurbsideImHereAsync(_curbsideStatus.OrderNumber, Settings.CurbsideNotifyToken);
                });
            }

            if (_currentAction == CurbsideAction.ImHere)
            {
                NotifyingPartnerVisible = true;
            }
            else if (_currentAction == CurbsideAction.CallStore)
            {
                await DoCallStoreWithExtensionAsync();
            }

            UpdateStatus();
        }

        private async Task SendTrackEventAsync(string eventName, Dictionary<string, string> events = null)
        {
            // Looks up the stored user record by a fixed key to get the id properties.
            var user = await _userStore.GetById("_UserDataId");
            // A missing user, user id or master id each falls back to N/A, and so does a missing
            // status or store below.
            var userId = (!string.IsNullOrEmpty(user?.UserId)) ? user?.UserId : "N/A";
            var userMasterId = (!string.IsNullOrEmpty(user?.UserMasterId)) ? user?.UserMasterId : "N/A";
            var orderId = _curbsideStatus?.OrderNumber.ToString() ?? "N/A";
            var storeId = _curbsideStatus?.Store?.Id.ToString() ?? "N/A";

            var defaultEvents = new Dictionary<string, string> { { "order_number", orderId }, { "store_number", storeId }, { "wcs_id", userId }, { "pgr_id", userMasterId } };

            if (events != null)
            {
                foreach (var evnt in events)
                {
                    // Add throws ArgumentException when a caller key repeats one of the four
                    // default keys; the only caller key used in this class is Step.
                    defaultEvents.Add(evnt.Key, evnt.Value);
                }
            }

            await TrackingService.PostTrackingEventAsync(eventName, defaultEvents);
        }
    }
}
