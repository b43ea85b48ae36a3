/*
 * Turns one repeat delivery listing into bindable display state for a list row: product text,
 * shipment interval, status and date, a paused or ships-by icon, up to five add-on slots with
 * visibility flags, a "more" count, a nutrition label and an error marker. The constructor derives
 * every value once, and each property raises change notifications through SetProperty. The spoken
 * accessibility text is built only when CurrentItemIndex or TotalListItems is assigned. Those two
 * should therefore be set after construction, and changes to other properties are not reflected
 * until one of them is set again.
 */
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Linq;
using System.Text;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.RepeatDelivery
{
    public class RepeatDeliveryDisplayModel : ObservableObject
    {
        private bool _addOnFiveVisible;
        private bool _hasMoreAddons;
        private bool _addOnFourVisible;
        private bool _addOnThreeVisible;
        private bool _addOnTwoVisible;
        private bool _addOnOneVisible;
        private bool _hasAddons;
        private bool _isPaused;
        private string _shipmentStatusImage;
        private bool _shipmentDateVisible;
        private string _shipmentDate;
        private string _shipmentStatus;
        private string _shipmentInterval;
        private string _name;
        private string _brand;
        private string _imageUrl;
        private string _hasMoreText;
        private bool _hasNutrition;
        private string _nutritionLabelText;
        private string _rdAccessibilityText;
        private int _currentItemIndex;
        private int _totalListItems;
        private string _errorText;
        private string _repeatDeliveryOrderId;

        public RepeatDeliveryDisplayModel(RepeatDeliveryListing repeatDelivery)
        {
            // A null listing leaves every flag false, every string null and all five add-on models
            // null; the accessibility text then skips the add-on slots because their flags are
            // false.
            if (repeatDelivery == null)
                return;

            ImageUrl = repeatDelivery.ProductImageUrl;
            Brand = repeatDelivery.BrandName;
            Name = repeatDelivery.ProductName;
            ShipmentInterval = repeatDelivery.RepeatDeliveryStatus.ShipmentIntervalLabel;
            ShipmentStatus = repeatDelivery.RepeatDeliveryStatus.ShipmentStatusLabel;
            // Formats with the current culture, so 5 March becomes "Mar 5" under an English
            // culture.
            ShipmentDate = repeatDelivery.RepeatDeliveryStatus.NextShipDate.ToString("MMM d");
            // DateTime.MinValue marks a missing ship date; a date string is still produced for it,
            // but this flag hides it and keeps it out of the accessibility text.
            ShipmentDateVisible = repeatDelivery.RepeatDeliveryStatus.NextShipDate != DateTime.MinValue;
            RepeatDeliveryStatus = repeatDelivery.RepeatDeliveryStatus;

            // The match ignores case under the current culture, so "Suspended" also counts as
            // paused.
            IsPaused = repeatDelivery.RepeatDeliveryStatus.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase);

            // Both choices name an embedded SVG resource, and the binding loads it by this path.
            ShipmentStatusImage = $"resource://Solvonix.Core.UI.Resources.Images.{(IsPaused ? "PausedIcon" : "ShipsByIcon")}.svg";

            // One count drives all slot flags. For 3 add-ons, slots one to three are visible,
            // slots four and five are hidden, and HasMoreAddons is false. For 7 add-ons, all five
            // slots are visible and HasMoreAddons is true.
            HasAddons = repeatDelivery.TotalNumberOfAddOnProducts > 0;
            AddOnOneVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 1;
            AddOnTwoVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 2;
            AddOnThreeVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 3;
            AddOnFourVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 4;
            AddOnFiveVisible = repeatDelivery.TotalNumberOfAddOnProducts >= 5;
            HasMoreAddons = repeatDelivery.TotalNumberOfAddOnProducts > 5;
            HasNutrition = repeatDelivery.ShowNutritionBonusLabel;
            NutritionLabelText = repeatDelivery.NutritionBonusLabelText;

            if (HasMoreAddons)
            {
                // Counts only the add-ons beyond the five slots; 7 add-ons give "2 " followed by
                // the localized More text.
                HasMoreText = $"{repeatDelivery.TotalNumberOfAddOnProducts - 5} {AppResources.More}";
            }

            // Each slot always gets an instance, even when hidden, so bindings and
            // SetAccessibilityText never meet a null slot once a listing was given.
            AddOnOne = new AddOnDisplayModel();
            if (AddOnOneVisible)
            {
                // This and the indexed reads below rely on AddOnInCartProductListings holding at
                // least as many entries as TotalNumberOfAddOnProducts, up to five; a shorter list
                // throws here.
                var one = repeatDelivery.AddOnInCartProductListings.First();

                AddOnOne.Brand = one.BrandName;
                AddOnOne.ImageUrl = one.ImageUrl;
                AddOnOne.Name = one.Name;
            }

            AddOnTwo = new AddOnDisplayModel();
            if (AddOnTwoVisible)
            {
                var two = repeatDelivery.AddOnInCartProductListings[1];

                AddOnTwo.Brand = two.BrandName;
                AddOnTwo.ImageUrl = two.ImageUrl;
                AddOnTwo.Name = two.Name;
            }


            AddOnThree = new AddOnDisplayModel();
            if (AddOnThreeVisible)
            {
                var three = repeatDelivery.AddOnInCartProductListings[2];

                AddOnThree.Brand = three.BrandName;
                AddOnThree.ImageUrl = three.ImageUrl;
                AddOnThree.Name = three.Name;
            }

            AddOnFour = new AddOnDisplayModel();
            if (AddOnFourVisible)
            {
                var four = repeatDelivery.AddOnInCartProductListings[3];

                AddOnFour.Brand = four.BrandName;
                AddOnFour.ImageUrl = four.ImageUrl;
                AddOnFour.Name = four.Name;
            }

            AddOnFive = new AddOnDisplayModel();
            if (AddOnFiveVisible)
            {
                var five = repeatDelivery.AddOnInCartProductListings[4];

                AddOnFive.Brand = five.BrandName;
                AddOnFive.ImageUrl = five.ImageUrl;
                AddOnFive.Name = five.Name;
            }

            // Only whether the listing carries error text matters; the row shows the fixed
            // ActionRequiredText resource, or an empty string when there is none.
            ErrorText = !string.IsNullOrEmpty(repeatDelivery.ErrorText) ? AppResources.ActionRequiredText : string.Empty;
        }
        /// <summary>
        /// Holds the listing's status object as given, next to the labels copied from it above.
        /// </summary>
        public RepeatDeliveryStatus RepeatDeliveryStatus { get; set; }

        public AddOnDisplayModel AddOnOne { get; set; }
        public AddOnDisplayModel AddOnTwo { get; set; }
        public AddOnDisplayModel AddOnThree { get; set; }
        public AddOnDisplayModel AddOnFour { get; set; }
        public AddOnDisplayModel AddOnFive { get; set; }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public string Brand
        {
            get => _brand;
            set => SetProperty(ref _brand, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }
        public string ShipmentInterval
        {
            get => _shipmentInterval;
            set => SetProperty(ref _shipmentInterval, value);
        }

        public string ShipmentStatus
        {
            get => _shipmentStatus;
            set => SetProperty(ref _shipmentStatus, value);
        }

        public string ShipmentDate
        {
            get => _shipmentDate;
            set => SetProperty(ref _shipmentDate, value);
        }

        public bool ShipmentDateVisible
        {
            get => _shipmentDateVisible;
            set => SetProperty(ref _shipmentDateVisible, value);
        }

        public string ShipmentStatusImage
        {
            get => _shipmentStatusImage;
            set => SetProperty(ref _shipmentStatusImage, value);
        }

        public bool IsPaused
        {
            get => _isPaused;
            set => SetProperty(ref _isPaused, value);
        }

        public bool HasAddons
        {
            get => _hasAddons;
            set => SetProperty(ref _hasAddons, value);
        }

        public bool AddOnOneVisible
        {
            get => _addOnOneVisible;
            set => SetProperty(ref _addOnOneVisible, value);
        }
        public bool AddOnTwoVisible
        {
            get => _addOnTwoVisible;
            set => SetProperty(ref _addOnTwoVisible, value);
        }
        public bool AddOnThreeVisible
        {
            get => _addOnThreeVisible;
            set => SetProperty(ref _addOnThreeVisible, value);
        }
        public bool AddOnFourVisible
        {
            get => _addOnFourVisible;
            set => SetProperty(ref _addOnFourVisible, value);
        }
        public bool AddOnFiveVisible
        {
            get => _addOnFiveVisible;
            set => SetProperty(ref _addOnFiveVisible, value);
        }

        public bool HasMoreAddons
        {
            get => _hasMoreAddons;
            set => SetProperty(ref _hasMoreAddons, value);
        }

        public string HasMoreText
        {
            get => _hasMoreText;
            set => SetProperty(ref _hasMoreText, value);
        }

        public bool HasNutrition
        {
            get => _hasNutrition;
            set => SetProperty(ref _hasNutrition, value);
        }

        public string NutritionLabelText
        {
            get => _nutritionLabelText;
            set => SetProperty(ref _nutritionLabelText, value);
        }

        /// <summary>
        /// Only SetAccessibilityText assigns this, so it stays null until CurrentItemIndex or
        /// TotalListItems is first set.
        /// </summary>
        public string RDAccessibilityText
        {
            get => _rdAccessibilityText;
            set => SetProperty(ref _rdAccessibilityText, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        /// <summary>
        /// Starting index is one
        /// </summary>
        public int CurrentItemIndex
        {
            get => _currentItemIndex;
            set
            {
                SetProperty(ref _currentItemIndex, value);
                // The text is rebuilt on every assignment, even when SetProperty finds the value
                // unchanged, because the returned flag is ignored.
                SetAccessibilityText();
            }
        }

        public string RepeatDeliveryOrderId
        {
            get => _repeatDeliveryOrderId;
            set => SetProperty(ref _repeatDeliveryOrderId, value);
        }

        /// <summary>
        /// Total  items in list 
        /// </summary>
        public int TotalListItems
        {
            get => _totalListItems;
            set { 
                SetProperty(ref _totalListItems, value);
                // Mirrors CurrentItemIndex, so setting both rebuilds the text twice and the second
                // result wins.
                SetAccessibilityText();
            }
        }

        /// <summary>
        /// Builds the screen reader text from the current property values in a fixed order: product
        /// and shipment parts, then nutrition, add-ons, the overflow count, list position and the
        /// button hint.
        /// </summary>
        private void SetAccessibilityText()
        {
            var rdAccessibilityText = new StringBuilder();

            rdAccessibilityText.Append(string.Empty);
            // A null part becomes an empty piece in the concatenation, so a missing brand yields
            // text starting with a comma.
            rdAccessibilityText.Append(Brand + "," + Name + "," + ShipmentInterval + "," + ShipmentStatus);

            if (ShipmentDateVisible)
                rdAccessibilityText.Append(", " + ShipmentDate);

            if (HasNutrition)
                rdAccessibilityText.Append(", " + NutritionLabelText);

            if (HasAddons)
                rdAccessibilityText.Append(", " + AppResources.AddOnsText + ":");

            if (AddOnOneVisible)
                rdAccessibilityText.Append(", " + AddOnOne.Brand + ", " + AddOnOne.Name);

            if (AddOnTwoVisible)
                rdAccessibilityText.Append(", " + AddOnTwo.Brand + ", " + AddOnTwo.Name);

            if (AddOnThreeVisible)
                rdAccessibilityText.Append(", " + AddOnThree.Brand + ", " + AddOnThree.Name);

            if (AddOnFourVisible)
                rdAccessibilityText.Append(", " + AddOnFour.Brand + ", " + AddOnFour.Name);

            if (AddOnFiveVisible)
                rdAccessibilityText.Append(", " + AddOnFive.Brand + ", " + AddOnFive.Name);

            if (HasMoreAddons)
                rdAccessibilityText.Append(", " + HasMoreText);

            // The position text is appended right after the last part with no separator, and the
            // current index and then the total are passed as format arguments. AppendLine then
            // ends it with the environment newline before the button hint.
            rdAccessibilityText.AppendLine(string.Format(AppResources.OutOfListItemsAccessibility, CurrentItemIndex, TotalListItems));
            rdAccessibilityText.Append(AppResources.ButtonActionAccessibilityText);

            RDAccessibilityText = rdAccessibilityText.ToString();
        }
    }
}
