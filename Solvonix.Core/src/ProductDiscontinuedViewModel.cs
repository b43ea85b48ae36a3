/*
 * Shows a notice that a product is discontinued, with an optional recommended replacement the user
 * can open. The constructor decides once whether a replacement exists and keeps the supplied
 * callback only in that case. The lazily created command then passes the replacement SKU to that
 * callback, or has no callback to call.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class ProductDiscontinuedViewModel : BaseCellViewModel
    {
        private readonly Func<string, Task> _showRecommendedProduct;

        private string _message;
        private string _recommendedReplacementProductSku;
        private bool _hasRecommendedReplacement;

        private IMvxCommand _showRecommendedProductCommand;

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                SetProperty(ref _message, value);
            }
        }

        public string RecommendedReplacementProductSku
        {
            get
            {
                return _recommendedReplacementProductSku;
            }
            set
            {
                SetProperty(ref _recommendedReplacementProductSku, value);
            }
        }

        public bool HasRecommendedReplacement
        {
            get
            {
                return _hasRecommendedReplacement;
            }
            set
            {
                SetProperty(ref _hasRecommendedReplacement, value);
            }
        }

        public IMvxCommand ShowRecommendedProductCommand
        {
            get
            {
                // Created on first read and reused after that.
                return _showRecommendedProductCommand ??
                    (_showRecommendedProductCommand = new MvxAsyncCommand(ShowRecommendedProduct));
            }
        }

        public ProductDiscontinuedViewModel(
            string message,
            string recommendedReplacementProductSku,
            Func<string, Task> showRecommendedProduct
        )
        {
            Message = message;
            RecommendedReplacementProductSku = recommendedReplacementProductSku;
            // A null, empty or whitespace-only SKU counts as no replacement.
            HasRecommendedReplacement = !string.IsNullOrWhiteSpace(recommendedReplacementProductSku);

            // Dropping the callback when there is no replacement stops the command from requesting
            // a blank SKU.
            _showRecommendedProduct = HasRecommendedReplacement ? showRecommendedProduct : null;
        }

        Task ShowRecommendedProduct()
        {
            // Returns null when no callback was kept.
            return _showRecommendedProduct?.Invoke(RecommendedReplacementProductSku);
        }
    }
}
