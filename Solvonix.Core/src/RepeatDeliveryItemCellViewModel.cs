/*
 * Turns one repeat-delivery listing into the display fields of a list cell: product text and
 * image, shipment interval, status and date, a paused icon, up to five add-on slots with an
 * overflow label, and a nutrition label. The constructor computes every value once from the
 * listing, and each setter goes through the base class's SetProperty. The screen-reader text is
 * built only when CurrentItemIndex or TotalListItems is set, so it reflects the field values
 * present at that moment. ShouldNavigate is constant true, and on activation the cell names
 * RepeatDeliveryDetailViewModel as its destination with the original listing as the parameter.
 */
using Solvonix.DataObjects;
using System;
using System.Linq;
using System.Text;

namespace Solvonix.Core
{
    public class RepeatDeliveryItemCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        /// <summary>
        /// Kept unchanged so ParameterValue can hand the whole listing to the detail screen.
        /// </summary>
        RepeatDeliveryListing _repeatDelivery;

        private string _imageUrl;
        private string _brand;
        private string _name;
        private string _shipmentInterval;
        private string _shipmentStatus;
        private string _shipmentDate;
        private bool _shipmentDateVisible;
        private string _shipmentStatusImage;

        private bool _isPaused;
        private bool _hasAddons;

        private bool _addOnOneVisible;
        private bool _addOnTwoVisible;
        private bool _addOnThreeVisible;
        private bool _addOnFourVisible;
        private bool _addOnFiveVisible;
        private bool _hasMoreAddons;
        private string _hasMoreText;

        private bool _hasNutrition;
        private string _nutritionLabelText;

        private string _rdAccessibilityText;


        /// <summary>
        /// Filled only by SetAccessibilityText. Other property changes do not refresh it.
        /// </summary>
        public string RDAccessibilityText
        {
            get { return _rdAccessibilityText; }
            set => SetProperty(ref _rdAccessibilityText, value);
        }
        private int _currentItemIndex;
        /// <summary>
        /// Each set rebuilds the accessibility text. Setting the index and then the total rebuilds
        /// it twice, and only the second result has both numbers. Until the total is set, the text
        /// reads "out of 0".
        /// </summary>
        public int CurrentItemIndex
        {
            get { return _currentItemIndex; }
            set
            {
                SetProperty(ref _currentItemIndex, value);
                SetAccessibilityText();
            }
        }
        private int _totalListItems;

        public int TotalListItems
        {
            get { return _totalListItems; }
            set
            {
                SetProperty(ref _totalListItems, value);
                SetAccessibilityText();
            }
        }
        /// <summary>
        /// Joins the main fields with commas, then appends optional parts in a fixed order: date,
        /// nutrition label, "Add-ons:" header, each visible add-on's brand and name, and the
        /// overflow text. It ends with the list position and a button hint. For example, with two
        /// add-ons and position 3 of 10, it produces brand, name, interval, status, date, ",
        /// Add-ons:", two brand/name pairs, ",3 out of 10 list items", a newline, then ",Button,
        /// Double tap to Activate".
        /// </summary>
        private void SetAccessibilityText()
        {
            var accessibilityTextBuiler = new StringBuilder();

            accessibilityTextBuiler.Append("");
            accessibilityTextBuiler.Append($"{Brand},{Name},{ShipmentInterval},{ShipmentStatus}");
            if (ShipmentDateVisible)
            {
                accessibilityTextBuiler.Append($", {ShipmentDate}");
            }

            if (HasNutrition)
            {
                accessibilityTextBuiler.Append($", {NutritionLabelText}");
            }

            if (HasAddons)
            {
                accessibilityTextBuiler.Append($", Add-ons:");
            }

            // The AddOn objects are always created in the constructor, so these reads see non-null
            // objects. The visibility flags alone decide which pairs are spoken.
            if (AddOnOneVisible)
            {
                accessibilityTextBuiler.Append($", {AddOnOne.Brand}, {AddOnOne.Name}");
            }

            if (AddOnTwoVisible)
            {
                accessibilityTextBuiler.Append($", {AddOnTwo.Brand}, {AddOnTwo.Name}");
            }

            if (AddOnThreeVisible)
            {
                accessibilityTextBuiler.Append($", {AddOnThree.Brand}, {AddOnThree.Name}");
            }

            if (AddOnFourVisible)
            {
                accessibilityTextBuiler.Append($", {AddOnFour.Brand}, {AddOnFour.Name}");
            }

            if (AddOnFiveVisible)
            {
                accessibilityTextBuiler.Append($", {AddOnFive.Brand}, {AddOnFive.Name}");
            }

            if (HasMoreAddons)
            {
                accessibilityTextBuiler.Append($", {HasMoreText}");
            }

            // AppendLine puts a line break between the position text and the button hint.
            accessibilityTextBuiler.AppendLine($",{CurrentItemIndex} out of {TotalListItems} list items");
            accessibilityTextBuiler.Append($",Button, Double tap to Activate");

            RDAccessibilityText = accessibilityTextBuiler.ToString();
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set => SetProperty(ref _imageUrl, value);
        }
        /// <summary>
        /// Plain auto-properties with no change notification. Their contents are set only in the
        /// constructor.
        /// </summary>
        public AddOn AddOnOne { get; set; }
        public AddOn AddOnTwo { get; set; }
        public AddOn AddOnThree { get; set; }
        public AddOn AddOnFour { get; set; }
        public AddOn AddOnFive { get; set; }
        public string Brand
        {
            get { return _brand; }
            set => SetProperty(ref _brand, value);
        }
        public string Name
        {
            get { return _name; }
            set => SetProperty(ref _name, value);
        }
        public string ShipmentInterval
        {
            get { return _shipmentInterval; }
            set => SetProperty(ref _shipmentInterval, value);
        }
        public string ShipmentStatus
        {
            get { return _shipmentStatus; }
            set => SetProperty(ref _shipmentStatus, value);
        }
        public string ShipmentDate
        {
            get { return _shipmentDate; }
            set => SetProperty(ref _shipmentDate, value);
        }

