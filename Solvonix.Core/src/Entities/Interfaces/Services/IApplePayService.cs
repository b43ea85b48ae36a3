using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using System;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IApplePayService
    {
        /// <summary>
        /// Reads the cart through the supplied function rather than a fixed Cart. It passes a
        /// string, a ShippingAddress, an Address and another string to the async paymentAuthorized
        /// callback, with cart and ACI flags chosen by the caller.
        /// </summary>
        Task ShowPaySheet(Func<Cart> getCurrentCartMethod, Func<string, ShippingAddress, Address, string, Task> paymentAuthorized, bool isCart, bool isAciEnabled);
    }
}
