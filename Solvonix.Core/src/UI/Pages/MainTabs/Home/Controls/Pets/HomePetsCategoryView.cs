/*
 * Lays out grouped items in a horizontally scrolling two-row grid. The top row holds one header
 * per group, and each header slides to stay in view while its group scrolls past. The bottom row
 * holds the items, with an optional divider after each group except the final one. The control
 * template supplies the ScrollView and the Grid, and content is built only once the template is
 * applied and the first layout pass has run; after that, any layout or template property change
 * rebuilds everything. Taps set SelectedItem, which runs the command, raises SelectionChanged and
 * moves children into the Selected or Normal visual state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public class HomePetsCategoryView : TemplatedView, IDisposable
    {
        /// <summary>
        /// These template part names are looked up in OnApplyTemplate; if the template lacks them,
        /// the casts or the Scrolled hookup there throw.
        /// </summary>
        const string Part_ScrollView = "PetCategoryScrollView";
        const string Part_MainGrid = "PetCategoryMainGrid";
        bool _disposedValue;
        /// <summary>
        /// True from OnApplyTemplate until Dispose; GenerateContent and OnSelectedItemChanged do
        /// nothing while it is false.
        /// </summary>
        bool _initialized = false;
        /// <summary>
        /// Set by the first LayoutChildren call; GenerateContent also requires it, so property
        /// changes before the first layout build nothing.
        /// </summary>
        bool _layoutRequested = false;
        ScrollView _scrollView;
        Grid _mainGrid;
        /// <summary>
        /// One entry per group header, rebuilt by GenerateContent and read on every Scrolled event
        /// to position the headers.
        /// </summary>
        List<HomePetsCategoryViewHeaderMetadata> _groupHeaders;

        public event EventHandler<HomePetsCategoryViewSelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Measured in item widths: a change scrolls without animation to value × ItemWidth, so 2.5
        /// with ItemWidth 64 scrolls to x = 160.
        /// </summary>
        public static readonly BindableProperty ScrollIndexProperty = BindableProperty.Create(nameof(ScrollIndex),
            typeof(double),
            typeof(HomePetsCategoryView),
            propertyChanged: OnScrollIndexChanged,
            defaultValue: 0d,
            defaultBindingMode: BindingMode.TwoWay);
        public double ScrollIndex
        {
            get => (double)GetValue(ScrollIndexProperty);
            set => SetValue(ScrollIndexProperty, value);
        }

        /// <summary>
        /// This and the other layout and template properties share OnContentPropertyChanged, so
        /// changing any one of them rebuilds every child of the grid.
        /// </summary>
        public static readonly BindableProperty HeaderHeightProperty = BindableProperty.Create(nameof(HeaderHeight),
            typeof(double),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultValue: 40d,
            defaultBindingMode: BindingMode.TwoWay);
        public double HeaderHeight
        {
            get => (double)GetValue(HeaderHeightProperty);
            set => SetValue(HeaderHeightProperty, value);
        }

        public static readonly BindableProperty DividerWidthProperty = BindableProperty.Create(nameof(DividerWidth),
            typeof(double),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultValue: 20d,
            defaultBindingMode: BindingMode.TwoWay);
        public double DividerWidth
        {
            get => (double)GetValue(DividerWidthProperty);
            set => SetValue(DividerWidthProperty, value);
        }

        public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create(nameof(ItemWidth),
            typeof(double),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultValue: 64d,
            defaultBindingMode: BindingMode.TwoWay);
        public double ItemWidth
        {
            get => (double)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }

        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight),
            typeof(double),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultValue: 108d,
            defaultBindingMode: BindingMode.TwoWay);
        public double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        /// <summary>
        /// Outer sequence is the groups and inner sequences are their items; each group becomes one
        /// header plus a run of item columns.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IEnumerable<IEnumerable<object>>),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultBindingMode: BindingMode.TwoWay);
        public IEnumerable<IEnumerable<object>> ItemsSource
        {
            get => (IEnumerable<IEnumerable<object>>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate),
            typeof(DataTemplate),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultBindingMode: BindingMode.TwoWay);
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate),
            typeof(DataTemplate),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultBindingMode: BindingMode.TwoWay);
        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        public static readonly BindableProperty DividerTemplateProperty = BindableProperty.Create(nameof(DividerTemplate),
            typeof(DataTemplate),
            typeof(HomePetsCategoryView),
            propertyChanged: OnContentPropertyChanged,
            defaultBindingMode: BindingMode.TwoWay);
        public DataTemplate DividerTemplate
        {
            get => (DataTemplate)GetValue(DividerTemplateProperty);
            set => SetValue(DividerTemplateProperty, value);
        }

        /// <summary>
        /// Written by taps and pushed out to the binding; OnSelectedItemChanged, not the setter,
        /// drives the command, the event and the visual states.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object),
            typeof(HomePetsCategoryView),
            propertyChanged: OnSelectedItemChanged,
            defaultBindingMode: BindingMode.OneWayToSource);
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public static readonly BindableProperty SelectionChangedCommandProperty = BindableProperty.Create(nameof(SelectionChangedCommand),
            typeof(ICommand),
            typeof(HomePetsCategoryView),
            defaultBindingMode: BindingMode.TwoWay);
        public ICommand SelectionChangedCommand
        {
            get => (ICommand)GetValue(SelectionChangedCommandProperty);
            set => SetValue(SelectionChangedCommandProperty, value);
        }

        public static readonly BindableProperty SelectionChangedCommandParameterProperty = BindableProperty.Create(nameof(SelectionChangedCommandParameter),
            typeof(object),
            typeof(HomePetsCategoryView),
            defaultBindingMode: BindingMode.TwoWay);
        public object SelectionChangedCommandParameter
        {
            get => GetValue(SelectionChangedCommandParameterProperty);
            set => SetValue(SelectionChangedCommandParameterProperty, value);
        }

        public HomePetsCategoryView()
        {
            // Only on Android are the appearing and disappearing handlers attached, so the scroll
            // position is saved and restored only there.
            if (Device.RuntimePlatform == Device.Android)
            {
                this.AttachLifecycleToPage(OnAppearing, OnDisappearing);
            }
        }

        void OnAppearing(object sender, EventArgs eventArgs)
        {
            // After a one-second wait, the saved position (in item widths) is scrolled to on the
            // main thread, e.g. 3 × 64 = x 192.
            Task.Delay(1000)
                .ContinueWith(_ =>
                {
                    var vm = BindingContext as HomePageViewModel;
                    if (vm != null)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            _scrollView?.ScrollToAsync(vm.SubCatsScrollPosition * ItemWidth, 0, false);
                        });
                    }
                });
        }

        void OnDisappearing(object sender, EventArgs eventArgs)
        {
            var vm = BindingContext as HomePageViewModel;
            if (vm != null)
            {
                if (_scrollView != null)
                {
                    // Stores the horizontal offset in item widths, the unit of ScrollIndex.
                    vm.SubCatsScrollPosition = (_scrollView?.ScrollX ?? 0) / ItemWidth;
                }
            }
        }
    
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _groupHeaders = new List<HomePetsCategoryViewHeaderMetadata>();

            _scrollView = (ScrollView)GetTemplateChild(Part_ScrollView);
            _mainGrid = (Grid)GetTemplateChild(Part_MainGrid);

            // Each scroll re-positions the headers through UpdateHeaderOffsets.
            _scrollView.Scrolled += ScrollViewScrolled;

            _initialized = true;
        }

        /// <summary>
        /// Only the first layout pass builds the children from ItemsSource; later rebuilds come from property changes.
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);

            if (_layoutRequested) return;
            // The flag is set before GenerateContent runs because GenerateContent itself returns
            // early while it is still false.
            _layoutRequested = true;

            GenerateContent();
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // This runs before the disposed check, so on Android every Dispose call saves the
                // scroll position, a repeated call included.
                OnDisappearing(null, null);
            }
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Cleared first so that later property or selection changes stop before
                    // reaching the fields that are nulled below.
                    _initialized = false;
                    _scrollView.Scrolled -= ScrollViewScrolled;

                    ClearTapGestureRecognizers();

                    _mainGrid?.Children.Clear();
                    _groupHeaders.Clear();

                    _mainGrid = null;
                    _scrollView = null;
                    _groupHeaders = null;

                    this.DetachLifecycleFromPage(OnAppearing, OnDisappearing);
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static void OnScrollIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as HomePetsCategoryView;

            // The scroll is posted to the main thread; _scrollView is null before the template is
            // applied and after Dispose, and then nothing scrolls.
            Device.BeginInvokeOnMainThread(() =>
            {
                view._scrollView?.ScrollToAsync(((double)newValue) * view.ItemWidth, 0, false);
            });
        }

        static void OnContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as HomePetsCategoryView)?.GenerateContent();
        }

        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Tapping the item that is already selected sets an equal value, so no command, event
            // or state change follows.
            if (Equals(oldValue, newValue)) return;

            var view = bindable as HomePetsCategoryView;

            if (!view._initialized) return;

            // The order is command, then event with (new, old), then visual states; the command
            // gets SelectionChangedCommandParameter, not the item.
            var cmd = view.SelectionChangedCommand;
            if (cmd != null && cmd.CanExecute(view.SelectionChangedCommandParameter))
                cmd.Execute(view.SelectionChangedCommandParameter);

            view?.SelectionChanged?.Invoke(view, new HomePetsCategoryViewSelectionChangedEventArgs(newValue, oldValue));

            view?.SetSelectionState(newValue);
        }

        void ScrollViewScrolled(object sender, ScrolledEventArgs e) => UpdateHeaderOffsets(e.ScrollX);

        /// <summary>
        /// The tapped view's BindingContext is the item GenerateContent built it for, so the item
        /// itself becomes SelectedItem.
        /// </summary>
        void Tapped(object sender, EventArgs e) => SelectedItem = (sender as BindableObject)?.BindingContext;

        void ClearTapGestureRecognizers()
        {
            // This clears every recognizer on those children, including any that came from a
            // header or divider template.
            var tapViews = _mainGrid?.Children.Where(i => i.GestureRecognizers.Count() > 0);

            foreach (var view in tapViews)
            {
                view.GestureRecognizers.Clear();
            }
        }

        void SetSelectionState(object selectedItem)
        {
            foreach (var child in _mainGrid?.Children)
            {
                // The == operator on object compares references, so only the very instance that
                // was selected matches; headers and dividers fall to Normal.
                if (selectedItem != null && child.BindingContext == selectedItem)
                    VisualStateManager.GoToState(child, "Selected");
                else
                    VisualStateManager.GoToState(child, "Normal");
            }
        }

        /// <summary>
        /// Keeps each header at the visible left edge while its group scrolls by. With RangeStartX
        /// 212 and MaxTranslateX 102, scrollX 250 gives 38, scrollX 100 gives 0, and scrollX 400
        /// gives 102.
        /// </summary>
        void UpdateHeaderOffsets(double scrollX = 0)
        {
            foreach (var header in _groupHeaders)
            {
                if (header.VisualElement.TryGetTarget(out VisualElement headerView))
                {
                    var translateX = scrollX - header.RangeStartX;
                    var maxTranslateX = header.MaxTranslateX;
                    if (translateX <= 0 || translateX >= maxTranslateX)
                        translateX = translateX <= 0 ? 0 : maxTranslateX;

                    // The TranslationX write is skipped when the value is unchanged; headers whose
                    // view was collected are left alone.
                    if (headerView.TranslationX != translateX)
                        headerView.TranslationX = translateX;
                }
            }
        }

        View GetViewFromDataTemplate(DataTemplate dataTemplate, object bindingContext = null)
        {
            // With no template, the text comes from binding to the context itself.
            if (dataTemplate == null)
            {
                var label = new Label { BindingContext = bindingContext };
                label.SetBinding(Label.TextProperty, ".");
                return label;
            }

            // A selector picks a template per bound object; a plain template's content is created
            // directly.
            var selector = dataTemplate as DataTemplateSelector;
            object content = selector != null
                ? ((ElementTemplate)selector.SelectTemplate(bindingContext, this)).CreateContent()
                : ((ElementTemplate)dataTemplate).CreateContent();

            // The content is either a View or a ViewCell whose View is taken; BindingContext is
            // set after creation.
            var view = content is View ? (View)content : ((ViewCell)content).View;
            view.BindingContext = bindingContext;

            return view;
        }

        void GenerateContent()
        {
            if (!_initialized || !_layoutRequested) return;
            // All three of ItemsSource, ItemTemplate and HeaderTemplate are required;
            // DividerTemplate is optional.
            if (ItemsSource == null || ItemTemplate == null || HeaderTemplate == null) return;

            // Recognizers are cleared before the children, because clearing needs the old
            // children, which detaches the Tapped handlers.
            ClearTapGestureRecognizers();
            _groupHeaders.Clear();
            _mainGrid.Children.Clear();
            _mainGrid.RowDefinitions.Clear();
            _mainGrid.ColumnDefinitions.Clear();

            // Row 0 holds the headers and row 1 the items and dividers.
            _mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(HeaderHeight, GridUnitType.Absolute) });
            _mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(ItemHeight, GridUnitType.Absolute) });

            var divHasValue = DividerTemplate != null;
            var lastGroup = ItemsSource.LastOrDefault();
            var columnIndex = 0;
            var headerIndex = 0;
            var runningTotalOfWidth = (double)0;

            // With a divider and groups of 3 and 2 items, columns 0–2 are items, column 3 is the
            // divider and columns 4–5 are items. Header 1 sits at column 0 spanning 4 with
            // RangeStartX 0; header 2 sits at column 4 spanning 2 with RangeStartX 212 (3 × 64 +
            // 20).
            foreach (var group in ItemsSource)
            {
                var groupWidth = (double)0;

                foreach (var item in group)
                {
                    _mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(ItemWidth, GridUnitType.Absolute) });

                    var viewFromTemplate = GetViewFromDataTemplate(ItemTemplate, item);

                    // Recognizers that came with the template are dropped so that Tapped is the
                    // only one.
                    viewFromTemplate.GestureRecognizers.Clear();

                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += Tapped;
                    viewFromTemplate.GestureRecognizers.Add(tapGestureRecognizer);

                    Grid.SetColumn(viewFromTemplate, columnIndex++);
                    Grid.SetRow(viewFromTemplate, 1);

                    _mainGrid.Children.Add(viewFromTemplate);

                    groupWidth += ItemWidth;
                }

                // This is a reference comparison with the group returned by LastOrDefault, so
                // ItemsSource must yield the same group instances when enumerated again.
                var isFirstGroup = group == lastGroup;
                if (divHasValue && !isFirstGroup)
                {
                    _mainGrid.ColumnDefinitions.Add(new ColumnDefinition
                    {
                        Width = new GridLength(DividerWidth, GridUnitType.Absolute),
                    });

                    var viewFromTemplate = GetViewFromDataTemplate(DividerTemplate, group);

                    Grid.SetColumn(viewFromTemplate, columnIndex++);
                    Grid.SetRow(viewFromTemplate, 1);

                    _mainGrid.Children.Add(viewFromTemplate);

                    groupWidth += DividerWidth;
                }

                var headerView = GetViewFromDataTemplate(HeaderTemplate, group);
                // An empty group adds no columns but its header still spans one column.
                var columnSpan = group.Count() >= 1
                    ? group.Count()
                    : 1;

                Grid.SetColumn(headerView, headerIndex);
                Grid.SetColumnSpan(headerView, !isFirstGroup && divHasValue
                    ? columnSpan + 1
                    : columnSpan);
                Grid.SetRow(headerView, 0);

                _mainGrid.Children.Add(headerView);

                // With 3 items, a divider of 20 and ItemWidth 64, RangeEndX is 3 × 64 + 10 = 202,
                // half the divider past the items, and MaxTranslateX subtracts the header's width
                // from that.
                var header = new HomePetsCategoryViewHeaderMetadata
                {
                    RangeStartX = runningTotalOfWidth,
                    RangeEndX = divHasValue && !isFirstGroup
                        ? (columnSpan * ItemWidth) + (DividerWidth / 2)
                        : columnSpan * ItemWidth,
                    VisualElement = new WeakReference<VisualElement>(headerView)
                };

                _groupHeaders.Add(header);

                runningTotalOfWidth += groupWidth;
                // The next header starts right after this group's items and divider.
                headerIndex = columnIndex;
            }

            // The views are rebuilt without states, so the current selection is applied again.
            if (SelectedItem != null)
                SetSelectionState(SelectedItem);
        }
    }
}
