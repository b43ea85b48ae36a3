using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// A row of tab buttons (TabButtonsSource) of which one is selected: the selected one is drawn in
    /// SecondaryColor on PrimaryColor text, the others the other way round. Tapping a tab selects it
    /// and raises SelectedTabIndexChanged.
    /// </summary>
    public class SegmentedControl : ContentView
    {
        /// <summary>
        /// Only assigning a new list rebuilds the tabs. Changing items inside the same list is not
        /// tracked.
        /// </summary>
        public static readonly BindableProperty TabButtonsSourceProperty = BindableProperty.Create(
            nameof(TabButtonsSource), typeof(IList<string>), typeof(SegmentedControl), null, propertyChanged: (b, o, n) => ((SegmentedControl)b).BuildTabs());

        public static readonly BindableProperty PrimaryColorProperty = BindableProperty.Create(
            nameof(PrimaryColor), typeof(Color), typeof(SegmentedControl), Color.White, propertyChanged: (b, o, n) => ((SegmentedControl)b).UpdateColors());

        public static readonly BindableProperty SecondaryColorProperty = BindableProperty.Create(
            nameof(SecondaryColor), typeof(Color), typeof(SegmentedControl), Color.Black, propertyChanged: (b, o, n) => ((SegmentedControl)b).UpdateColors());

        /// <summary>
        /// TwoWay, so a tab tap writes the index back to a bound source.
        /// </summary>
        public static readonly BindableProperty SelectedTabIndexProperty = BindableProperty.Create(
            nameof(SelectedTabIndex), typeof(int), typeof(SegmentedControl), 0, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SegmentedControl)b).OnSelectedTabIndexChanged((int)n));

        readonly StackLayout _tabs = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

        public SegmentedControl()
        {
            Content = _tabs;
        }

        public event EventHandler<SelectedTabIndexEventArgs> SelectedTabIndexChanged;

        public IList<string> TabButtonsSource
        {
            get => (IList<string>)GetValue(TabButtonsSourceProperty);
            set => SetValue(TabButtonsSourceProperty, value);
        }

        public Color PrimaryColor
        {
            get => (Color)GetValue(PrimaryColorProperty);
            set => SetValue(PrimaryColorProperty, value);
        }

        public Color SecondaryColor
        {
            get => (Color)GetValue(SecondaryColorProperty);
            set => SetValue(SecondaryColorProperty, value);
        }

        public int SelectedTabIndex
        {
            get => (int)GetValue(SelectedTabIndexProperty);
            set => SetValue(SelectedTabIndexProperty, value);
        }

        void BuildTabs()
        {
            // Old buttons are dropped along with their handlers. SelectedTabIndex is kept and may
            // point past the new list.
            _tabs.Children.Clear();
            var titles = TabButtonsSource ?? new List<string>();
            for (var i = 0; i < titles.Count; i++)
            {
                // The for variable is shared across iterations. Without this copy every handler
                // would set titles.Count.
                var index = i;
                var button = new Button { Text = titles[i], HorizontalOptions = LayoutOptions.FillAndExpand };
                // Tapping the tab that is already selected sets an equal value, which fires no
                // change and raises no event.
                button.Clicked += (s, e) => SelectedTabIndex = index;
                _tabs.Children.Add(button);
            }
            // New buttons are colored only once all of them have been added.
            UpdateColors();
        }

        void UpdateColors()
        {
            for (var i = 0; i < _tabs.Children.Count; i++)
            {
                var button = (Button)_tabs.Children[i];
                // An index out of range, such as -1 or Count, leaves every tab drawn unselected.
                var selected = i == SelectedTabIndex;
                button.BackgroundColor = selected ? SecondaryColor : PrimaryColor;
                button.TextColor = selected ? PrimaryColor : SecondaryColor;
            }
        }

        void OnSelectedTabIndexChanged(int index)
        {
            UpdateColors();
            // Raised after the colors update, and for changes made in code or by binding as well
            // as taps.
            SelectedTabIndexChanged?.Invoke(this, new SelectedTabIndexEventArgs(index));
        }
    }
}
