/*
 * Store picker for a product pickup search, built on the store locator list. Selecting a row goes
 * through ItemSelectedCommand to DoStoreCellSelected. A selectable store is passed to
 * DoSaveInventorySearch, which wraps it in a BopusStoreChangedMessage for CloseAndPublish. A store
 * that cannot be selected shows an alert explaining its availability instead. Init stores the sku
 * and quantity from StoreInventoryParameter and starts the base locator, while CancelCommand only
 * calls Close.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System.Threading.Tasks;
using Acr.UserDialogs;
using System;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class StoreInventoryLocatorViewModel : StoreLocatorViewModel, IMvxViewModel<string>
	{
		private IMvxCommand _storeCellSelectedCommand;
		private IMvxCommand _cancelInventorySearchCommand;
		private IMvxCommand _saveInventorySearchCommand;

		public IMvxCommand CancelCommand
		{
			get
			{
				return _cancelInventorySearchCommand
					?? (_cancelInventorySearchCommand = new MvxCommand(DoCancelInventorySearch));
			}
		}
		  
		public IMvxCommand SaveStoreCommand
		{
			get
			{
				return _saveInventorySearchCommand
					?? (_saveInventorySearchCommand = new MvxAsyncCommand<Store>(DoSaveInventorySearch));
			}
		}
		
		public IMvxCommand StoreCellSelectedCommand
		{
			get
			{
				return _storeCellSelectedCommand
					?? (_storeCellSelectedCommand = new MvxCommand<BaseCellViewModel>(DoStoreCellSelected));
			}
		}

		/// <summary>
		/// Routes the base list's row selection to the pickup handling in this class rather than to
		/// the base implementation.
		/// </summary>
		public override IMvxCommand ItemSelectedCommand
		{
			get
			{
				return StoreCellSelectedCommand;
			}
		}

		public override bool HandleSelection
		{
			get
			{
				return true;
			}
		}
		
		public override bool IsBopusSearch
		{
			get
			{
				return true;
			}
		}

		private void DoStoreCellSelected(BaseCellViewModel cellViewModel)
		{
			// Rows of any other cell type are ignored.
			if (cellViewModel is StoreCellViewModel)
			{
				var storeCellViewModel = cellViewModel as StoreCellViewModel;
				// ParameterValue is expected to be a StoreDetailParameter.
				var store = (storeCellViewModel.ParameterValue as StoreDetailParameter).Store;
				//user selects store if store avaialbility is alloweble
				if (storeCellViewModel.IsBopusStoreSelectable)
				{
					if (store != null)
					{
                        DoSaveInventorySearch(store);
					}
				}
				else
				{
					//Show alert with availability type
					var storename = store.Title?.TrimEnd('.');
					if (string.IsNullOrWhiteSpace(storename)) {
						storename = "the selected store";
					}
					string complementaryText = System.Environment.NewLine + System.Environment.NewLine + "Please call the store for product inventory or select an alternate location.";
					string title, text;
					// Matching is case-insensitive, so "Low Available" selects the low
					// availability text. A null or unknown availability falls to the default
					// unavailable message.
					switch (store.Availability?.ToLowerInvariant())
					{
						case "temporarily unavailable":
							title = "Temporarily Unavailable";
							text = "Pickup service is currently unavailable at " + storename + "." + complementaryText;
							break;
						case "low available":
							title = "Low Availability";
							text = "The selected product has low availability at " + storename + " and may not be in stock." + complementaryText;
							break;
						case "not available":
						default:
							title = "Temporarily Unavailable";
							text = "The selected product is currently unavailable at " + storename + "." + complementaryText;
							break;
					}
					UserDialogs.Alert(text, title);
				}
			}
		}
		
		private Task DoSaveInventorySearch(Store bopusStore)
		{
			// Hands the chosen store to CloseAndPublish, wrapped in a BopusStoreChangedMessage
			// with this view model as the sender.
			return CloseAndPublish(new BopusStoreChangedMessage(this, bopusStore));
		}

		private void DoCancelInventorySearch()
		{
			Close();
		}
		
		protected override Task Init(StoreInventoryParameter parameter)
		{
			// Double quotes are stripped, so a sku written with surrounding quotes as "12345"
			// becomes 12345. A null parameter leaves both values null.
			BopusProductSku = parameter?.Sku?.Replace("\"", string.Empty)  ;
			BopusProductQty = parameter?.Quantity;
			// The base start logic runs from here because this class's own Start override does
			// nothing.
			base.Start();
			return Task.FromResult(0);
		}
		public void Prepare(string parameter)
		{
		}

		public StoreInventoryLocatorViewModel(IAggregatedServices services) : base(services)
		{
			ViewTitle = "Choose Pickup Location";
		}
		
		public override async void Start()
		{
			await Task.FromResult(0);
		}
	}
}
