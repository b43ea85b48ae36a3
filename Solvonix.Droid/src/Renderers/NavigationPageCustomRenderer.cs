/*
 * Adds spoken descriptions for the navigation bar's back button and title whenever the
 * accessibility framework collects the page's child views.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android.AppCompat;
using System.Collections.Generic;
using Solvonix.Core.UI.Resources.Strings;
using System.Linq;

namespace Solvonix.Droid.Renderers
{
    public class NavigationPageCustomRenderer : NavigationPageRenderer
    {
        public NavigationPageCustomRenderer(Context context) : base(context)
        {

        }

        public override void AddChildrenForAccessibility(IList<View> views)
        {
            base.AddChildrenForAccessibility(views);

            // Only the first ImageButton still lacking a description is labeled, so descriptions
            // already set are never overwritten.
            if ((views.FirstOrDefault(x => x is ImageButton && string.IsNullOrEmpty(x.ContentDescription)) as ImageButton) is View backButton)
            {
                backButton.ContentDescription = AppResources.BackText;
            }

            if ((views.FirstOrDefault(x => x is TextView && string.IsNullOrEmpty(x.ContentDescription)) as TextView) is View navTitle)
            {
                // A title of Wallet becomes Wallet, then a comma and the localized heading word.
                navTitle.ContentDescription = $"{(navTitle as TextView).Text},{AppResources.HeadingAccessibility}";
            }
        }
    }
}
