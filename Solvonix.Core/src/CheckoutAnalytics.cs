/*
 * Records, per cart, which checkout-related actions a user took on each product. A ProductList
 * holds one Product entry per product id, which AddAction creates on the first action for that id.
 * Each entry accumulates action flags by bitwise OR and, for the empty-category action, collects
 * category names. Assigning a different CartId clears the list, so actions recorded for one cart
 * do not carry over to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core
{
    public class CheckoutAnalytics
    {
        private string _cartId;

        public string CartId
        {
            get
            {
                return _cartId;
            }
            set
            {
                // Ordinal string comparison: assigning the same id again keeps the list, while any
                // change, including to or from null, clears it before the new id is stored.
                if (value != _cartId)
                {
                    this.Products.Clear();
                }

                _cartId = value;
            }
        }

        public ProductList Products { get; } = new ProductList();

        /// <summary>
        /// Each member is a distinct bit, so one value can hold several actions; for example 1 | 4
        /// = 5 means buy-again plus repeat-delivery.
        /// </summary>
        [Flags]
        public enum UserAction
        {
            None = 0,
            CompleteCareBuyAgainClicked = 1,
            CompleteCareProductClicked = 1 << 1,
            CompleteCareRepeatDeliveryClicked = 1 << 2,
            CompleteCareShopEmptyCategoryClicked = 1 << 3
        }

        public class Product
        {
            /// <summary>
            /// Flags are stored as an int and cast to and from UserAction in the property below.
            /// </summary>
            private int _userActions;

            public string ProductId { get; set; }

            public UserAction UserActions
            {
                get
                {
                    return (UserAction)_userActions;
                }
                set
                {
                    _userActions = (int)value;
                }
            }

            public void AddAction(UserAction action)
            {
                // OR only sets bits, so recording the same action twice leaves the value
                // unchanged; nothing here clears a single bit.
                this.UserActions |= action;
            }

            public List<string> CompleteCareNewFulfillmentCategoryNames { get; } = new List<string>();
        }

        public class ProductList : List<Product>
        {
            public Product this[string productId]
            {
                get
                {
                    // Linear scan that returns the first entry with an equal id, or null when none
                    // matches.
                    return this.FirstOrDefault(p =>
                        p.ProductId == productId);
                }
            }

            public void AddAction(string productId, UserAction action, string completeCareNewFulfillmentCategoryName = null)
            {
                // Reusing an existing entry keeps at most one entry per product id for ids added
                // through this method.
                var analytic = this[productId];
                if(analytic == null)
                {
                    analytic = new Product()
                    {
                        ProductId = productId
                    };
                    this.Add(analytic);
                }

                analytic.AddAction(action);
                // A name is kept only for the empty-category action and only when it has
                // non-whitespace text; the same name sent twice is appended twice.
                if(action == UserAction.CompleteCareShopEmptyCategoryClicked && !string.IsNullOrWhiteSpace(completeCareNewFulfillmentCategoryName))
                {
                    analytic.CompleteCareNewFulfillmentCategoryNames.Add(completeCareNewFulfillmentCategoryName);
                }
            }
        }
    }
}
