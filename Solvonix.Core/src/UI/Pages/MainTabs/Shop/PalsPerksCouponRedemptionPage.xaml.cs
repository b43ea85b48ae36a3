/*
 * Builds this page's visual tree from its XAML markup, then fills the page's fields for the named
 * elements by looking each one up by name and casting it to the expected control type. The markup
 * must be loaded before any lookup runs, because the named elements only exist in the page's name
 * scope after loading.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;

using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.CommunityToolkit.UI.Views;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class PalsPerksCouponRedemptionPage : BaseAppPage<PalsPerksCouponRedemptionPageViewModel>
    {
        private void __InitComponentRuntime() {
            // Must run first: every FindByName call below searches the name scope that this load
            // creates.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml<Solvonix.Core.UI.Pages.MainTabs.Shop.PalsPerksCouponRedemptionPage>((PalsPerksCouponRedemptionPage)this, typeof(Solvonix.Core.UI.Pages.MainTabs.Shop.PalsPerksCouponRedemptionPage));
            // The page's content element is itself typed as the same generic page base, so it is
            // cast to that type rather than to ContentPage.
            PalsPerksCouponRedemptionContentPage = ((BaseAppPage<PalsPerksCouponRedemptionPageViewModel>)((Element)this).FindByName("PalsPerksCouponRedemptionContentPage"));
            // If a name is absent from the markup, FindByName yields null and the field stays
            // null. If the element exists with a different type, the cast throws an
            // InvalidCastException.
            PalsNumberTextLabel = ((Label)((Element)this).FindByName("PalsNumberTextLabel"));
            CouponTitleTextLabel = ((Label)((Element)this).FindByName("CouponTitleTextLabel"));
            CouponEntitlementTextLabel = ((Label)((Element)this).FindByName("CouponEntitlementTextLabel"));
            RedeemInStoreTextLabel = ((Label)((Element)this).FindByName("RedeemInStoreTextLabel"));
            BarCodeTextLabel = ((Label)((Element)this).FindByName("BarCodeTextLabel"));
            DividerContainer = ((Xamarin.Forms.StackLayout)((Element)this).FindByName("DividerContainer"));
            DividerStartBoxView = ((BoxView)((Element)this).FindByName("DividerStartBoxView"));
            DividerTextLabel = ((Label)((Element)this).FindByName("DividerTextLabel"));
            DividerEndBoxView = ((BoxView)((Element)this).FindByName("DividerEndBoxView"));
            RedeemOnlineTextLabel = ((Label)((Element)this).FindByName("RedeemOnlineTextLabel"));
            InstructionMessageTextLabel = ((Label)((Element)this).FindByName("InstructionMessageTextLabel"));
            // Each Apply button is followed by its own applied-state container, image and label.
            ApplyToCartButton = ((Xamarin.Forms.Button)((Element)this).FindByName("ApplyToCartButton"));
            AppliedToCartContainer = ((StackLayout)((Element)this).FindByName("AppliedToCartContainer"));
            AppliedToCartImage = ((FFImageLoading.Svg.Forms.SvgCachedImage)((Element)this).FindByName("AppliedToCartImage"));
            AppliedToCartTextLabel = ((Label)((Element)this).FindByName("AppliedToCartTextLabel"));
            ApplyToRdButton = ((Xamarin.Forms.Button)((Element)this).FindByName("ApplyToRdButton"));
            AppliedToRd = ((StackLayout)((Element)this).FindByName("AppliedToRd"));
            AppliedToRdImage = ((FFImageLoading.Svg.Forms.SvgCachedImage)((Element)this).FindByName("AppliedToRdImage"));
            AppliedToRdTextLabel = ((Label)((Element)this).FindByName("AppliedToRdTextLabel"));
            ManageRdTextLabel = ((Label)((Element)this).FindByName("ManageRdTextLabel"));
            // Last lookup. Any element added to the markup needs both its own field and its own
            // line here.
            TermsAndConditionTextLabel = ((Label)((Element)this).FindByName("TermsAndConditionTextLabel"));
        }
    }
}
