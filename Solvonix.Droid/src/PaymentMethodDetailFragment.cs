/*
 * Shows the payment method form inside the container layout with one options-menu action, chosen
 * from the view model's state when the menu is built. A new method gets a save item, an existing
 * non-default method gets a delete item, and an existing default method gets no action. Both items
 * share one click path: SaveCommand goes to the XFViewModel when an XF view model type is found
 * for this view model's type, and to the view model's own SaveCommand otherwise.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]    
    public class PaymentMethodDetailFragment : FormFragment<PaymentMethodDetailViewModel>
    {
        private IMenuItem _saveItem;

        protected override int FragmentId => Resource.Layout.xf_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            if (_saveItem != null)
            {
                this.ClearBindings(_saveItem.ActionView);
            }

            // The condition comes down to "not existing, or not default". For example,
            // ExistingPaymentMethod true with IsDefaultPayment true skips the whole block, and no
            // action item is added.
            if (!ViewModel.ExistingPaymentMethod || (this.ViewModel.ExistingPaymentMethod && !ViewModel.IsDefaultPayment))
            {
                if (!ViewModel.ExistingPaymentMethod)
                {
                    inflater.Inflate(Resource.Menu.SaveMenu, menu);
                    _saveItem = menu.FindItem(Resource.Id.save);
                }
                else
                {
                    inflater.Inflate(Resource.Menu.DeleteMenu, menu);
                    _saveItem = menu.FindItem(Resource.Id.delete);
                }

                _saveItem.ActionView.Click += (o, s) =>
                {
                    var viewModelLoader = new XFViewModelLoader();
                    var vmType = viewModelLoader.LoadXFViewModel(this.ViewModel.GetType());
                    if (vmType != null)
                    {
                        var xfViewModel = (PaymentMethodDetailXFViewModel)this.XFViewModel;
                        xfViewModel.SaveCommand.Execute();
                    }
                    else
                    {
                        this.ViewModel.SaveCommand.Execute();
                    }
                };
            }
        }
    }
}
