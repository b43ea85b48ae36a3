using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Core.Pages.CompleteCare;
using Solvonix.Core.Pages.Shared;
using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// Internal to this assembly; picks which Complete Care banner variant to show.
    /// </summary>
    enum CompleteCareBannerType
    {
        Store,
        Curbside
    }
}
