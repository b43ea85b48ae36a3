/*
 * Bridges the QuaviLia pickup SDK to the app's curbside flow: site lookup, order creation, state
 * updates and order queries. Asynchronous SDK calls take a QuaviLiaFunction2, which casts the
 * Kotlin callback's arguments and hands them to a lambda that completes the method's completion
 * source with an id or a success flag. CreateOrderAsync first awaits CheckAndCreateCustomerAsync,
 * so an SDK customer exists before the order call. The lookups by partner id read SDK order lists
 * synchronously and return completed tasks.
 */
using QuaviLia;
using Kotlin.Jvm.Functions;
using ThreeTen.BP;
using Java.Lang;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Models.QuaviLia;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Enums.QuaviLia;
using System.Linq;
using System.Diagnostics;

namespace Solvonix.Droid.Platform
{
    /// <summary>
    /// Wraps the QuaviLia SDK's callback APIs as awaitable tasks; each callback completes its own
    /// TaskCompletionSource exactly once.
    /// </summary>
    public class QuaviLiaService : IQuaviLiaService
    {
        /// <summary>
        /// The pickup type sent with every new order.
        /// </summary>
        private const string CurbsideKey = "curbside";

        /// <summary>
        /// Resolves to the QuaviLia site id for the partner id, or 0 when no site is returned or an
        /// error text is present.
        /// </summary>
        public async Task<int> LookUpQuaviLiaSiteIdFromSolvonixStoreIdAsync(long partnerId)
        {
            var tsc = new TaskCompletionSource<int>();

            // The partner id is sent as decimal text, so store 1234 is looked up as "1234".
            QuaviLia.Core.Instance.Sites.FetchByPartnerIdentifier(partnerId.ToString(), "live", new QuaviLiaFunction2<QuaviLia.Data.Site>(
                (site, error) =>
                {
                    if (site != null && error.IsBlank())
                    {
                        tsc.SetResult(site.Id);
                    }
                    else
                        tsc.SetResult(0);
                })
                );
            return await tsc.Task;
        }

        /// <summary>
        /// Resolves to the new QuaviLia order id, or -1 when the SDK returns no order or an error
        /// text.
        /// </summary>
        public async Task<int> CreateOrderAsync(QuaviLiaOrderRequest request)
        {
            var tsc = new TaskCompletionSource<int>();
            var createdAt = Instant.Now();
            // 432000 seconds is 5 days, so the pickup window runs from now until five days later.
            var expiresAt = createdAt.PlusSeconds(432000L);
            var pickupWindow = new QuaviLia.Data.PickupWindow(createdAt, expiresAt);

            // Each missing field becomes an empty string, which also covers a null request.
            var customer = new QuaviLia.Data.CustomerInfo
            {
                Name = request?.Name ?? string.Empty,
                CarType = request?.VehicleBrand ?? string.Empty,
                CarColor = request?.VehicleColor ?? string.Empty,
                LicensePlate = request?.VehicleLicensePlate ?? string.Empty,
                Phone = request?.Phone ?? string.Empty
            };

            var orderState = "created";
            var pickupType = CurbsideKey;

            // A QuaviLia customer must exist before an order is created; this runs even when request
            // is null, using empty strings.
            await CheckAndCreateCustomerAsync(customer);

            // With a null request no order is created and -1 is returned.
            if (request is null)
            {
                return -1;
            }

            // The SDK order is keyed by the request's site id and OrderId, and is created in state
            // "created" for curbside pickup.
            QuaviLia.Core.Instance.Orders.Create(
                request.SiteId,
                request.OrderId,
                customer,
                pickupWindow,
                orderState,
                pickupType,
                new QuaviLiaFunction2<QuaviLia.Data.Order>((order, error) =>
                {
                    if (order != null && error.IsBlank())
                    {
                        tsc.SetResult(order.Id);
                    }
                    else
                        tsc.SetResult(-1);
                })
                );

            return await tsc.Task;
        }

