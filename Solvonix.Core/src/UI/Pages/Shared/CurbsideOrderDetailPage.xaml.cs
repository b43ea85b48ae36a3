/*
 * Runs a curbside order detail page: the car-info expander follows the editable car view's
 * visibility, opening it scrolls to the save button, and a location alert slides in or out when
 * the view model's flag changes. The view event handlers are attached on appearing and detached on
 * disappearing, which also stops status polling. On resume, Android restarts polling if Load can
 * execute, and sleep stops it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CurbsideOrderDetailPage : BaseAppPage<CurbsideOrderDetailPageViewModel>, IAppStateAware
	{
		public CurbsideOrderDetailPage()
		{
			InitializeComponent();

			SetUpViews();
		}

		private void SetUpViews()
		{
			// Initial states are applied once here, because the handlers below react only to later
			// changes.
			if (CarEditableInfoView.IsVisible) CarInfoExpander.IsExpanded = true;
			if (Model.IsLocationAlertVisible) LocationAlertView.IsVisible = true;

			Model.PropertyChanged += ViewModelOnPropertyChanged;
		}

		public Task OnResumeApplicationAsync()
		{
		    // The permission check is started but not awaited, so resume can return before it
		    // finishes.
		    Model.CheckForAlwaysOnLocationPermissionAsync();

            if (Device.RuntimePlatform == Device.Android && Model.Load.CanExecute(null))
			    return Model.StartStatusPollAsync();

		    return Task.CompletedTask;
		}

		public Task OnStartApplicationAsync() => Task.CompletedTask;

		public Task OnSleepApplicationAsync() => Model.StopStatusPollAsync();

		protected override void OnAppearing()
		{
			base.OnAppearing();

			CarEditableInfoView.PropertyChanged += CarEditableInfoViewOnPropertyChanged;
			CarInfoExpander.PropertyChanged += CarInfoExpanderOnPropertyChanged;
		}

		protected override async void OnDisappearing()
		{
			base.OnDisappearing();

			CarEditableInfoView.PropertyChanged -= CarEditableInfoViewOnPropertyChanged;
			CarInfoExpander.PropertyChanged -= CarInfoExpanderOnPropertyChanged;

			await Model.StopStatusPollAsync();
		}

		private void CarEditableInfoViewOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(IsVisibleProperty.PropertyName))
				CarInfoExpander.IsExpanded = CarEditableInfoView.IsVisible;
		}

		private void CarInfoExpanderOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(Expander.StateProperty.PropertyName) && CarInfoExpander.State == ExpandState.Expanded)
                ContentScrollView.ScrollToAsync(SaveButton, ScrollToPosition.Start, true);

		}

		private async void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!e.PropertyName.Equals(nameof(CurbsideOrderDetailPageViewModel.IsLocationAlertVisible))) return;

			var height = LocationAlertView.Height;

			if (Model.IsLocationAlertVisible)
			{
				// The alert starts one full height above its slot and slides down over 250 ms; a
				// 60-unit alert starts at -60 and ends at 0.
				LocationAlertView.TranslationY = -height;
				LocationAlertView.IsVisible = true;

				await LocationAlertView.TranslateTo(0, 0, 250);
			}
			else
			{
				await LocationAlertView.TranslateTo(0, -height, 250);
				LocationAlertView.IsVisible = false;
				// The offset is reset to zero once the alert is hidden.
				LocationAlertView.TranslationY = 0;
			}
		}
	}
}
