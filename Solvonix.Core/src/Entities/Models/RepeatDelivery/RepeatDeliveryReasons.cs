/*
 * Builds the localized two-level list of reasons offered when cancelling repeat delivery, with
 * each primary reason optionally holding secondary reasons.
 */
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.Entities.Models.RepeatDelivery
{
    public class RepeatDeliveryReasons
    {
        /// <summary>
        /// The expression body creates a new list and re-reads every AppResources string on each
        /// access, so callers may modify the result freely without affecting other callers. It
        /// holds six groups, two of which have SecondaryReasons set to null rather than empty.
        /// </summary>
        public static ReasonGroups RepeatDeliveryReasonCancelOptions => new ReasonGroups
        {
            new ReasonGroup
            {
                PrimaryReason = new Reason(AppResources.BillingPricingIssuesText),
                SecondaryReasons = new Reasons
                {
                    new Reason(AppResources.FoundBetterPriceWebsiteText),
                    new Reason(AppResources.FoundBetterPriceStoreText),
                    new Reason(AppResources.NoLongerFitsBudgetTooExpensiveText),
                    new Reason(AppResources.ProblemsUpdatingCreditCardText),
                    new Reason(AppResources.OtherBillingIssuesText)
                }
            },
            new ReasonGroup
            {
                PrimaryReason = new Reason(AppResources.ShippingPackagingText),
                SecondaryReasons = new Reasons
                {
                    new Reason(AppResources.DeliveryLateNotConsistentText),
                    new Reason(AppResources.ProductArrivedDamagedText),
                    new Reason(AppResources.ImMovingText),
                    new Reason(AppResources.ReceivedWrongItemText)
                }
            },
            new ReasonGroup
            {
                PrimaryReason = new Reason(AppResources.SignedUpRepeatDeliveryAccidentText),
                SecondaryReasons = null
            },
            new ReasonGroup
            {
                PrimaryReason = new Reason(AppResources.NoLongerHavePetText),
                SecondaryReasons = null
            },
             new ReasonGroup
            {
                PrimaryReason = new Reason(AppResources.FrequencyText),
                SecondaryReasons = new Reasons
                {
                    new Reason(AppResources.TooMuchProductText),
                    new Reason(AppResources.NotGettingEnoughProductText),
                    new Reason(AppResources.FrequencyNotAvailableText) ,
                }
            },
            new ReasonGroup
            {
                PrimaryReason = new Reason(AppResources.ProductText),
                SecondaryReasons = new Reasons
                {
                    new Reason(AppResources.ProductNoLongerAvailableReplacementText),
                    new Reason(AppResources.PetDoesntLikeProductText),
                    new Reason(AppResources.ProductOutStockText),
                    new Reason(AppResources.ChangingDifferentBrandText),
                    new Reason(AppResources.ChangingDifferentFlavorText),
                    new Reason(AppResources.ChangingDifferentSizeText),
                }
            },
        };

        /// <summary>
        /// Named subclasses of List give the nested collection initializers a concrete type to
        /// build.
        /// </summary>
        public class ReasonGroups : System.Collections.Generic.List<ReasonGroup> { }
        public class Reasons : System.Collections.Generic.List<Reason> { }

        public class ReasonGroup
        {
            public Reason PrimaryReason { get; set; }
            public Reasons SecondaryReasons { get; set; }
        }

        /// <summary>
        /// A reason carries only its display text with no separate key, so a chosen reason can only
        /// be identified by that localized string.
        /// </summary>
        public class Reason
        {
            public Reason(string value)
            {
                Value = value;
            }

            public string Value { get; set; }
        }
    }
}
