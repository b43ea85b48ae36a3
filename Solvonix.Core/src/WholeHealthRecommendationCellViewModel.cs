/*
 * Cell for a product-type recommendation. It exposes the recommendation's fields as read-only
 * pass-through properties. It also turns the list's two callbacks into parameterless ShopCommand
 * and ViewAllCommand, each tied to this item. Assigning Recommendation through its setter raises
 * change notifications for every pass-through property, because those properties have no backing
 * fields of their own.
 */
using System;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class WholeHealthRecommendationCellViewModel : BaseCellViewModel
    {
        private Recommendation _recommendation;
        public IMvxCommand ShopCommand { get; set; }
        public IMvxCommand ViewAllCommand { get; set; }

        private Recommendation Recommendation
        {
            get => _recommendation;
            set => NotifyChange(value);
        }

        /// <summary>
        /// Each pass-through property reads the current recommendation on every access, so
        /// _recommendation must be non-null when a view reads it.
        /// </summary>
        public string Name => Recommendation.Name;

        public string RecommendationType => Recommendation.RecommendationType;

        public string RecommendationDescription => Recommendation.RecommendationDescription;

        public string ProductCategoryId => Recommendation.ProductCategoryId;

        public string ProductSku => Recommendation.ProductSku;

        public string ProductName => Recommendation.ProductName;

        public string ProductImageUrl => Recommendation.ProductImageUrl;

        public WholeHealthRecommendationCellViewModel(Recommendation recItem, Action<Recommendation> shopCmdAction, Action<Recommendation> viewAllAction)
        {
            // The field is assigned directly, so no change notifications are raised during
            // construction.
            _recommendation = recItem;

            ShopCommand = new MvxCommand(() => { shopCmdAction.Invoke(recItem); });
            ViewAllCommand = new MvxCommand(() => { viewAllAction.Invoke(recItem); });
        }
        private void NotifyChange(Recommendation recommendation)
        {
            _recommendation = recommendation;
            RaisePropertyChanged(nameof(Name));
            RaisePropertyChanged(nameof(RecommendationType));
            RaisePropertyChanged(nameof(RecommendationDescription));
            RaisePropertyChanged(nameof(ProductCategoryId));
            RaisePropertyChanged(nameof(ProductSku));
            RaisePropertyChanged(nameof(ProductName));
            RaisePropertyChanged(nameof(ProductImageUrl));
        }
    }
}
