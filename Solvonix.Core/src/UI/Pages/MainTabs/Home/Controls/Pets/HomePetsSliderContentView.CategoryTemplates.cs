/*
 * Builds two data templates for a pet category slider: a horizontal scroll strip wrapping an empty
 * grid, and a name label bound to a `HomePetsSubCategoryGroupDisplayModel`. Colors and styles come
 * from `GetStaticResource`, which checks this view's resources before the application's.
 */
using Solvonix.Core.UI.Entities.Models.Home;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("UI/Pages/MainTabs/Home/Controls/Pets/HomePetsSliderContentView.xaml")]
    public partial class HomePetsSliderContentView : ContentView
    {
        public HomePetsSliderContentView()
        {
            InitializeComponent();
        }

        private DataTemplate CreatePetCategoryScrollViewTemplate()
        {
            // The factory runs once per created item, so each item gets its own scroll view, grid
            // and name scope.
            return new DataTemplate(() =>
            {
                var mainGrid = new Grid
                {
                    StyleId = "PetCategoryMainGrid",
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };

                var scrollView = new ScrollView
                {
                    StyleId = "PetCategoryScrollView",
                    Orientation = ScrollOrientation.Horizontal,
                    AutomationId = "categoryScrollView",
                    VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                    Content = mainGrid
                };

                // Each instance gets a fresh name scope, so the same two names can be registered
                // in every item without clashing.
                var nameScope = new NameScope();
                NameScope.SetNameScope(scrollView, nameScope);
                ((INameScope)nameScope).RegisterName("PetCategoryScrollView", scrollView);
                ((INameScope)nameScope).RegisterName("PetCategoryMainGrid", mainGrid);

                // Keeps the scroll container out of the semantic tree that the toolkit's semantic
                // effect controls.
                scrollView.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);

                return scrollView;
            });
        }

        private DataTemplate CreatePetCategoryNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var nameLabel = new Label();

                // These bindings resolve against the item's `BindingContext`, and `nameof` keeps
                // each path matched to the model's property names.
                nameLabel.SetBinding(Label.TextProperty, nameof(HomePetsSubCategoryGroupDisplayModel.Name));
                // The resource is looked up again for every label created, and the cast fails if
                // the key holds something other than a `Color`.
                nameLabel.TextColor = (Color)GetStaticResource("SolvonixWhite");
                nameLabel.SetBinding(Label.PaddingProperty, nameof(HomePetsSubCategoryGroupDisplayModel.Padding));
                nameLabel.Margin = new Thickness(10, 0, 0, 6);
                AutomationProperties.SetIsInAccessibleTree(nameLabel, false);
                nameLabel.AutomationId = "categoryNameLabel";
                nameLabel.SetBinding(SemanticEffect.DescriptionProperty, nameof(HomePetsSubCategoryGroupDisplayModel.NameReaderText));
                nameLabel.Style = (Style)GetStaticResource("LabelCircularBoldSize10Style");
                // The name shows in upper case whatever the bound `Name` casing is.
                nameLabel.TextTransform = TextTransform.Uppercase;
                nameLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                nameLabel.VerticalOptions = LayoutOptions.CenterAndExpand;

                return nameLabel;
            });
        }

        /// <summary>
        /// Looks in this view's own dictionary first, so a local key overrides an application-wide
        /// key of the same name.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // When the key is absent locally, the application dictionary's indexer is used, and it
            // throws if the key is missing there too.
            return Application.Current.Resources[key];
        }
    }
}