        /// <summary>
        /// False when the listing has no next ship date. SetAccessibilityText then also leaves the
        /// date out.
        /// </summary>
        public bool ShipmentDateVisible
        {
            get { return _shipmentDateVisible; }
            set => SetProperty(ref _shipmentDateVisible, value);
        }

        public string ShipmentStatusImage
        {
            get { return _shipmentStatusImage; }
            set => SetProperty(ref _shipmentStatusImage, value);
        }
        public bool IsPaused
        {
            get { return _isPaused; }
            set => SetProperty(ref _isPaused, value);
        }

        public bool HasAddons
        {
            get { return _hasAddons; }
            set => SetProperty(ref _hasAddons, value);
        }

        public bool AddOnOneVisible
        {
            get
            {
                return _addOnOneVisible;
            }
            set => SetProperty(ref _addOnOneVisible, value);
        }

        public bool AddOnTwoVisible
        {
            get
            {
                return _addOnTwoVisible;
            }
            set => SetProperty(ref _addOnTwoVisible, value);
        }

        public bool AddOnThreeVisible
        {
            get
            {
                return _addOnThreeVisible;
            }
            set => SetProperty(ref _addOnThreeVisible, value);
        }

        public bool AddOnFourVisible
        {
            get
            {
                return _addOnFourVisible;
            }
            set => SetProperty(ref _addOnFourVisible, value);
        }

        public bool AddOnFiveVisible
        {
            get
            {
                return _addOnFiveVisible;
            }
            set => SetProperty(ref _addOnFiveVisible, value);
        }
        public bool HasMoreAddons
        {
            get { return _hasMoreAddons; }
            set => SetProperty(ref _hasMoreAddons, value);
        }
        public string HasMoreText
        {
            get { return _hasMoreText; }
            set => SetProperty(ref _hasMoreText, value);
        }

        public bool HasNutrition
        {
            get { return _hasNutrition; }
            set => SetProperty(ref _hasNutrition, value);
        }

        public string NutritionLabelText
        {
            get { return _nutritionLabelText; }
            set => SetProperty(ref _nutritionLabelText, value);
        }

        /// <summary>
        /// Constant, so this cell always navigates.
        /// </summary>
        public bool ShouldNavigate => true;

        public Type ViewModelDestination => typeof(RepeatDeliveryDetailViewModel);

        public object ParameterValue => _repeatDelivery;

