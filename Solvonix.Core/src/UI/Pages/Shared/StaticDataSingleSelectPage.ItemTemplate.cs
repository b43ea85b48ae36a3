/*
 * Builds, in code rather than XAML, the cell template for a single-select list: each item becomes
 * a grid with a 60-unit content row and a 1-unit divider row. LoadDataTemplate creates the grid,
 * gives it its own name scope and wires its accessibility; BuildRowOne and BuildRowTwo then add
 * children to that same grid. Visual states swap label text colours and the grid background
 * between Normal and Selected, finding their targets by the names BuildRowOne registers in the
 * grid's scope. An item's IsRightAligned value picks either the icon-and-title layout with a
 * divider or a full-width text layout.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Solvonix.Core.UI.Pages.Shared
{
    public partial class StaticDataSingleSelectPage : BaseAppPage<StaticDataSingleSelectPageViewModel>
    {
        /// <summary>
        /// The factory lambda runs for each realised item, so every item gets its own grid, name
        /// scope, bindings and visual state objects rather than sharing them.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // Star widths 0.6 and 3 split the width 0.6/3.6, so the icon column takes about
                // 17% and the text column about 83%.
                Grid itemGrid = new Grid
                {
                    StyleId = "DataGrid",
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = 60 },
                        new RowDefinition { Height = 1 }
                    },
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }
                    }
                };
                // A fresh scope per grid lets each item register the same names, such as
                // "TitleLabel", without colliding with other items. Setter TargetName values are
                // resolved in this scope.
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(itemGrid, nameScope);
                // The grid registers itself so the "DataGrid" setters below can change its own
                // background colour.
                nameScope.RegisterName("DataGrid", itemGrid);

                // The grid stays in the accessibility tree while the image and every label are
                // taken out of it, so a screen reader announces the row as one element, described
                // by the item's AccessibilityText.
                itemGrid.SetBinding(SemanticEffect.DescriptionProperty, nameof(StaticDataSingleSelectDisplayModel.AccessibilityText),
                    BindingMode.OneWay);
                AutomationProperties.SetIsInAccessibleTree(itemGrid, true);
                SemanticEffect.SetHint(itemGrid, AppResources.ButtonActionAccessibilityText);

                // The groups are built here but attached only at the end, once every target name
                // exists.
                VisualStateGroupList groups = new VisualStateGroupList();

                {
                    // "CommonStates" with "Selected" and "Normal" are the state names the Forms
                    // visual state manager applies to an item when its selection changes.
                    var userAccountGroups = new VisualStateGroup { Name = "CommonStates" };
                    var userAccountStateSelected = new VisualState { Name = "Selected" };

                    // Selected makes all four labels white on a navy grid. Each colour comes from
                    // the application resource dictionary by key, so a missing key throws when an
                    // item is created, not at build time.
                    var setter = new Setter { TargetName = "TitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"] };
                    userAccountStateSelected.Setters.Add(setter);

                    setter = new Setter { TargetName = "SubTitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"] };
                    userAccountStateSelected.Setters.Add(setter);

                    setter = new Setter { TargetName = "SecondaryTitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"] };
                    userAccountStateSelected.Setters.Add(setter);

                    setter = new Setter { TargetName = "SecondarySubTitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"] };
                    userAccountStateSelected.Setters.Add(setter);

                    setter = new Setter { TargetName = "DataGrid", Property = View.BackgroundColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixNavy"] };
                    userAccountStateSelected.Setters.Add(setter);

                    userAccountGroups.States.Add(userAccountStateSelected);

                    // Normal sets the same five targets and properties as Selected, to charcoal
                    // labels on a white grid, so deselecting an item restores every property that
                    // selection changed.
                    var userAccountStateNormal = new VisualState { Name = "Normal" };

                    setter = new Setter { TargetName = "TitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixCharcoal"] };
                    userAccountStateNormal.Setters.Add(setter);

                    setter = new Setter { TargetName = "SubTitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixCharcoal"] };
                    userAccountStateNormal.Setters.Add(setter);

                    setter = new Setter { TargetName = "SecondaryTitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixCharcoal"] };
                    userAccountStateNormal.Setters.Add(setter);

                    setter = new Setter { TargetName = "SecondarySubTitleLabel", Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixCharcoal"] };
                    userAccountStateNormal.Setters.Add(setter);

                    setter = new Setter { TargetName = "DataGrid", Property = View.BackgroundColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"] };
                    userAccountStateNormal.Setters.Add(setter);

                    userAccountGroups.States.Add(userAccountStateNormal);

                    groups.Add(userAccountGroups);
                }

                // BuildRowOne reads the name scope attached above, so it must run after the
                // SetNameScope call.
                BuildRowOne(itemGrid);

                BuildRowTwo(itemGrid);

                // Setting the groups applies the Normal state at once, so they are set only after
                // BuildRowOne has registered every name its setters target.
                itemGrid.SetValue(VisualStateManager.VisualStateGroupsProperty, groups);

                return itemGrid;
            });
        }

        /// <summary>
        /// Adds three views to row 0: an icon in column 0, a title stack in column 1, and a stack
        /// spanning both columns. IsRightAligned true shows only the spanning stack; false shows
        /// the icon and title stack, so exactly one layout is visible for a given value.
        /// </summary>
        void BuildRowOne(Grid parentGrid)
        {
            INameScope nameScope = NameScope.GetNameScope(parentGrid);

            SvgCachedImage image = new SvgCachedImage
            {
                WidthRequest = 20,
                HeightRequest = 20,
                Margin = new Thickness(5),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            image.SetBinding(SvgCachedImage.SourceProperty, nameof(StaticDataSingleSelectDisplayModel.Icon),
                BindingMode.OneWay);
            // The automation name is built from CurrentItemIndex, so index 3 yields
            // "list_selection_image3". CurrentItemIndex and IsRightAligned are bound by string
            // literal, so renaming those properties is not caught at compile time.
            image.SetBinding(AutomationProperties.NameProperty, new Binding("CurrentItemIndex", mode: BindingMode.OneWay, stringFormat: "list_selection_image{0}"));
            AutomationProperties.SetIsInAccessibleTree(image, false);
            // The inverted converter hides the icon when IsRightAligned is true, the complement of
            // the spanning stack's plain binding.
            image.SetBinding(IsVisibleProperty, new Binding("IsRightAligned", mode: BindingMode.OneWay, converter:
                (IValueConverter)Application.Current.Resources["InvertedBoolConverter"]));
            parentGrid.Children.Add(image);


            // Title stack
            StackLayout titleStack = new StackLayout();
            // No row is set, so the stack stays in row 0 next to the icon.
            titleStack.SetValue(Grid.ColumnProperty, 1);
            titleStack.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            titleStack.SetBinding(IsVisibleProperty, new Binding("IsRightAligned", mode: BindingMode.OneWay, converter:
                (IValueConverter)Application.Current.Resources["InvertedBoolConverter"]));

            Label titleLabel = new Label
            { 
                StyleId = "TitleLabel",
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize18Style"],
            };
            // This name must match the TargetName in both visual states exactly; a mismatch leaves
            // the label's colour unchanged on selection.
            nameScope.RegisterName("TitleLabel", titleLabel);
            titleLabel.SetBinding(Label.TextProperty, nameof(StaticDataSingleSelectDisplayModel.Title),
                BindingMode.OneWay);
            titleLabel.SetBinding(AutomationProperties.NameProperty, new Binding("CurrentItemIndex", mode: BindingMode.OneWay, stringFormat: "list_selection_title_text{0}"));
            // Visibility is derived from Title through the converter under the
            // "EmptyStringToBoolConverter" key, so the stack can collapse to one label.
            titleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(StaticDataSingleSelectDisplayModel.Title), mode: BindingMode.OneWay, converter: (IValueConverter)Application.Current.Resources["EmptyStringToBoolConverter"]));
            AutomationProperties.SetIsInAccessibleTree(titleLabel, false);
            titleStack.Children.Add(titleLabel);

            Label subTitleLabel = new Label
            {
                StyleId = "SubTitleLabel",
                Style = (Style)Application.Current.Resources["Body1"],
            };
            // Registered alongside TitleLabel so both receive the selected and normal text
            // colours.
            nameScope.RegisterName("SubTitleLabel", subTitleLabel);
            subTitleLabel.SetBinding(Label.TextProperty, nameof(StaticDataSingleSelectDisplayModel.Subtitle),
                BindingMode.OneWay);
            subTitleLabel.SetBinding(AutomationProperties.NameProperty, new Binding("CurrentItemIndex", mode: BindingMode.OneWay, stringFormat: "list_selection_subtitle_text{0}"));
            subTitleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(StaticDataSingleSelectDisplayModel.Subtitle), mode: BindingMode.OneWay, converter: (IValueConverter)Application.Current.Resources["EmptyStringToBoolConverter"]));
            AutomationProperties.SetIsInAccessibleTree(subTitleLabel, false);
            titleStack.Children.Add(subTitleLabel);

            parentGrid.Children.Add(titleStack);

            // Right aligned title and subtitle section
            StackLayout rightAlignedStack = new StackLayout();
            // Starting in column 0 and spanning both columns lets the text use the full row width;
            // the 16-unit left padding stands in for the icon column's space.
            rightAlignedStack.SetValue(Grid.ColumnProperty, 0);
            rightAlignedStack.SetValue(Grid.ColumnSpanProperty, 2);
            rightAlignedStack.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            // Bound without a converter, so this stack shows exactly when the image and title
            // stack are hidden.
            rightAlignedStack.SetBinding(IsVisibleProperty, new Binding("IsRightAligned", mode: BindingMode.OneWay));
            rightAlignedStack.SetValue(Layout.PaddingProperty, new Thickness(16, 0, 0, 0));

            Label rightTitleLabel = new Label
            {
                StyleId = "SecondaryTitleLabel",
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize18Style"],
            };
            // Distinct names let the state setters reach these labels too; both label pairs get
            // coloured even though only one pair is visible.
            nameScope.RegisterName("SecondaryTitleLabel", rightTitleLabel);
            rightTitleLabel.SetBinding(Label.TextProperty, nameof(StaticDataSingleSelectDisplayModel.Title),
                BindingMode.OneWay);
            // Uses the same automation name format as titleLabel, so both layouts yield identical
            // names for an index; only one is visible at a time.
            rightTitleLabel.SetBinding(AutomationProperties.NameProperty, new Binding("CurrentItemIndex", mode: BindingMode.OneWay, stringFormat: "list_selection_title_text{0}"));
            rightTitleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(StaticDataSingleSelectDisplayModel.Title), mode: BindingMode.OneWay, converter: (IValueConverter)Application.Current.Resources["EmptyStringToBoolConverter"]));
            AutomationProperties.SetIsInAccessibleTree(rightTitleLabel, false);
            rightAlignedStack.Children.Add(rightTitleLabel);

            Label rightSubTitleLabel = new Label
            {
                StyleId = "SecondarySubTitleLabel",
                Style = (Style)Application.Current.Resources["Body1"],
            };
            // Last name registered; all four label names and "DataGrid" exist once this returns,
            // which the state setters require.
            nameScope.RegisterName("SecondarySubTitleLabel", rightSubTitleLabel);
            rightSubTitleLabel.SetBinding(Label.TextProperty, nameof(StaticDataSingleSelectDisplayModel.Subtitle),
                BindingMode.OneWay);
            rightSubTitleLabel.SetBinding(AutomationProperties.NameProperty, new Binding("CurrentItemIndex", mode: BindingMode.OneWay, stringFormat: "list_selection_subtitle_text{0}"));
            rightSubTitleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(StaticDataSingleSelectDisplayModel.Subtitle), mode: BindingMode.OneWay, converter: (IValueConverter)Application.Current.Resources["EmptyStringToBoolConverter"]));
            AutomationProperties.SetIsInAccessibleTree(rightSubTitleLabel, false);
            rightAlignedStack.Children.Add(rightSubTitleLabel);

            parentGrid.Children.Add(rightAlignedStack);
        }

        /// <summary>
        /// Adds a 1-unit divider across both columns of row 1. It is hidden for right-aligned
        /// items, leaving that row empty but still 1 unit tall.
        /// </summary>
        void BuildRowTwo(Grid parentGrid)
        {
            // Divider
            BoxView divider = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)Application.Current.Resources["Steel"],
            };
            divider.SetValue(Grid.RowProperty, 1);
            divider.SetValue(Grid.ColumnSpanProperty, 2);
            // Same inverted visibility as the icon and title stack, so the divider appears only
            // with the icon layout.
            divider.SetBinding(IsVisibleProperty, new Binding("IsRightAligned", mode: BindingMode.OneWay, converter:
                (IValueConverter)Application.Current.Resources["InvertedBoolConverter"]));
            parentGrid.Children.Add(divider);
        }
    }
}
