/*
 * Builds the page in code, bound to its own Model: email headers, a bound menu list, an
 * unsubscribe-all row and a push-notification row in a scrolling grid. Taps run view-model
 * commands, and the disabled switches only show bound state.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels;
using Xamarin.Forms.Xaml;
using Badge = Solvonix.Core.UI.Entities.Models.Components.Badges.Badge;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommunicationPreferencesPage : BaseAppPage<CommunicationPreferencesPageViewModel>, IAppStateAware
	{
		private CommunicationPreferencesPage CommunicationPreferencesContentPage;

		private void InitializeComponent()
		{
			CommunicationPreferencesContentPage = this;

			SetBinding(BindingContextProperty, new Binding("Model", source: this));
			BackgroundColor = GetStaticResource<Color>("SolvonixPageBackground");

			var titleView = new NavigationTitleView { ShowLogo = false };
			titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
			NavigationPage.SetTitleView(this, titleView);

			var mainGrid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = 20 },
					new RowDefinition { Height = 20 },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				},
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0,
				Margin = new Thickness(0, 25, 0, 0)
			};

			// E-mail subscriptions header
			var emailSubscriptionsHeader = new Label
			{
				AutomationId = "emailSubscriptionsHeader",
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(10, 0, 0, 0),
				Text = AppResources.EmailSubscriptionsText,
				Style = GetStaticResource<Style>("Body1Bold"),
				TextColor = GetStaticResource<Color>("SolvonixCharcoal")
			};
			Grid.SetRow(emailSubscriptionsHeader, 0);
			SemanticEffect.SetDescription(emailSubscriptionsHeader, AppResources.EmailSubscriptionsText);
			SemanticEffect.SetHint(emailSubscriptionsHeader, AppResources.HeadingAccessibility);
			mainGrid.Children.Add(emailSubscriptionsHeader);

			var emailSubscriptionChangesLabel = new Label
			{
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(10, 3, 0, 0),
				AutomationId = "emailSubscriptionsChangesDisplay",
				Text = AppResources.EmailSubscriptionChangesText,
				TextColor = GetStaticResource<Color>("SolvonixCharcoal"),
				Style = GetStaticResource<Style>("Caption1")
			};
			Grid.SetRow(emailSubscriptionChangesLabel, 1);
			SemanticEffect.SetDescription(emailSubscriptionChangesLabel, AppResources.EmailSubscriptionChangesText);
			mainGrid.Children.Add(emailSubscriptionChangesLabel);

			var menuItemsLayout = new StackLayout
			{
				Margin = new Thickness(0, 8, 0, 0),
				BackgroundColor = GetStaticResource<Color>("SolvonixWhite"),
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetRow(menuItemsLayout, 2);
			menuItemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "CommunicationPreferencesMenuItemsList");
			BindableLayout.SetItemTemplate(menuItemsLayout, new DataTemplate(LoadMenuItemTemplate));
			mainGrid.Children.Add(menuItemsLayout);

			// Unsubscribe from all
			var unsubscribeGrid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = 20 },
					new RowDefinition { Height = 50 }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = 75 }
				},
				RowSpacing = 0,
				VerticalOptions = LayoutOptions.Start,
				BackgroundColor = GetStaticResource<Color>("SolvonixWhite"),
				AutomationId = "actionUnSubscribe",
				Padding = new Thickness(25, 10, 28, 0)
			};
			Grid.SetRow(unsubscribeGrid, 3);
			unsubscribeGrid.SetBinding(SemanticEffect.DescriptionProperty, "UnSubscribeAllViewAccessibilityText");
			var unsubscribeTap = new TapGestureRecognizer();
			unsubscribeTap.SetBinding(TapGestureRecognizer.CommandProperty, "UnsubscribeAllCommand");
			unsubscribeGrid.GestureRecognizers.Add(unsubscribeTap);

			var unsubscribeAllLabel = new Label
			{
				Style = GetStaticResource<Style>("Body1Bold"),
				TextColor = GetStaticResource<Color>("SolvonixCharcoal"),
				Text = AppResources.UnsubscribeAllText
			};
			Grid.SetRow(unsubscribeAllLabel, 0);
			SemanticEffect.SetSemanticInclusion(unsubscribeAllLabel, SemanticInclusion.Exclude);
			unsubscribeGrid.Children.Add(unsubscribeAllLabel);

			var purchaseRelatedEmailLabel = new Label
			{
				VerticalOptions = LayoutOptions.Start,
				Style = GetStaticResource<Style>("Body2"),
				TextColor = GetStaticResource<Color>("SolvonixCharcoal"),
				Margin = new Thickness(0, 3, 0, 0),
				Text = AppResources.PurchaseRelatedEmailText
			};
			Grid.SetRow(purchaseRelatedEmailLabel, 1);
			SemanticEffect.SetSemanticInclusion(purchaseRelatedEmailLabel, SemanticInclusion.Exclude);
			unsubscribeGrid.Children.Add(purchaseRelatedEmailLabel);

			var unsubscribeSwitch = new Switch
			{
				OnColor = GetStaticResource<Color>("SolvonixNavy"),
				ThumbColor = GetStaticResource<Color>("SolvonixWhite"),
				HorizontalOptions = LayoutOptions.End,
				IsEnabled = false,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRowSpan(unsubscribeSwitch, 2);
			Grid.SetColumn(unsubscribeSwitch, 1);
			unsubscribeSwitch.SetBinding(Switch.IsToggledProperty, "IsUnSubscribedAllSettings");
			SemanticEffect.SetSemanticInclusion(unsubscribeSwitch, SemanticInclusion.Exclude);
			unsubscribeGrid.Children.Add(unsubscribeSwitch);

			mainGrid.Children.Add(unsubscribeGrid);

			// Push notifications header
			var pushNotificationsHeader = new Label
			{
				VerticalOptions = LayoutOptions.Start,
				AutomationId = "pushNotificationsHeader",
				Text = AppResources.PushNotificationsText,
				Margin = new Thickness(12, 20, 0, 15),
				Style = GetStaticResource<Style>("Body1Bold"),
				TextColor = GetStaticResource<Color>("SolvonixCharcoal")
			};
			Grid.SetRow(pushNotificationsHeader, 4);
			SemanticEffect.SetDescription(pushNotificationsHeader, AppResources.PushNotificationsText);
			SemanticEffect.SetHint(pushNotificationsHeader, AppResources.HeadingAccessibility);
			mainGrid.Children.Add(pushNotificationsHeader);

			// Push notification toggle
			var pushNotificationGrid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = 20 },
					new RowDefinition { Height = 50 }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = 75 }
				},
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(25, 25, 28, 20),
				AutomationId = "actionTogglePushNotification",
				BackgroundColor = GetStaticResource<Color>("SolvonixWhite")
			};
			Grid.SetRow(pushNotificationGrid, 5);
			SemanticEffect.SetSemanticInclusion(pushNotificationGrid, SemanticInclusion.Include);
			pushNotificationGrid.SetBinding(SemanticEffect.DescriptionProperty, "PushNotificationMenuItem.AccessibilityText");
			var pushNotificationTap = new TapGestureRecognizer();
			pushNotificationTap.SetBinding(TapGestureRecognizer.CommandProperty, "TogglePushNotificationCommand");
			pushNotificationGrid.GestureRecognizers.Add(pushNotificationTap);

			var pushNotificationsTitleLabel = new Label
			{
				Style = GetStaticResource<Style>("Body1Bold"),
				TextColor = GetStaticResource<Color>("SolvonixCharcoal"),
				Text = AppResources.SolvonixPushNotificationsText
			};
			Grid.SetRow(pushNotificationsTitleLabel, 0);
			Grid.SetColumn(pushNotificationsTitleLabel, 0);
			SemanticEffect.SetSemanticInclusion(pushNotificationsTitleLabel, SemanticInclusion.Exclude);
			pushNotificationGrid.Children.Add(pushNotificationsTitleLabel);

			var managePermissionLabel = new Label
			{
				Style = GetStaticResource<Style>("Body2")
			};
			Grid.SetRow(managePermissionLabel, 1);
			Grid.SetColumn(managePermissionLabel, 0);
			SemanticEffect.SetSemanticInclusion(managePermissionLabel, SemanticInclusion.Exclude);

			var htmlTextTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("IsBusy"),
				Value = "false"
			};
			htmlTextTrigger.Setters.Add(new Setter { Property = Label.TextTypeProperty, Value = TextType.Html });
			managePermissionLabel.Triggers.Add(htmlTextTrigger);

			var managePermissionText = new FormattedString();
			managePermissionText.Spans.Add(new Span
			{
				Text = AppResources.ManageNotificationPermissionText,
				TextColor = GetStaticResource<Color>("SolvonixCharcoal")
			});
			managePermissionText.Spans.Add(new Span
			{
				Text = AppResources.PhoneSettingsText,
				TextDecorations = TextDecorations.Underline,
				TextColor = GetStaticResource<Color>("SolvonixNavy"),
				FontSize = 14,
				Style = GetStaticResource<Style>("SpanLinkCircularBoldSize16BlueStyle")
			});
			managePermissionLabel.FormattedText = managePermissionText;
			pushNotificationGrid.Children.Add(managePermissionLabel);

			var pushNotificationSwitchLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.Center,
				Orientation = StackOrientation.Vertical
			};
			Grid.SetRowSpan(pushNotificationSwitchLayout, 2);
			Grid.SetColumn(pushNotificationSwitchLayout, 1);

			var pushNotificationSwitch = new Switch
			{
				OnColor = GetStaticResource<Color>("SolvonixNavy"),
				ThumbColor = GetStaticResource<Color>("SolvonixWhite"),
				HorizontalOptions = LayoutOptions.End,
				IsEnabled = false
			};
			pushNotificationSwitch.SetBinding(Switch.IsToggledProperty, "PushNotificationMenuItem.IsSwitchOn");
			SemanticEffect.SetSemanticInclusion(pushNotificationSwitch, SemanticInclusion.Exclude);
			pushNotificationSwitchLayout.Children.Add(pushNotificationSwitch);

			var switchStatusLabel = new Label
			{
				TextColor = GetStaticResource<Color>("SolvonixBlack"),
				Style = GetStaticResource<Style>("LabelCircularBoldSize14Style"),
				HorizontalOptions = LayoutOptions.End,
				Margin = new Thickness(0, 0, 12, 0)
			};
			switchStatusLabel.SetBinding(Label.TextProperty, new Binding("PushNotificationMenuItem.SwitchStatusText", converter: GetStaticResource<IValueConverter>("UpperCaseConverter")));
			SemanticEffect.SetSemanticInclusion(switchStatusLabel, SemanticInclusion.Exclude);
			pushNotificationSwitchLayout.Children.Add(switchStatusLabel);

			pushNotificationGrid.Children.Add(pushNotificationSwitchLayout);
			mainGrid.Children.Add(pushNotificationGrid);

			var scrollView = new ScrollView
			{
				Style = GetStaticResource<Style>("DefaultScrollViewStyle"),
				Content = mainGrid
			};

			Content = new TemplatedContentView { Content = scrollView };
		}

		private static T GetStaticResource<T>(string key)
		{
			// Reads the app-wide resource dictionary, so a missing key or a value of another type
			// throws while the page is built.
			return (T)Application.Current.Resources[key];
		}
	}
}
