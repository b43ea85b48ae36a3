/*
 * Shows the Apple Pay sheet; the cart comes from a delegate, and authorization goes to an async
 * callback.
 */
using Solvonix.DataObjects;
using System;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IApplePayService
    {
        Task ShowPaySheet(Func<Cart> getCurrentCartMethod, Func<string, ShippingAddrress, Address, Task> paymentAuthorized, bool isCart);
    }
}
