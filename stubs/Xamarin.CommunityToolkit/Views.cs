// Stand-in for Xamarin.CommunityToolkit.UI.Views, .Converters and .Behaviors (not served): plain Forms views, working converters and event-to-command behavior.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class SemanticOrderView : ContentView
    {
        public static readonly BindableProperty ViewOrderProperty =
            BindableProperty.Create(nameof(ViewOrder), typeof(IEnumerable<View>), typeof(SemanticOrderView), new View[0]);

        public IEnumerable<View> ViewOrder
        {
            get => (IEnumerable<View>)GetValue(ViewOrderProperty);
            set => SetValue(ViewOrderProperty, value);
        }
    }

    /// <summary>
    /// A plain content view here, unlike the toolkit Expander: tapping the header never toggles
    /// IsExpanded or runs Command, and the content shows whether expanded or not.
    /// </summary>
    public class Expander : ContentView
    {
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander));
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Expander));

        public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        /// <summary>
        /// Anything but true, null included, gives true here, unlike the toolkit, which throws
        /// ArgumentException for a non-boolean value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    public class IsNullOrEmptyConverter : IValueConverter
    {
        internal static bool IsEmpty(object value) => value switch
        {
            null => true,
            string s => string.IsNullOrEmpty(s),
            IEnumerable e => !e.GetEnumerator().MoveNext(),
            _ => false
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsEmpty(value);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !IsNullOrEmptyConverter.IsEmpty(value);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        EventInfo eventInfo;
        Delegate handler;
        View view;

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnContextChanged;
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName ?? "") ?? throw new ArgumentException($"No event {EventName} on {bindable.GetType().Name}");
            var raise = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            handler = raise.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(bindable, handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            eventInfo?.RemoveEventHandler(bindable, handler);
            bindable.BindingContextChanged -= OnContextChanged;
            view = null;
            base.OnDetachingFrom(bindable);
        }

        void OnContextChanged(object sender, EventArgs e) => BindingContext = view?.BindingContext;

        void OnEvent(object sender, object eventArgs)
        {
            if (Command?.CanExecute(eventArgs) == true) Command.Execute(eventArgs);
        }
    }
}
