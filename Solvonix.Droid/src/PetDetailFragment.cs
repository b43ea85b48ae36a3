using System;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Droid;
using Solvonix.Core.Resources.Localization;
using System.Linq;


namespace Solvonix.Droid
{
    /// <summary>
    /// Pushed within the main stack. An Edit button is placed in the menu's action view.
    /// </summary>
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class PetDetailFragment : BaseFragment<PetDetailViewModel>
    {
        View _buttonActionView;

        protected override int FragmentId => Resource.Layout.xf_container;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }            

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.AddMenu, menu);

            var buttonItem = menu.FindItem(Resource.Id.add);

            // The action view is kept in a field so its click can be detached when the menu is
            // destroyed.
            _buttonActionView = buttonItem.ActionView;

            //get text, could be improved if we do it without a view since we use the view directly after this
            var txt = _buttonActionView.FindViewById<TextView>(Resource.Id.action_button_text);
            //set text for button
            var s = strings.EDIT.ToTitleCase();
            txt.Text = s;
            //because we use a view from the menu we dont get the label as a description anymore since the button is a view
            //so we need to offer the description from our view again in this case the same as the button text
            //its a TextView but it is wrongly claimet as a button so we need to give it a description that contains the text and the word button
            var relLayout = _buttonActionView.FindViewById<RelativeLayout>(Resource.Id.actionButton);
            relLayout.ContentDescription = s+ " Button";
            _buttonActionView.Click += ActionView_Click;
        }

        public override void OnDestroyOptionsMenu()
        {
            // The click is removed before the menu goes away, so a rebuilt menu does not leave
            // stale handlers.
            if(_buttonActionView != null)
            {  //unsubscribe actionview click
                _buttonActionView.Click -= ActionView_Click;
            }
            base.OnDestroyOptionsMenu();
        }

        private void ActionView_Click(object sender, EventArgs e)
        {
            ViewModel.EditPetCommand.Execute();
        }
    }
}
