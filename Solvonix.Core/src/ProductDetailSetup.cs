/*
 * Carries the settings for opening a product detail screen: the product Id plus flags describing
 * where it was opened from and what to preselect. It holds no logic, so any flag left unset stays
 * false and any string stays null.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class ProductDetailSetup
    {
        public string Id { get; set; }

        public bool ShownFromCart { get; set; }

        public bool IsRepeatDeliveryPreSelected { get; set; }

        public bool IsFromCompleteCare { get; set; }

        public bool CompleteCareIsFromCategoryWithNoPurchases { get; set; }

        public string CompleteCareShopCategoryName { get; set; }

        public bool CompleteCareBuyAgain { get; set; }

        public bool CompleteCareBuyAgainRD { get; set; }

        public bool CompleteCareViewProduct { get; set; }

        public bool WholeHealthDetailViewProduct { get; set; }
    }
}
