/*
 * Chooses, by runtime type, between a reward offer template and a "view more" template for each
 * item in a rewards list. An unset template property makes its case return null.
 */
using System;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account.TemplateSelectors
{
    public class PalsRewardsDateTemplate : DataTemplateSelector
    {
        #region -------------- Properties --------------

        public DataTemplate RewardTemplate { get; set; }

        public DataTemplate ViewMoreTemplate { get; set; }

        #endregion


        #region Overrides of DataTemplateSelector

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Subclasses match their base model's arm. Any other item type throws, with the item's
            // ToString text interpolated into the message.
            return item switch
            {
                PalsRewardsOfferDisplayModel _ => RewardTemplate,
                ViewMoreDisplayModel _ => ViewMoreTemplate,
                _ => throw new Exception($"***** NOT FOUND ...{item}")
            };
        }

        #endregion
    }
}
