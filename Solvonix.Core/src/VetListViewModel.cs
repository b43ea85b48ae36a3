/*
 * Shows the user's veterinarians as a list of cells, which can be edited or picked from depending
 * on Parameter.Mode. RefreshViewAsync loads the vets from AccountService and rebuilds ListItems.
 * It runs on Start, on pull-to-refresh, after a removal and whenever a VetChangedMessage arrives.
 * In Selection mode, tapping a vet cell writes the vet and clinic into the RxInfoParameter and
 * closes the screen with it as the result. AddCommand opens the vet search screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class VetListViewModel : BaseListViewModel<VetListParameter, RxInfoParameter>, IMenuAddViewModel
	{
		public IMvxCommand AddCommand { get; private set; }
		/// <summary>
		/// Last known vet count, 0 until the first load; a later refresh compares against it to
		/// detect a removal.
		/// </summary>
		public int VetsCount { get; set; }

		public override bool SupportPullRefresh => true;
		public override bool HandleSelection => true;

		public VetListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			ViewTitle = strings.Veterinarians;

			AddCommand = new MvxAsyncCommand(DoAddVet);

			SubscribeForMessage<VetChangedMessage>(async _ => await RefreshViewAsync());
		}

		public override void Start()
		{
			base.Start();
			RefreshViewAsync();
		}

		protected override Task ReloadDataAsync()
		{
			return RefreshViewAsync();
		}

		private Task RefreshViewAsync()
		{
			return GetFromApi(async () =>
			{
				var listItems = new List<BaseCellViewModel>();

				var vets = await AccountService.GetVetsAsync();
				// The first load only records the count. Later loads make an accessibility
				// announcement when the count drops (for example 3 to 2) and store the new count;
				// a rise from 2 to 3 is stored without an announcement.
				if (VetsCount == 0)
				{
					if (vets != null)
						VetsCount = vets.Count();
				}
				else
				{
					if (vets != null)
					{
						var currentVetsCount = vets.Count();
						if (currentVetsCount != VetsCount)
						{
							if (currentVetsCount < VetsCount)
							{
								PlatformService.AccessibilityAnnouncement("Veterinarian removed");
							}
							VetsCount = currentVetsCount;
						}
					}
				}

				listItems.AddRange(vets.Select(x =>
				{
					// Vets flagged IsVetSource get their own cell type. Both cell types receive
					// RemoveVetAsync and are editable only in Editing mode.
					if (!x.IsVetSource)
					{
						return new VetCellViewModel(x, RemoveVetAsync, Parameter.Mode == VetListViewModelMode.Editing);
					}

					return new VetSourceVetCellViewModel(x, RemoveVetAsync, Parameter.Mode == VetListViewModelMode.Editing);
				}).ToList());

				ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);
			}, RefreshViewAsync, true, "", true);
		}

		/// <summary>
		/// The list is reloaded after the delete call returns.
		/// </summary>
		private async Task RemoveVetAsync(string vetId)
		{
			await GetFromApi(async () =>
			{
				await AccountService.DeleteVetAsync(vetId);
			}, null, true, "");

			await RefreshViewAsync();
		}

		private Task DoAddVet()
		{
			var rxInfoParam = Parameter.RxInfoParameter;
			// A missing RxInfoParameter is replaced with a new one, which is passed to the search
			// screen but not stored back into Parameter.
			rxInfoParam ??= new RxInfoParameter();
			rxInfoParam.ParameterType = RxInfoParameterType.VetList;
			return NavigationService.Navigate<RxInfoParameter>(typeof(RxInfoVetSearchViewModel), rxInfoParam);
		}

		protected override Task Init(VetListParameter parameter)
		{
			return Task.CompletedTask;
		}

		public override Task ItemSelectedAsync(BaseCellViewModel item)
		{
			if (Parameter.Mode == VetListViewModelMode.Selection)
			{
				// Only VetCellViewModel items act on a tap here; in other modes a tap does
				// nothing.
				if (item is VetCellViewModel vetCell)
				{
					Parameter.RxInfoParameter.Veterinarian = vetCell.VetInfo.Veterinarian;
					Parameter.RxInfoParameter.Clinic = vetCell.VetInfo.VeterinarianClinic;
					return NavigationService.Close(this, Parameter.RxInfoParameter);
				}
			}

			return Task.CompletedTask;
		}
	}
}