        /// <summary>
        /// Expects a non-null listing with a non-null RepeatDeliveryStatus and status id, since
        /// members are read from both and Equals is called on the id.
        /// </summary>
        public RepeatDeliveryItemCellViewModel(RepeatDeliveryListing repeatDelivery)
        {
            _repeatDelivery = repeatDelivery;
            ImageUrl = repeatDelivery.ProductImageUrl;
            Brand = repeatDelivery.BrandName;
            Name = repeatDelivery.ProductName;
            ShipmentInterval = repeatDelivery.RepeatDeliveryStatus.ShipmentIntervalLabel;
            ShipmentStatus = repeatDelivery.RepeatDeliveryStatus.ShipmentStatusLabel;
            // Formatted with the current culture's month abbreviation. This happens even when the
            // date is the MinValue sentinel; ShipmentDateVisible then hides it.
            ShipmentDate = repeatDelivery.RepeatDeliveryStatus.NextShipDate.ToString("MMM d");
            ShipmentDateVisible = repeatDelivery.RepeatDeliveryStatus.NextShipDate != DateTime.MinValue;
            // Case-insensitive match on "suspended" marks the delivery paused, which chooses the
            // paused image instead of the ships-by icon.
            IsPaused = repeatDelivery.RepeatDeliveryStatus.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase);
            ShipmentStatusImage = IsPaused ? ImageStrings.btn_paused : ImageStrings.ic_ships_by;
            HasAddons = repeatDelivery.TotalNumberOfAddOnProducts > 0;
            // The slots follow a cumulative threshold on the add-on count. A count of 3 shows
            // slots one to three and hides four and five. A count of 7 shows all five and sets
            // HasMoreAddons.
            AddOnOneVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 1;
            AddOnTwoVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 2;
            AddOnThreeVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 3;
            AddOnFourVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 4;
            AddOnFiveVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 5;
            HasMoreAddons = repeatDelivery.TotalNumberOfAddOnProducts > 5;
            HasNutrition = repeatDelivery.ShowNutritionBonusLabel;
            NutritionLabelText = repeatDelivery.NutritionBonusLabelText;
            // For a count of 7, the text is "2 " followed by the localized "more" string. With
            // five or fewer add-ons, HasMoreText stays null.
            if (HasMoreAddons)
                HasMoreText = $"{repeatDelivery.TotalNumberOfAddOnProducts - 5} {Resources.Localization.strings.more}";

            // Created even when hidden, so bindings and the accessibility text never meet a null
            // AddOn.
            AddOnOne = new AddOn();

            if (AddOnOneVisible)
            {
                // The count and the product list are read separately, so the list must hold at
                // least as many entries as the visible slots need. First() throws on an empty
                // sequence.
                var addonOneVersionOne = repeatDelivery.AddOnInCartProductListings.First();
                AddOnOne.Brand = addonOneVersionOne.BrandName;
                AddOnOne.ImageUrl = addonOneVersionOne.ImageUrl;
                AddOnOne.Name = addonOneVersionOne.Name;
            }

            AddOnTwo = new AddOn();

            if (AddOnTwoVisible)
            {
                // Slots two to five take fixed positions 1 to 4 of the same list, matching the
                // thresholds set above.
                var addonTwo = repeatDelivery.AddOnInCartProductListings[1];
                AddOnTwo.Brand = addonTwo.BrandName;
                AddOnTwo.ImageUrl = addonTwo.ImageUrl;
                AddOnTwo.Name = addonTwo.Name;
            }

            AddOnThree = new AddOn();

            if (AddOnThreeVisible)
            {
                var addonThree = repeatDelivery.AddOnInCartProductListings[2];
                AddOnThree.Brand = addonThree.BrandName;
                AddOnThree.ImageUrl = addonThree.ImageUrl;
                AddOnThree.Name = addonThree.Name;
            }

            AddOnFour = new AddOn();

            if (AddOnFourVisible)
            {
                var addonFour = repeatDelivery.AddOnInCartProductListings[3];
                AddOnFour.Brand = addonFour.BrandName;
                AddOnFour.ImageUrl = addonFour.ImageUrl;
                AddOnFour.Name = addonFour.Name;
            }

            AddOnFive = new AddOn();

            if (AddOnFiveVisible)
            {
                var addonFive = repeatDelivery.AddOnInCartProductListings[4];
                AddOnFive.Brand = addonFive.BrandName;
                AddOnFive.ImageUrl = addonFive.ImageUrl;
                AddOnFive.Name = addonFive.Name;
            }
        }
    }
}
