/*
 * Shows the vet list as a fullscreen modal appendable list; beyond its presentation settings, its
 * only change from the base is the list's background colour.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using MvvmCross.WeakSubscription;
using Solvonix.Core;
using Android.Views.InputMethods;
using AndroidX.Core.Content;

namespace Solvonix.Droid
{
    [ModalPresentation(fullscreen: true)]
    [PushPresentation(typeof(MainViewModel), addToBackStack: false, addClearBackStackForRoot: true, addClearBackStackForRootIfChanged: true)]
    public class VetListFragment : AppendableListFragment<VetListViewModel>
    {
        protected override Color RecyclerBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.SolvonixBackgroundOffWhite));
    }
}
