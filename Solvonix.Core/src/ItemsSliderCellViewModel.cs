/*
 * Builds the view model for one shipment's horizontal item slider. The constructor turns a
 * Shipment into a heading and spoken label, then creates one ImageSliderCellViewModel per product.
 * Each product cell carries its image, its quantity badge, its repeat-delivery and prescription
 * flags, and its own accessibility sentence. Everything is computed once in the constructor.
 * Changing the shipment afterwards does not update the cell.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ItemsSliderCellViewModel : BaseCellViewModel
    {
        string _title;
        public string Title
        {
            get => _title;
            set => this.SetProperty(ref _title, value);
        }

        string _accessibilityLabel;
        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => this.SetProperty(ref _accessibilityLabel, value);
        }

        MvxObservableCollection<BaseCellViewModel> _listItems;
        public MvxObservableCollection<BaseCellViewModel> ListItems
        {
            get => _listItems;
            set => this.SetProperty(ref _listItems, value);
        }

        /// <summary>
        /// Kept only so the shipment the cell was built from stays reachable. After construction
        /// nothing here reads it.
        /// </summary>
        readonly Shipment _shipment;

        public ItemsSliderCellViewModel(Shipment shipment, bool storePickup)
        {
            _shipment = shipment;

            // Sums quantities instead of counting products, so two lines of 3 and 1 give 4.
            // Products must not be null, because LINQ Sum throws on a null source.
            var itemsCount = _shipment.Products.Sum(p => p.Quantity);

            var move = string.Empty;

            if (storePickup)
            {
                move = "for store pickup";
            }
            else if (shipment.IsSameDayDelivery)
            {
                move = "will be delivered";
            }
            else
            {
                move = "will be shipped";
            }

            // Examples: a quantity of 1 gives "1 item will be shipped:", and 3 with store pickup
            // gives "3 total items for store pickup:". A total of 0 also takes the singular form,
            // because only counts above 1 are pluralised.
            Title = $"{itemsCount} {(itemsCount > 1 ? "total " : "")}item{(itemsCount > 1 ? "s" : "")} {move}:";


            // The shipment title is prefixed only for non-pickup shipments with a non-empty title,
            // giving "Title. 3 total items will be shipped:".
            if (!storePickup && !string.IsNullOrEmpty(shipment.Title))
            {
                AccessibilityLabel = shipment.Title + ". " + Title;
            }
            else
            {
                AccessibilityLabel = Title;
            }


            // Positions are 1-based and follow the order of Products. Screen readers hear them as
            // "Product 1", "Product 2" and so on.
            var itemPosition = 1;
            var list = new List<ImageSliderCellViewModel>();
            foreach (var item in shipment.Products)
            {
                list.Add(new ImageSliderCellViewModel(itemPosition++, item.BrandName + " " + item.Name, item.ImageUrl, item.HasRepeatDeliverySelected, item.HasRxOptions, item.Quantity));
            }

            ListItems = new MvxObservableCollection<BaseCellViewModel>(list);
        }


        public class ImageSliderCellViewModel : BaseCellViewModel
        {
            string _accessibilityLabel;
            public string AccessibilityLabel
            {
                get => _accessibilityLabel;
                set => this.SetProperty(ref _accessibilityLabel, value);
            }

            bool _isRepeadtDelvery;
            public bool IsRepeadtDelvery
            {
                get => _isRepeadtDelvery;
                set => this.SetProperty(ref _isRepeadtDelvery, value);
            }

            bool _isRx;
            public bool IsRx
            {
                get => _isRx;
                set
                {
                    _isRx = value;
                    // Unlike the SetProperty setters, this raises a change notification on every
                    // assignment, even when the value is unchanged.
                    RaisePropertyChanged(() => IsRx);
                }
            }

            string _imagePath;
            public string ImagePath
            {
                get => _imagePath;
                set => this.SetProperty(ref _imagePath, value);
            }

            int _badgeCount;
            public int BadgeCount
            {
                get => _badgeCount;
                set => this.SetProperty(ref _badgeCount, value);
            }


            public ImageSliderCellViewModel(int itemPosition, string productName, string imagePath, bool isRepeat, bool isRx, int qty)
            {
                ImagePath = imagePath;
                IsRepeadtDelvery = isRepeat;
                BadgeCount = qty;
                IsRx = isRx;

                // Example: position 2, repeat delivery on, not a prescription, quantity 3 gives
                // "Product 2. Name. Repeat Delivery.  Quantity 3". Each absent flag still leaves
                // its separating space.
                AccessibilityLabel = "Product " + itemPosition + ". " + productName + ". " +
                        (isRepeat ? ("Repeat Delivery.") : "") + " " +
                        (isRx ? ("Medical Prescription.") : "") +
                        " Quantity " + qty;
            }
        }
    }
}
