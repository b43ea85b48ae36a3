/*
 * Builds the item template for the grooming punch card, turning each PunchCardItemDisplayModel
 * into a grid that holds a punch image with a tooltip frame over it. Tapping the image runs the
 * page model's punch command, and the tooltip's visibility follows the item's IsToolTipVisible.
 */
using Solvonix.Core.UI.Entities.Models.Services;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
    public partial class GroomingPerkPunchCardPage : BaseAppPage<GroomingPerkPunchCardPageViewModel>
    {
        private static DataTemplate CreatePunchCardItemTemplate()
        {
            // The factory runs for each item the template creates, so every item gets its own
            // controls and tap recognizer, bound to that item as its BindingContext.
            return new DataTemplate(() =>
            {
                var punchImage = new Image();
                // Gives screen readers the item's AccessibilityText, since an image has no text of
                // its own.
                punchImage.SetBinding(AutomationProperties.NameProperty, nameof(PunchCardItemDisplayModel.AccessibilityText));
                punchImage.SetBinding(Image.SourceProperty, nameof(PunchCardItemDisplayModel.ImageUrl));

                var punchTap = new TapGestureRecognizer();
                // The command is the page model's, found as the first ancestor whose BindingContext
                // is that model. Binding to "." passes the whole punch item as the command
                // parameter, so the shared command can tell which punch was tapped.
                punchTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(GroomingPerkPunchCardPageViewModel.PunchCardClickCommand),
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(GroomingPerkPunchCardPageViewModel))));
                punchTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                punchImage.GestureRecognizers.Add(punchTap);

                var toolTipLabel = new Label();
                // The accessible name and the visible text both come from ToolTipDisplayText, so
                // they stay in step.
                toolTipLabel.SetBinding(AutomationProperties.NameProperty, nameof(PunchCardItemDisplayModel.ToolTipDisplayText));
                toolTipLabel.SetBinding(Label.TextProperty, nameof(PunchCardItemDisplayModel.ToolTipDisplayText));

                var toolTipFrame = new Frame { Content = toolTipLabel };
                toolTipFrame.SetBinding(VisualElement.IsVisibleProperty, nameof(PunchCardItemDisplayModel.IsToolTipVisible));

                // With no rows or columns set, both children share one cell, and the frame, added
                // later, draws over the image.
                return new Grid
                {
                    Children =
                    {
                        punchImage,
                        toolTipFrame
                    }
                };
            });
        }
    }
}
