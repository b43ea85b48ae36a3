/*
 * Turns the Quavilia SDK's callback-based site, customer and order calls into tasks. Each async
 * method creates a TaskCompletionSource, gives the SDK a QuaviliaFunction2 or 3 whose lambda sets
 * the result, and awaits the source, so the task ends only when the SDK calls back. Order lookups
 * instead read the SDK's local order list directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Android.Runtime;
using QuaviLia;
using Java.Lang;
using Kotlin.Jvm.Functions;
using ThreeTen.BP;
using QuaviLia.Data;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class QuaviliaService : IQuaviliaService
    {
        public QuaviliaService()
        {
        }

        public async Task<int> GetFlubySiteIdWithStoreId(int storeId)
        {
            var tsc = new TaskCompletionSource<int>();
            // The store id is used as the site search text, with a limit of one result; for
            // example, store 42 searches for "42".
            var siteId = $"{storeId}";

            var limit = new Integer(1);
            QuaviLia.Core.Instance.Sites.Fetch(siteId, limit, Com.Belderel.Quavilia.Sdk.Manager.SitesManager.DefaultOperationalStatus, new QuaviliaFunction3<JavaList>((results, pagination, error) =>
            {
                if (results != null && results.Count > 0)
                {
                    var siteResult = results.Cast<Site>().ToList();
                    int? quaviliaSiteId = siteResult?.FirstOrDefault()?.Id;
                    // A first site with no id gives 0, and so does a null or empty result list, so
                    // 0 means that no site id was found.
                    var safeQuaviliaSiteId = quaviliaSiteId.GetValueOrDefault();
                    tsc.SetResult(safeQuaviliaSiteId);
                    return;
                }
                tsc.SetResult(0);
            }));

            return await tsc.Task;
        }

        public async Task<int> CreateOrderAsync(QuaviliaOrderRquest request)
        {
            var tsc = new TaskCompletionSource<int>();

			Instant now = Instant.Now();
			// 432000 seconds is 5 × 86400, so the pickup window runs from now to five days later.
			Instant nowIn5Days = now.PlusSeconds(432000);
			PickupWindow pickupWindow = new PickupWindow(now, nowIn5Days);

			CustomerInfo customer = new CustomerInfo();

			customer.Name = request?.Name ?? string.Empty;
			customer.CarType = request?.VehicleBrand ?? string.Empty;
			customer.CarColor = request?.VehicleColor ?? string.Empty;
			customer.LicensePlate = request?.VehicleLicensePlate ?? string.Empty;
			customer.Phone = request?.Phone ?? string.Empty;

			string orderState = "created";
			string pickupType = QuaviLia.Data.PickupType.Curbside.ToString().ToLower();

			// Awaited so that a current SDK customer exists before the order call is made.
			await CheckAndCreateCustomerAsync(customer);

			QuaviLia.Core.Instance.Orders.Create(request.SiteId, request.OrderId, customer, pickupWindow, orderState, pickupType, new QuaviliaFunction2<Order>((order, error) =>
			{
				// An order that comes back with no error completes the task with the SDK order id;
				// any other outcome gives -1.
				if (order != null && string.IsNullOrEmpty(error))
                {
					tsc.SetResult(order.Id);
                }
                else
                {
					tsc.SetResult(-1);
                }
            }));

			return await tsc.Task;
		}


		public async Task<bool> UpdateCustomerStateAsync(int quaviliaOrderId, QuaviliaCustomerState quaviliaCustomerState)
		{
			var tsc = new TaskCompletionSource<bool>();

			var customerState = quaviliaCustomerState.ToEnumDescription();

			QuaviLia.Core.Instance.Orders.UpdateCustomerState(quaviliaOrderId, customerState, new QuaviliaFunction2<Order>((order, error) =>
			{
				// Counts as success only when the SDK returns an order and no error text; the
				// order update below uses the same rule.
				if (order != null && string.IsNullOrEmpty(error))
					tsc.SetResult(true);
				else
					tsc.SetResult(false);
			}));

            return await tsc.Task;
		}

        public async Task<bool> UpdateOrderStateAsync(int quaviliaOrderId, QuaviliaOrderState quaviliaOrderState)
        {
            var tsc = new TaskCompletionSource<bool>();

            var orderState = quaviliaOrderState.ToEnumDescription();

            QuaviLia.Core.Instance.Orders.UpdateState(quaviliaOrderId, orderState, new QuaviliaFunction2<Order>((order, error) =>
            {
                if (order != null && string.IsNullOrEmpty(error))
                    tsc.SetResult(true);
                else
                    tsc.SetResult(false);
            }));

            return await tsc.Task;
        }

		async Task<bool> CheckAndCreateCustomerAsync(QuaviLia.Data.CustomerInfo customer)
		{
			var tsc = new TaskCompletionSource<bool>();

			QuaviLia.Data.Customer currentCustomer = QuaviLia.Core.Instance.Customer.Current;
			// A customer is created only when the SDK has none. An existing customer completes
			// with true at once, and the passed info is not applied to it.
			if (currentCustomer == null)
			{
				QuaviLia.Core.Instance.Customer.Create(customer, true, true, "", "", new QuaviliaFunction2<QuaviLia.Data.Customer>((result, error) =>
				{
					// Success depends only on the error string being null or empty; the returned
					// customer is ignored.
					bool done = string.IsNullOrEmpty(error);
					tsc.SetResult(done);
				}));
			}
            else
            {
				tsc.SetResult(true);
            }

            return await tsc.Task;
		}

		public Task<int> LookUpQuaviliaOrderIdFromPartnerIdAsync(long partnerId)
		{
			// Finds the first local order whose partner identifier equals partnerId as decimal
			// text, so 1234 matches "1234". A null list or no match gives 0.
			var localOrder = QuaviLia.Core.Instance.Orders.All?.ToList()?.FirstOrDefault(p => p?.PartnerIdentifier == partnerId.ToString());

			if (localOrder == null)
				return Task.FromResult(0);

			return Task.FromResult(localOrder.Id);
		}

		public Task FetchOrdersAsync()
		{
			// Completes at once without contacting the SDK.
			return Task.CompletedTask;
		}

		public async Task<QuaviliaCustomerState> GetCustomerStateFromOrderIdAsync(long partnerId)
		{
			var tsc = new TaskCompletionSource<QuaviliaCustomerState>();
			var localOrder = QuaviLia.Core.Instance.Orders.All?.ToList()?.FirstOrDefault(p => p?.PartnerIdentifier == partnerId.ToString());

			if (localOrder != null)
            {
				// The stored customer-state string is mapped back to the enum with
				// GetValueFromDescription; when no order matches, the result is None.
				var customerState = localOrder.CustomerState.GetValueFromDescription<QuaviliaCustomerState>();
				tsc.SetResult(customerState);
			}
			else
            {
				tsc.SetResult(QuaviliaCustomerState.None);
			}

			return await tsc.Task;
		}
    }
}
