/*
 * Represents one repeat-delivery product row: selection state, image, title and a frequency picked
 * from the checkout cadences. Assigning RDItem drives the rest, filtering the shared cadences by
 * the item's pickup type and matching its saved frequency. Several setters raise change notices
 * for derived accessibility text that is computed on read.
 */
using Solvonix.Core.Entities.Models.Shop.Cart;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Entities.Models.Cart;

public class CartRepeatDeliveryProductItemDisplayModel : ObservableObject
{
    /// <summary>
    /// Cadence Ids are filtered by one of these prefixes, and the item's IsBopus flag decides which
    /// one applies.
    /// </summary>
    const string RepeatDeliveryCadencePrefixRD = "RD_";
    const string RepeatDeliveryCadencePrefixBopus = "BOPUS_";

    bool _isRDProductSelected;
    bool _isFreshPetProduct;
    string _imageUrl;
    string _titleText;
    string _rDFrequencyText;
    CartRepeatDeliveryItem _rdItem;
    readonly List<StaticDataObject> _rdCheckOutCadences;
    List<StaticDataObject> _repeatDeliveryFrequencies;
    StaticDataObject _selectedFrequency;

    public CartRepeatDeliveryProductItemDisplayModel(List<StaticDataObject> rdCheckOutCadences)
    {
        _rdCheckOutCadences = rdCheckOutCadences;
    }
   
    public CartRepeatDeliveryItem RDItem
    {
        get => _rdItem;
        set
        { 
            // The field must be stored first because SetRepeatDeliveryFrequencies reads RDItem,
            // and the frequency list must be built before GetRepeatDeliveryFrequency searches it.
            // When no Id matches, a newly constructed StaticDataObject is selected, and a null
            // Text is shown as an empty string.
            SetProperty(ref _rdItem, value);
            SetRepeatDeliveryFrequencies();
            SelectedFrequency = GetRepeatDeliveryFrequency(value);
            RDFrequencyText = SelectedFrequency.Text ?? string.Empty;
            TitleText = value.Name;
            OnPropertyChanged(nameof(CheckboxAccessibilityText));
        }
    }
    public bool IsRDProductSelected
    {
        get => _isRDProductSelected;
        set
        {
            SetProperty(ref _isRDProductSelected, value);
            OnPropertyChanged(nameof(CheckboxAccessibilityText));
        }
    }
    
    public bool IsFreshPetProduct
    {
        get => _isFreshPetProduct;
        set
        { 
            SetProperty(ref _isFreshPetProduct, value);
        }
    }
    
    public string ImageUrl
    {
        get => _imageUrl;
        set => SetProperty(ref _imageUrl, value);
    }

    public string CheckboxAccessibilityText => SetCheckboxAccessibilityText();
    
    public StaticDataObject SelectedFrequency
    {
        get => _selectedFrequency;
        set => SetProperty(ref _selectedFrequency, value);
    }
    
    public string RDFrequencyText
    {
        get => _rDFrequencyText;
        set
        {
            SetProperty(ref _rDFrequencyText, value);
            OnPropertyChanged(nameof(RDFrequencyAccessibilityText));
        }
    }

    public string TitleText
    {
        get => _titleText;
        set => SetProperty(ref _titleText, value);
    }

    public string FreshPetReminderText => AppResources.FreshPetRepeatDeliveryReminderText;
    /// <summary>
    /// Replaced without notification whenever RDItem is set, before SelectedFrequency changes.
    /// </summary>
    public List<StaticDataObject> RepeatDeliveryFrequencies => _repeatDeliveryFrequencies;

    public string RDFrequencyAccessibilityText => $"{AppResources.ShipsEveryText} {RDFrequencyText}";
    
    string SetCheckboxAccessibilityText()
    {
        return $"{(IsRDProductSelected ? AppResources.SelectedText : AppResources.UnselectedText)}, {RDItem?.Name} {AppResources.CheckBoxText} {AppResources.DoubleTapToSelectText}";
    }
    
    void SetRepeatDeliveryFrequencies()
    {
        // A null cadence list leaves the frequencies null, which GetRepeatDeliveryFrequency treats
        // as no match. Example: with Ids "RD_A" and "BOPUS_A", an item with IsBopus set keeps only
        // "BOPUS_A".
        _repeatDeliveryFrequencies = _rdCheckOutCadences?.FindAll(x => 
            x.Id.StartsWith(RDItem.IsBopus ? RepeatDeliveryCadencePrefixBopus : RepeatDeliveryCadencePrefixRD));
    }
    
    StaticDataObject GetRepeatDeliveryFrequency(CartRepeatDeliveryItem product)
    {
        // Matches on exact, case-sensitive equality between the Id and the item's RDFrequency.
        StaticDataObject rdFrequency = _repeatDeliveryFrequencies?.FirstOrDefault(x => x.Id.Equals(product.RDFrequency));
        return rdFrequency ?? new StaticDataObject();
    }
}
