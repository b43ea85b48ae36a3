/*
 * Drives the page where a product is added to an existing repeat delivery. The page's transfer
 * data is stored through TransferredData, and loading reads it to fill the bindable display
 * properties. The user picks a cadence option from an action sheet and one of the listed repeat
 * deliveries; the action button then sends the add-on to the repeat delivery service and moves to
 * the confirmation page. _selectedOption is shared state: it drives the dropdown text, the
 * description and the action type that is submitted. _selectedRepeatDelivery is set up during
 * loading and is read by the action button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Enums.Shop;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using FieldOption = Solvonix.DataObjects.FieldOption;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
using IRepeatDeliveryService = Solvonix.Core.Entities.Interfaces.Services.IRepeatDeliveryService;
using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;

public class RepeatDeliveryAddOnOptionsPageViewModel : NavigatingViewModel
{
	private string _priceDisplay;
	private string _buttonAccessibilityText;
	private string _productName;
	private string _imageUrl;
	private bool _isRepeatDeliveryEligible;
	private bool _isRepeatDeliveryDropDownDescriptionVisible;
	private bool _viewLoaded;
	private string _repeatDeliveryDropDownText;
	private string _dropDownAccessibilityDescription;
	private FormattedString _repeatDeliveryDropDownDescriptionText;
	/// <summary>
	/// Chosen cadence option; its Id is parsed into RDActionType on submit, and its Name and
	/// Description fill the dropdown.
	/// </summary>
	private FieldOption _selectedOption;
	private List<RepeatDeliverySummaryDisplayModel> _repeatDeliveries;
	private RDAddonOptionsTransferData _transferData;
	private readonly IPlatformService _platformService;
    private readonly IRepeatDeliveryService _repeatDeliveryService;
	/// <summary>
	/// Delivery currently marked as selected; SetUpRepeatDeliveries starts it at the first entry.
	/// </summary>
	private RepeatDeliverySummaryDisplayModel _selectedRepeatDelivery;
	private ProductRepeatDeliveryAddOnOptions _repeatDeliveryAddOnOptions;

    #region Props
    /// <summary>
    /// Keeps a typed copy only when the value is RDAddonOptionsTransferData; any other value leaves
    /// _transferData as it was.
    /// </summary>
    public override object TransferredData
    {
		set
		{
			base.TransferredData = value;
			if (value is RDAddonOptionsTransferData data)
				_transferData = data;
		}
	}

	public string PriceDisplay
	{
		get => _priceDisplay;
		set => SetProperty(ref _priceDisplay, value);
	}

	public string ButtonAccessibilityText
	{
		get => _buttonAccessibilityText;
		set => SetProperty(ref _buttonAccessibilityText, value);
	}

	public string ProductName
	{
		get => _productName;
		set => SetProperty(ref _productName, value);
	}

	public string ImageUrl
	{
		get => _imageUrl;
		set => SetProperty(ref _imageUrl, value);
	}

	public bool IsRepeatDeliveryEligible
	{
		get => _isRepeatDeliveryEligible;
		set => SetProperty(ref _isRepeatDeliveryEligible, value);
	}

	public bool IsRepeatDeliveryDropDownDescriptionVisible
	{
		get => _isRepeatDeliveryDropDownDescriptionVisible;
		set => SetProperty(ref _isRepeatDeliveryDropDownDescriptionVisible, value);
	}

	public bool ViewLoaded
	{
		get => _viewLoaded;
		set => SetProperty(ref _viewLoaded, value);
	}

	public string RepeatDeliveryDropDownText
	{
		get => _repeatDeliveryDropDownText;
		set => SetProperty(ref _repeatDeliveryDropDownText, value);
	}
	
	public string DropDownAccessibilityDescription
	{
		get => _dropDownAccessibilityDescription;
		set => SetProperty(ref _dropDownAccessibilityDescription, value);
	}

	public FormattedString RepeatDeliveryDropDownDescriptionText
	{
		get => _repeatDeliveryDropDownDescriptionText;
		set => SetProperty(ref _repeatDeliveryDropDownDescriptionText, value);
	}

	public List<RepeatDeliverySummaryDisplayModel> RepeatDeliveries
	{
		get => _repeatDeliveries;
		set => SetProperty(ref _repeatDeliveries, value);
	}
	public IAsyncCommand<RepeatDeliverySummaryDisplayModel> SelectRepeatDeliveryCommand { get; }

	public IAsyncCommand RDCadenceSelectionCommand { get; }

	public IAsyncCommand ActionButtonCommand { get; }
	#endregion

	public RepeatDeliveryAddOnOptionsPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPlatformService platformService, IRepeatDeliveryService repeatDeliveryService) : base(navigatingViewModelHelper)
	{
		// Load and Retry share LoadDataAsync, so a retry rebuilds all display state from the same
		// transfer data.
		Load = new AsyncCommand(LoadDataAsync);
		Retry = new AsyncCommand(LoadDataAsync);
		RDCadenceSelectionCommand = new AsyncCommand(HandleRDCadenceSelectionAsync);
		ActionButtonCommand = new AsyncCommand(HandleActionButtonAsync);
		SelectRepeatDeliveryCommand = new AsyncCommand<RepeatDeliverySummaryDisplayModel>(HandleRepeatDeliverySelected);
		
		Title = AppResources.RDAddOnOptionsTitleText;
		_platformService = platformService;
		_repeatDeliveryService = repeatDeliveryService;
	}

	protected override Task ClearModelData() => Task.CompletedTask;
	private async Task LoadDataAsync()
	{
		try
		{
			IsBusy = true;

			// When the transfer data or its options are null, no property is set and the load
			// flags are untouched; IsBusy is still reset in finally.
			if (!_transferData.IsNull())
			{
				_repeatDeliveryAddOnOptions = _transferData.Options;

				if (!_repeatDeliveryAddOnOptions.IsNull())
				{
					ProductName = _repeatDeliveryAddOnOptions.Name;
					ImageUrl = _repeatDeliveryAddOnOptions.ImageUrl;
					IsRepeatDeliveryEligible = _transferData.IsRepeatDeliveryEligible;
					// Uses the repeat-delivery price when it has a value, else the MSRP, so a
					// PriceRepeatDelivery of 9.99 shows "$9.99".
					PriceDisplay = _transferData.Options.Price.PriceRepeatDelivery.HasValue ? $"${_transferData.Options.Price.PriceRepeatDelivery}" : $"${_transferData.Options.Price.PriceMSRP}";

					// Prefers the option whose Id equals the ADD_RECURRING name; otherwise it
					// takes the first option, or null when there are no options.
					var recurringOption =
						_repeatDeliveryAddOnOptions.RepeatDeliveryAddOnOptions.FieldOptions.FirstOrDefault(i =>
							i.Id == RDActionType.ADD_RECURRING.ToString());

					_selectedOption = !recurringOption.IsNull() ? recurringOption :  _repeatDeliveryAddOnOptions?.RepeatDeliveryAddOnOptions?.FieldOptions?.FirstOrDefault();
					SetDropDownSelectionInfo();
					SetUpRepeatDeliveries();
					UpdateAccessibility();

					ViewLoaded = true;
					// These flags are set only when every step above succeeds; an exception goes
					// to ErrorHappened instead.
					ShowErrorScreen = false;
					LoadCompleted = true;
					await Task.CompletedTask;
				}
			}
		}
		catch (Exception e)
		{
			ErrorHappened(e);
		}
		finally
		{
			IsBusy = false;
		}
	}

	private async Task HandleRepeatDeliverySelected(RepeatDeliverySummaryDisplayModel repeatDelivery)
	{
		// Tapping the already selected delivery returns early, so it is not toggled off.
		if (repeatDelivery.Equals(_selectedRepeatDelivery))
			return;
		
		// The previous selection and the tapped delivery are both toggled before the field is
		// moved to the new one.
		_selectedRepeatDelivery.ToggleSelected();
		repeatDelivery.ToggleSelected();
		
		_selectedRepeatDelivery = repeatDelivery;
		await Task.Delay(100); // Some time for the announcement to happen
		_platformService.AccessibilityAnnouncement(AppResources.SelectedText);
	}

	private async Task HandleActionButtonAsync()
	{
		try
		{
			IsBusy = true;
			var product = _transferData.Product;
			var repeatDelivery = _selectedRepeatDelivery.RepeatDelivery;

			var repeatDeliveryOrderId = repeatDelivery.RepeatDeliveryOrderId;

			// The TryParse result is ignored, so an Id that names no RDActionType leaves
			// rdActionType at its default value.
			Enum.TryParse(_selectedOption.Id, out RDActionType rdActionType);

			// Quantity is always 1. Name comes from the chosen option, not the product, and price
			// and image come from the transfer data's options.
			var addOn = new AddOnInCartProduct
			{
				Id = product.Id,
				Sku = product.ProductSKU,
				Action = rdActionType,
				UserPrice = _transferData.Options.Price,
				ImageUrl = _transferData.Options.ImageUrl,
				BrandName = product.BrandName,
				Name = _selectedOption.Name,
				Quantity = 1,
				RepeatDeliveryOrderId = repeatDeliveryOrderId
			};

			// If this call throws, the catch shows the error, and no tracking or navigation
			// happens.
			await _repeatDeliveryService.IncludeAddOnItemAsync(repeatDeliveryOrderId, addOn);

			// Only ADD_RECURRING counts as recurring; every other action type is tracked as "One
			// Time" and sent as non-recurring to the confirmation page.
			var isRecurringRDItem = rdActionType == RDActionType.ADD_RECURRING;
			var parameter = new RDAddonConfirmationTransferData(repeatDelivery, isRecurringRDItem);
			var dict = new Dictionary<string, string>
			{
				{"Add On Type", isRecurringRDItem ? "Recurring" : "One Time"},
				{"SKU", product.ProductSKU},
				{"Product", product.Name},
			};


			PostTracking("add-to-repeat-delivery-confirmed", dict);
			await NavigationHelper.NavigateAsync<RepeatDeliveryAddOnConfirmationPageViewModel>(Navigation, parameter);
		}
		catch (Exception e)
		{
			await LogExceptionAndConfirmAsync(e);
		}
		finally
		{
			IsBusy = false;
		}
    }
	
    private async Task HandleRDCadenceSelectionAsync()
    {
	    // Materialised once, so the same list both supplies the sheet's names and maps the chosen
	    // name back to an option.
	    var fieldOptions = _repeatDeliveryAddOnOptions?.RepeatDeliveryAddOnOptions?.FieldOptions?.ToList();
		var result = await DisplayActionSheet(AppResources.SelectYourPreferenceText, fieldOptions?.Select(p => p.Name).ToArray());

		// A blank result or Cancel leaves the current option unchanged.
		if (result.IsBlank() || result.Equals(AppResources.CancelText,StringComparison.OrdinalIgnoreCase)) return;
		
		// Matches by name, so with duplicate names the first one wins. A name with no match sets
		// null, which clears the dropdown text and hides the description.
		_selectedOption = fieldOptions?.FirstOrDefault(p => p?.Name == result);
		SetDropDownSelectionInfo();
	}
	private void UpdateAccessibility()
	{
		// Button
		ButtonAccessibilityText = $"{AppResources.AddToText} {AppResources.RepeatDeliveryDisplayText}, {AppResources.DoubleTapToActivate}";
		// Reads RepeatDeliveryDropDownText, so it must run after that is set;
		// SetDropDownSelectionInfo calls it at its end for that reason.
		DropDownAccessibilityDescription = $"{AppResources.RDFrequencyText} {AppResources.DropDownText}, {AppResources.SelectedOptionText}: {RepeatDeliveryDropDownText}";
	}
	private void SetUpRepeatDeliveries()
	{
		// Each summary gets its index and the total count and starts unselected; three deliveries
		// give indices 0, 1 and 2 with a count of 3.
		var repeatDeliveries = _repeatDeliveryAddOnOptions.RepeatDeliveries
			.Select((repeatDelivery, i) => new RepeatDeliverySummaryDisplayModel(repeatDelivery, i, _repeatDeliveryAddOnOptions.RepeatDeliveries.Count, false)).ToList();

		// The first delivery is preselected; with no deliveries this indexing throws, and
		// LoadDataAsync's catch reports it.
		_selectedRepeatDelivery = repeatDeliveries[0];
		_selectedRepeatDelivery.IsSelected = true;
		RepeatDeliveries =repeatDeliveries;
	}
	private void SetDropDownSelectionInfo()
	{
		RepeatDeliveryDropDownText = _selectedOption?.Name;

		var formattedString = new FormattedString();
		// Splits the description on single spaces and makes each word a span with the space added
		// back, so "A B" gives "A " and "B ". A null description yields no spans.
		var words = _selectedOption?.Description?.Split(" ").ToList() ?? new List<string>();

		var spans = words.Select(word => new Span { Text = word + " " });
		foreach (var span in spans)
		{
			// Only a word exactly equal to OnceText is bolded at size 14; attached punctuation
			// prevents the match.
			if (span.Text == AppResources.OnceText + " ")
			{
				span.FontAttributes = FontAttributes.Bold;
				span.FontSize = 14;
			}
			formattedString.Spans.Add(span);
		}

		RepeatDeliveryDropDownDescriptionText = formattedString;
		
		// Shown only when the selected option has a non-empty description.
		IsRepeatDeliveryDropDownDescriptionVisible = !string.IsNullOrEmpty(_selectedOption?.Description);

		UpdateAccessibility();
	}
}