        public async Task<bool> UpdateCustomerStateAsync(int quaviliaOrderId, QuaviLiaCustomerState quaviliaCustomerState)
        {
            var tsc = new TaskCompletionSource<bool>();

            // The SDK takes the state as the enum's description string, so descriptions must match
            // QuaviLia's state names.
            var quaviliaCustomerStateAsString = quaviliaCustomerState.ToEnumDescription();

            QuaviLia.Core.Instance.Orders.UpdateCustomerState(quaviliaOrderId, quaviliaCustomerStateAsString, new QuaviLiaFunction2<QuaviLia.Data.Order>((order, error) =>
            {
                // Success here is judged as an order object and no error text.
                tsc.SetResult(order != null && error.IsBlank());
            }));

            return await tsc.Task;
        }

        public async Task<bool> UpdateOrderStateAsync(int quaviliaOrderId, QuaviLiaOrderState quaviliaOrderState)
        {
            var tsc = new TaskCompletionSource<bool>();

            var quaviliaOrderStateAsString = quaviliaOrderState.ToEnumDescription();

            QuaviLia.Core.Instance.Orders.UpdateState(quaviliaOrderId, quaviliaOrderStateAsString, new QuaviLiaFunction2<QuaviLia.Data.Order>((order, error) =>
            {
                // Same success rule as the customer-state update: an order and blank error.
                tsc.SetResult(order != null && error.IsBlank());
            }));

            return await tsc.Task;
        }

        /// <summary>
        /// Creates an SDK customer from the given info only when none is current. The awaited flag
        /// is not returned, so the caller continues whether creation succeeded or not.
        /// </summary>
        private async Task CheckAndCreateCustomerAsync(QuaviLia.Data.CustomerInfo customer)
        {
            var tsc = new TaskCompletionSource<bool>();

            if (QuaviLia.Core.Instance.Customer.Current is null)
            {
                QuaviLia.Core.Instance.Customer.Create(customer, true, true, "", "", new QuaviLiaFunction2<QuaviLia.Data.Customer>((result, error) =>
                {
                    var isSuccess = error.IsBlank();
                    tsc.SetResult(isSuccess);
                }));
            }
            else
            {
                tsc.SetResult(true);
            }

            await tsc.Task;
        }

        public Task<int> LookUpQuaviLiaOrderIdFromPartnerIdAsync(long partnerId)
        {
            // Orders are matched by partner identifier text, and a null list or no match gives 0.
            // The search runs synchronously on the caller's thread.
            var matchedOrder = QuaviLia.Core.Instance.Orders.All?.ToList().FirstOrDefault(p => p?.PartnerIdentifier == partnerId.ToString());
            return Task.FromResult(matchedOrder?.Id ?? 0);
        }

        public Task<QuaviLiaOrder> GetQuaviLiaOrderByOrderIdAsync(long orderNumber)
        {
            try
            {
                // Only open orders are searched, matched by order number as text. No match or an
                // exception gives null.
                var foundOrder = QuaviLia.Core.orders.Open.FirstOrDefault(i => i.PartnerIdentifier == orderNumber.ToString());
                if (foundOrder is null)
                {
                    return Task.FromResult<QuaviLiaOrder>(null);
                }

                return Task.FromResult(new QuaviLiaOrder()
                {
                    OrderId = foundOrder.Id,
                    QuaviLiaCustomerStateString = foundOrder.State,
                    QuaviLiaOrderStateString = foundOrder.State,
                });
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"****** {e} ******");
                return Task.FromResult<QuaviLiaOrder>(null);
            }
        }

        public Task FetchOrdersAsync()
        {
            // Completes at once without contacting the SDK.
            return Task.CompletedTask;
        }
    }


    /// <summary>
    /// Adapts a C# action to the Kotlin two-argument function interface that the SDK expects as a
    /// callback.
    /// </summary>
    public class QuaviLiaFunction2<T> : Java.Lang.Object, Kotlin.Jvm.Functions.IFunction2 where T : class
    {
        private readonly System.Action<T, string> _onInvoked;
        public QuaviLiaFunction2(System.Action<T, string> onInvoked)
        {
            _onInvoked = onInvoked;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object p0, Java.Lang.Object p1)
        {
            try
            {
                // The class constraint makes default(T) null, so a first argument that is null or
                // of another type reaches the action as null.
                T castObject = default(T);
                if (p0 is T resultValue)
                {
                    castObject = resultValue;
                }

                // The second argument is passed in its string form, or as null when absent, and
                // the lambdas test it with IsBlank.
                _onInvoked(castObject, p1?.ToString());
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
