/*
 * Defines a Xamarin.Forms content view, with its layout in compiled XAML, that is set up through
 * four bindable properties: a product collection, a title, a title-visibility flag and a selection
 * command. Each CLR property wraps GetValue and SetValue on its static BindableProperty, so values
 * set by bindings and by code share one store.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Solvonix.Core.UI.Entities.Models.Shop;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListingsSliderView : ContentView
    {
        /// <summary>
        /// No default value is given, so Products, Title and ProductSelectedCommand read as null
        /// until they are set or bound.
        /// </summary>
        public static readonly BindableProperty ProductsProperty = BindableProperty.Create(nameof(Products), typeof(ObservableCollection<RecommendedProductDisplayModel>), typeof(ProductListingsSliderView));
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ProductListingsSliderView));
        public static readonly BindableProperty ProductSelectedCommandProperty = BindableProperty.Create(nameof(ProductSelectedCommand), typeof(ICommand), typeof(ProductListingsSliderView));
        /// <summary>
        /// Defaults to true, so the title shows unless a binding or caller sets false.
        /// </summary>
        public static readonly BindableProperty IsTitleVisibleProperty = BindableProperty.Create(nameof(IsTitleVisible), typeof(bool), typeof(ProductListingsSliderView), true);

        public ProductListingsSliderView()
        {
            // Builds the child elements declared in the XAML.
            InitializeComponent();
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsTitleVisible
        {
            get => (bool) GetValue(IsTitleVisibleProperty);
            set => SetValue(IsTitleVisibleProperty, value);
        }

        public ObservableCollection<RecommendedProductDisplayModel> Products
        {
            get => (ObservableCollection<RecommendedProductDisplayModel>) GetValue(ProductsProperty);
            set => SetValue(ProductsProperty, value);
        }

        public ICommand ProductSelectedCommand
        {
            get => (ICommand) GetValue(ProductSelectedCommandProperty);
            set => SetValue(ProductSelectedCommandProperty, value);
        }
    }
}
