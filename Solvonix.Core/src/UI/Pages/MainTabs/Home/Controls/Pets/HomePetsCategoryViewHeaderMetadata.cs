/*
 * Holds, for each group header, where its group starts on the horizontal axis, how far it may
 * slide, and a weak reference to the header view; MaxTranslateX is that limit and is 0 once the
 * view is collected.
 */
using System;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public class HomePetsCategoryViewHeaderMetadata
    {
        internal double RangeStartX { get; set; }
        internal double RangeEndX { get; set; }
        internal WeakReference<VisualElement> VisualElement { get; set; }
        internal double MaxTranslateX
        {
            get
            {
                if (VisualElement != null && VisualElement.TryGetTarget(out VisualElement visualElement))
                {
                    return RangeEndX - visualElement.Width;
                }
                return 0;
            }
        }
    }
}
