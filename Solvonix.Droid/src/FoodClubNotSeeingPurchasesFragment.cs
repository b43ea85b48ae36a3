/*
 * Shows the food club not-seeing-purchases screen. Once the base view is created, it fills one
 * text view with the view model's fourth reason line, with the PALS number put in place of its
 * placeholder token.
 */
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using Solvonix.Core;
using System;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    public class FoodClubNotSeeingPurchasesFragment : BaseFragment<FoodClubNotSeeingPurchasesViewModel>
    {
        protected override int FragmentId => Resource.Layout.FragmentFoodClubNotSeeingPurchases;

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var textView = view.FindViewById<TextView>(Resource.Id.reasonThreelineFour);
            var modifiedString = ViewModel.ReasonThreeLine4.Replace("PALS_PLACEHOLDER", ViewModel.PalsNumber);
            // Setting the text here replaces whatever text the layout gave that view.
            textView.SetText(modifiedString, null);
        }
    }
}
