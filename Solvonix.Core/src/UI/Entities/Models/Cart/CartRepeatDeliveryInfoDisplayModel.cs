/*
 * Shapes the cart's repeat-delivery data into bindable toggle state, savings text and a list of
 * per-product rows. Setup copies the cart's RepeatDelivery values and rebuilds the product rows.
 * It then chooses between a default savings message and a two-part message split around the
 * savings amount. The cadence list given to the constructor is passed unchanged to every product
 * row, and each row filters it for its own frequency choices.
 */
using System;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Resources.Utils;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Cart;

public class CartRepeatDeliveryInfoDisplayModel : ObservableObject
{
    bool _isRDSelected;
    string _rDInfoDescriptionLine1Text;
    string _rDInfoDescriptionLine2Text;
    string _totalSavingsAmountDisplayText;
    string _totalSavingsDefaultText;
    bool _isDefaultTotalSavings;
    string _totalSavedText1;
    string _totalSavedText2;
    ObservableRangeCollection<CartRepeatDeliveryProductItemDisplayModel> _rDProductMenuItemListItems;
    /// <summary>
    /// Shared by reference with every row built in LoadRDEligibleProductItemsList; the rows only
    /// read it.
    /// </summary>
    readonly List<StaticDataObject> _rdCheckOutCadences;
    ImageSource _rDSwitchImageLocation;

    public CartRepeatDeliveryInfoDisplayModel(List<StaticDataObject> rdCheckOutCadences)
    {
        RDProductMenuItemListItems = new ObservableRangeCollection<CartRepeatDeliveryProductItemDisplayModel>();
        _rdCheckOutCadences = rdCheckOutCadences;
    }
    
    public bool IsRDSelected
    {
        get => _isRDSelected;
        // The accessibility notification and image swap run on every assignment, not only when the
        // value changes, so the switch icon matches IsRDSelected after every Setup.
        set
        {
            SetProperty(ref _isRDSelected, value);
            OnPropertyChanged(nameof(RDSwitchAccessibilityText));
            RDSwitchImageLocation = value ? "TickSwitchOnIcon.svg".ToSVGImageSource() : "TickSwitchOffIcon.svg".ToSVGImageSource();
        }
    }
    public string RDInfoDescriptionLine1Text
    {
        get => _rDInfoDescriptionLine1Text;
        set => SetProperty(ref _rDInfoDescriptionLine1Text, value);
    }
    
    public string RDInfoDescriptionLine2Text
    {
        get => _rDInfoDescriptionLine2Text;
        set => SetProperty(ref _rDInfoDescriptionLine2Text, value);
    }
    
    public string RDSwitchAccessibilityText => SetRDSwitchAccessibility();
    
    public string TotalSavedText1
    {
        get => _totalSavedText1;
        set => SetProperty(ref _totalSavedText1, value);
    }
    public string TotalSavedText2
    {
        get => _totalSavedText2;
        set => SetProperty(ref _totalSavedText2, value);
    }
    public string TotalSavingsAmountDisplayText
    {
        get => _totalSavingsAmountDisplayText;
        set => SetProperty(ref _totalSavingsAmountDisplayText, value);
    }
    public string TotalSavingsDefaultText
    {
        get => _totalSavingsDefaultText;
        set => SetProperty(ref _totalSavingsDefaultText, value);
    }
    public bool IsDefaultTotalSavings
    {
        get => _isDefaultTotalSavings;
        set => SetProperty(ref _isDefaultTotalSavings, value);
    }
    public ObservableRangeCollection<CartRepeatDeliveryProductItemDisplayModel> RDProductMenuItemListItems
    {
        get => _rDProductMenuItemListItems;
        set => SetProperty(ref _rDProductMenuItemListItems, value);
    }
    public ImageSource RDSwitchImageLocation
    {
        get => _rDSwitchImageLocation;
        set => SetProperty(ref _rDSwitchImageLocation, value);
    }
    
    public void Setup(Solvonix.Core.Entities.Models.Shop.Cart.Cart cart)
    {
        CartRepeatDeliveryInfo rdInfo = cart.RepeatDelivery;

        IsRDSelected = rdInfo.IsSelected;
        // Formatted with the current culture's currency format.
        TotalSavingsAmountDisplayText = $"{rdInfo.TotalSavings:C}";
        RDInfoDescriptionLine1Text = rdInfo.DescriptionLine1Text;
        RDInfoDescriptionLine2Text = rdInfo.DescriptionLine2Text;
        LoadRDEligibleProductItemsList(cart, rdInfo);
        // Exactly zero savings selects the default text, and any other amount tries to split
        // ToggleText around "$" plus the amount. Example: TotalSavings 5.50 and ToggleText "Save
        // $5.50 now" split on "$5.50" into "Save " and " now". The amount is written with the
        // decimal's plain ToString, so its scale and the culture's separator must match the text.
        // If the amount is missing or occurs more than once, the split does not give two parts,
        // and TotalSavedText1 and TotalSavedText2 keep their earlier values.
        if (rdInfo.TotalSavings == decimal.Zero)
        {
            IsDefaultTotalSavings = true;
            TotalSavingsDefaultText = rdInfo.DefaultToggleText;
        }
        else
        {
            IsDefaultTotalSavings = false;
            string[] toggleTextSplit = rdInfo.ToggleText?.Split($"${rdInfo.TotalSavings}", StringSplitOptions.None);
            if (toggleTextSplit.IsAssigned() && toggleTextSplit.Length == 2)
            {
                TotalSavedText1 = toggleTextSplit[0];
                TotalSavedText2 = toggleTextSplit[1];
            } 
        }
    }
    
    /// <summary>
    /// Picks the spoken on or off text. RDSwitchAccessibilityText calls it on each read, and
    /// IsRDSelected raises its change notification.
    /// </summary>
    string SetRDSwitchAccessibility()
    {
        return IsRDSelected ? AppResources.CheckoutRDToggleOnAccessibilityText : AppResources.CheckoutRDToggleOffAccessibilityText;
    }
    
    /// <summary>
    /// Clears the existing rows when there are no items.
    /// </summary>
    void LoadRDEligibleProductItemsList(Solvonix.Core.Entities.Models.Shop.Cart.Cart cart, CartRepeatDeliveryInfo rdInfo)
    {
        if (rdInfo.OrderItems.IsNull() || rdInfo.OrderItems.Count == 0) { RDProductMenuItemListItems.Clear(); return; }

        // Select is lazy, and ReplaceRange enumerates it once, building a row per order item in
        // the given order. In each initializer IsRDProductSelected is set before RDItem, whose
        // setter derives the frequencies and title, so the row's checkbox text reflects both.
        IEnumerable<CartRepeatDeliveryProductItemDisplayModel> items = rdInfo.OrderItems.Select(rdItem => new CartRepeatDeliveryProductItemDisplayModel(_rdCheckOutCadences)
        {
            IsRDProductSelected = rdItem.IsSelected,
            RDItem = rdItem,
            ImageUrl = rdItem.ImageUrl,
            IsFreshPetProduct = rdItem.IsFreshPetProduct
        });
                
        RDProductMenuItemListItems.ReplaceRange(items);
    }
}
