/*
 * Distinguishes Store and Curbside banners; with no access modifier the enum is internal.
 */
using MvvmCross.ViewModels;
using Solvonix.Core;
using Xamarin.Forms;

namespace Solvonix.Core
{
    enum CompleteCareBannerType
    {
        Store,
        Curbside
    }
}
