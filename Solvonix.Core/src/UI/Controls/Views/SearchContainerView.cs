using System.Windows.Input;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Controls.Views
{
    /// <summary>
    /// A search field: the typed text is two-way bound to SearchText, and the search key runs
    /// SearchCommand.
    /// </summary>
    public class SearchContainerView : ContentView
    {
        /// <summary>
        /// Two-way by default, so a page binding to SearchText gets the typed text back without
        /// naming a mode.
        /// </summary>
        public static readonly BindableProperty SearchTextProperty = BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchContainerView), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(SearchContainerView));
        public static readonly BindableProperty SearchCommandProperty = BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(SearchContainerView));
        public static readonly BindableProperty SearchFieldAccessibilityTextProperty = BindableProperty.Create(nameof(SearchFieldAccessibilityText), typeof(string), typeof(SearchContainerView));

        public SearchContainerView()
        {
            var searchBar = new SearchBar();
            // Each binding uses this view as its source, not the inherited BindingContext, so the
            // inner bar always follows this view's own properties.
            searchBar.SetBinding(SearchBar.TextProperty, new Binding(nameof(SearchText), BindingMode.TwoWay, source: this));
            searchBar.SetBinding(SearchBar.PlaceholderProperty, new Binding(nameof(PlaceHolderText), source: this));
            // The search key on the bar runs whatever command SearchCommand holds at that moment.
            searchBar.SetBinding(SearchBar.SearchCommandProperty, new Binding(nameof(SearchCommand), source: this));
            searchBar.SetBinding(AutomationProperties.NameProperty, new Binding(nameof(SearchFieldAccessibilityText), source: this));
            Content = searchBar;
        }

        public string SearchText { get => (string)GetValue(SearchTextProperty); set => SetValue(SearchTextProperty, value); }
        public string PlaceHolderText { get => (string)GetValue(PlaceHolderTextProperty); set => SetValue(PlaceHolderTextProperty, value); }
        public ICommand SearchCommand { get => (ICommand)GetValue(SearchCommandProperty); set => SetValue(SearchCommandProperty, value); }
        public string SearchFieldAccessibilityText { get => (string)GetValue(SearchFieldAccessibilityTextProperty); set => SetValue(SearchFieldAccessibilityTextProperty, value); }
    }
}
