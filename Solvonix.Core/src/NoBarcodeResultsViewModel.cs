/*
 * Shown when a barcode search finds nothing, and offers a fresh scan. Starting a new search closes
 * this screen and opens the platform scanner with two callbacks: one subscribes for a
 * BarcodeScanMessage, and the other gets a scanned result. Either way the barcode becomes a
 * Barcode FilterParameter, and the search service runs it. The redirect helper then picks the next
 * screen and gets ShowBarcodeSearch as its callback.
 */
using Solvonix.DataObjects;
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
	public class NoBarcodeResultsViewModel : BaseViewModel
	{
		private string _title;
		public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

		private string _subtitle;
		public string Subtitle
		{
			get { return _subtitle; }
			set { SetProperty(ref _subtitle, value); }
		}

		private IMvxCommand _searchNewBarcode;
		public IMvxCommand SearchNewBarcode => _searchNewBarcode ?? (_searchNewBarcode =
		new MvxAsyncCommand(ShowBarcodeSearch));

		private readonly IPlatformService _platformService;
		private readonly ISearchService _searchService;
		public NoBarcodeResultsViewModel(IAggregatedServices aggregatedServices, IPlatformService platform, ISearchService searchService) : base(aggregatedServices)
		{
			ViewTitle = string.Empty;
			Title = Resources.Localization.strings.whoops;
			Subtitle = Resources.Localization.strings.ruff_has_been_searching;
			_platformService = platform;
			_searchService = searchService;
		}

		private Task ShowBarcodeSearch()
		{
			Close();
			return _platformService.ScanBarcode(this, () =>
			{
				SubscribeForMessage<BarcodeScanMessage>(OnBarcodeScanned);
			}, async (result) =>
			{
				await GetFromApi(async () =>
				{
					var parameter = new FilterParameter(FilterParameterType.Barcode) { Barcode = result };
					var response = await _searchService.PerforSearchWithParameter(parameter);

					this.RedirectToProperViewModel(response, parameter, ShowBarcodeSearch);
				});
			});
		}
		
		/// <summary>
		/// Handles a barcode that arrives by message, such as one published by the manual entry
		/// screen, and runs the same search and redirect as a scanned result.
		/// </summary>
		private void OnBarcodeScanned(BarcodeScanMessage obj)
		{
			GetFromApi(async () =>
			{
				var parameter = new FilterParameter(FilterParameterType.Barcode) { Barcode = obj.Parameter };
				var response = await _searchService.PerforSearchWithParameter(parameter);

				this.RedirectToProperViewModel(response, parameter, ShowBarcodeSearch);
			});
		}
    }
}
