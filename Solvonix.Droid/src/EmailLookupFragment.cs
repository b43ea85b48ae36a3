/*
 * Shows the email lookup view model modally, as a page fragment using the EmailLookupView layout.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class EmailLookupFragment : BasePageFragment<EmailLookupViewModel>
    {
        protected override int FragmentId => Resource.Layout.EmailLookupView;
    }
}
