/*
 * Builds the item template for the more-rewards list: each item gets a vertical stack of labels,
 * redeem and show/hide buttons and a nested offers layout. The bindings name no source, so they
 * resolve against each generated cell's binding context.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
   {
      private DataTemplate CreateMoreRewardsItemTemplate()
      {
         // The factory lambda runs once per realized item, so no control is shared between cells.
         return new DataTemplate(() =>
         {
            var couponTitleLabel = new Label();
            // nameof keeps the path matched to the model property; a typo in a plain string would
            // only fail silently at runtime.
            couponTitleLabel.SetBinding(Label.TextProperty, nameof(PalsPerksMoreRewardsDisplayModel.CouponTitle));

            var issuedOnLabel = new Label();
            issuedOnLabel.SetBinding(Label.TextProperty, nameof(PalsPerksMoreRewardsDisplayModel.IssuedOnText));

            var expiresOnLabel = new Label();
            expiresOnLabel.SetBinding(Label.TextProperty, nameof(PalsPerksMoreRewardsDisplayModel.ExpiresOnText));

            var redeemButton = new Button();
            redeemButton.SetBinding(Button.CommandProperty, nameof(PalsPerksMoreRewardsDisplayModel.RedeemCoupon));

            var showHideButton = new Button();
            showHideButton.SetBinding(Button.CommandProperty, nameof(PalsPerksMoreRewardsDisplayModel.ShowHide));

            var offersLayout = new StackLayout();
            // The offers stack is shown only while ShouldShowProducts is true.
            offersLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(PalsPerksMoreRewardsDisplayModel.ShouldShowProducts));
            offersLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(PalsPerksMoreRewardsDisplayModel.PalsOffers));

            // StackLayout defaults to vertical, so children render top to bottom in this order.
            var cellLayout = new StackLayout
            {
               Children =
               {
                  couponTitleLabel,
                  issuedOnLabel,
                  expiresOnLabel,
                  redeemButton,
                  showHideButton,
                  offersLayout
               }
            };
            // Screen readers announce this one name for the whole cell.
            cellLayout.SetBinding(AutomationProperties.NameProperty, nameof(PalsPerksMoreRewardsDisplayModel.CellAccessibilityText));

            return cellLayout;
         });
      }
   }
}
