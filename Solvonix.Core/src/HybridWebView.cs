/*
 * Defines three WebView subclasses and a divider line for XAML layouts. Each web view adds a
 * one-way string property for a page address and a two-way IsBusy flag, so a view model can push
 * an address in and have IsBusy flow back through the binding. The address properties only store
 * the string; nothing here assigns it to the inherited Source, so they load nothing on their own.
 * The two-way IsBusy bindings and the change callbacks are what tie the controls to their bound
 * view models. Underline is a plain styled BoxView with no bindable state.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
	public class GroomingWebView : WebView
	{
		/// <summary>
		/// One-way and defaulting to null, so the control only receives the address from its
		/// binding and an unbound control holds null.
		/// </summary>
		public static readonly BindableProperty GroomingUrlProperty =
			BindableProperty.Create(
				propertyName: nameof(GroomingUrl),
				returnType: typeof(string),
				declaringType: typeof(GroomingWebView),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.OneWay);

		public string GroomingUrl
		{
			get => (string)GetValue(GroomingUrlProperty);
			set => SetValue(GroomingUrlProperty, value);
		}

		/// <summary>
		/// Runs after IsBusy changes and assigns the value the property already holds back to it.
		/// </summary>
		static void HandleIsBusyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((GroomingWebView)bindable).IsBusy = (bool)newValue;
		}

		/// <summary>
		/// Two-way mode lets a change made on the control flow back to the bound view-model
		/// property as well as the other way.
		/// </summary>
		public static readonly BindableProperty IsBusyProperty =
			BindableProperty.Create(
				propertyName: nameof(IsBusy),
				returnType: typeof(bool),
				declaringType: typeof(GroomingWebView),
				defaultValue: default(bool),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: HandleIsBusyPropertyChanged);

		public bool IsBusy
		{
			get => (bool)GetValue(IsBusyProperty);
			set => SetValue(IsBusyProperty, value);
		}
	}

	public class MembershipWebView : WebView
	{
		/// <summary>
		/// Same one-way, null-default address property as GroomingUrlProperty, kept separately for
		/// membership pages.
		/// </summary>
		public static readonly BindableProperty VitalMembershipUrlProperty =
			BindableProperty.Create(
				propertyName: nameof(VitalMembershipUrl),
				returnType: typeof(string),
				declaringType: typeof(MembershipWebView),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.OneWay);

		public string VitalMembershipUrl
		{
			get => (string)GetValue(VitalMembershipUrlProperty);
			set => SetValue(VitalMembershipUrlProperty, value);
		}

		static void HandleIsBusyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((MembershipWebView)bindable).IsBusy = (bool)newValue;
		}

		public static readonly BindableProperty IsBusyProperty =
			BindableProperty.Create(
				propertyName: nameof(IsBusy),
				returnType: typeof(bool),
				declaringType: typeof(MembershipWebView),
				defaultValue: default(bool),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: HandleIsBusyPropertyChanged);

		public bool IsBusy
		{
			get => (bool)GetValue(IsBusyProperty);
			set => SetValue(IsBusyProperty, value);
		}
	}

	public class OnlineGroomingAppointmentsWebView : WebView
	{
		/// <summary>
		/// Copies the new address back into the same property, so the property ends up with the
		/// value it was just given.
		/// </summary>
		static void HandleGroomingAppointmentsUrlPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((OnlineGroomingAppointmentsWebView)bindable).GroomingAppointmentsUrl = (string)newValue;
		}

		/// <summary>
		/// Unlike the other address properties, this one registers a change callback.
		/// </summary>
		public static readonly BindableProperty GroomingAppointmentsUrlProperty =
			BindableProperty.Create(
				propertyName: nameof(GroomingAppointmentsUrl),
				returnType: typeof(string),
				declaringType: typeof(OnlineGroomingAppointmentsWebView),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: HandleGroomingAppointmentsUrlPropertyChanged);

		public string GroomingAppointmentsUrl
		{
			get => (string)GetValue(GroomingAppointmentsUrlProperty);
			set => SetValue(GroomingAppointmentsUrlProperty, value);
		}

		static void HandleIsBusyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((OnlineGroomingAppointmentsWebView)bindable).IsBusy = (bool)newValue;
		}

		public static readonly BindableProperty IsBusyProperty =
			BindableProperty.Create(
				propertyName: nameof(IsBusy),
				returnType: typeof(bool),
				declaringType: typeof(OnlineGroomingAppointmentsWebView),
				defaultValue: default(bool),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: HandleIsBusyPropertyChanged);

		public bool IsBusy
		{
			get => (bool)GetValue(IsBusyProperty);
			set => SetValue(IsBusyProperty, value);
		}
	}

	/// <summary>
	/// Horizontal divider: 1 unit tall, light grey (#d4d4d4), stretched to the full width and
	/// pinned to the bottom of the space it is given.
	/// </summary>
	public class Underline: BoxView
	{
		public Underline() {
			this.Color = Color.FromHex("#d4d4d4");
			this.HeightRequest = 1;
			this.HorizontalOptions = LayoutOptions.FillAndExpand;
			this.VerticalOptions = LayoutOptions.End;
		}
	}
}
