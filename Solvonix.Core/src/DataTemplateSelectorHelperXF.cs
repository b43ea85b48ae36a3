/*
 * Keeps a fixed table pairing each list-cell view type with the view model type it renders, built
 * once in the static constructor and shared by all instances. Lookup takes a view model type name
 * as a string and scans the table in order, returning the matching pair or raising
 * InvalidOperationException when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Logging;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class DataTemplateSelectorHelperXF
    {
        /// <summary>
        /// Each entry stores both types as their Type.ToString names, so lookups compare plain
        /// strings.
        /// </summary>
        protected static readonly IList<ItemXF> ItemsLookupXF;

        private static readonly Dictionary<Type, int> IndexLookupCache;

        static DataTemplateSelectorHelperXF()
        {
            IndexLookupCache = new Dictionary<Type, int>();
            
            // Every view model type appears once, so a lookup matches at most one entry.
            ItemsLookupXF = new List<ItemXF>
            {
                new ItemXF ( typeof(cell_text), typeof(TextCellViewModel) ),
                new ItemXF ( typeof(cell_cart_item), typeof(CartItemCellViewModel) ),
                new ItemXF ( typeof(cell_items_header), typeof(ItemsHeaderViewModel) ),
                new ItemXF ( typeof(cell_saved_items), typeof(SavedItemCellViewModel) ),
                new ItemXF ( typeof(cell_promo_code_entry), typeof(PromoCodeEntryCellViewModel) ),
                new ItemXF ( typeof(cell_pals_reward_header), typeof(RewardsHeaderViewCellModel) ),
                new ItemXF ( typeof(cell_pals_reward), typeof(RewardsCellViewModel) ),
                new ItemXF ( typeof(cell_expand_pals_rewards), typeof(ExpandAllRewardsCellViewModel) ),
                new ItemXF ( typeof(cell_confirmation_order_summary), typeof(CartOrderSummaryCellViewModel) ),
                new ItemXF ( typeof(cell_terms_and_condtions), typeof(TermsAndConditionsCellViewModel) ),
                new ItemXF ( typeof(cell_email), typeof(EmailCellViewModel) ),
                new ItemXF ( typeof(cell_open_url_XF2), typeof(OpenUrlCellViewModel) ),
                new ItemXF ( typeof(cell_medium_icon_detail_with_seperator), typeof(MediumIconDetailNavigationCellViewModel) ),
                new ItemXF ( typeof(cell_toggle), typeof(ToggleCellViewModel) ),
                new ItemXF ( typeof(cell_version), typeof(VersionCellViewModel) ),
                new ItemXF ( typeof(cell_add_item_back), typeof(AddItemBackCellViewModel) ),
                new ItemXF ( typeof(cell_empty_cart), typeof(EmptyCartCellViewModel) ),
                new ItemXF ( typeof(cell_shop_product_slider), typeof(ShopProductSliderCellViewModel) ),
            };
        }

        #region IDataTemplateSelectorHelper

        public Type ItemTemplateIdXF { get; set; }

        /// <summary>
        /// Returns the whole ItemXF pair, typed as object, using ordinal case-sensitive string
        /// equality.
        /// </summary>
        public virtual object GetItemLayoutIdXF ( string fromViewType )
        {
            try
            {
                // The argument must equal Type.ToString output, which includes the namespace when
                // the type has one; null never matches.
                return ItemsLookupXF.First ( item => item.ViewModelType == fromViewType );
            }
            catch ( Exception ex )
            {
                // First throws when nothing matches; this rethrows with a message, keeping the
                // original as InnerException.
                throw new InvalidOperationException ( "Could not lookup fromViewType", ex );
            }
        }
        #endregion
        
        protected class ItemXF
        {
            public string ItemTemplateId { get; set; }

            public string ViewModelType { get; set; }
            
            /// <summary>
            /// Both arguments must be non-null, since ToString is called on them directly.
            /// </summary>
            public ItemXF ( Type itemTemplateId, Type viewModelType )
            {
                ItemTemplateId = itemTemplateId.ToString();
                ViewModelType = viewModelType.ToString();
            }
        }

    }
}
