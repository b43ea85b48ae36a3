using System.Runtime.CompilerServices;
using Solvonix.Droid;
using Xunit;

namespace Solvonix.Core.Tests.Droid
{
    /// <summary>
    /// Rules of the Android head that run without a device: phone number formatting, the shared-UI twins the presenter
    /// shows instead of older screens, and the recycler template lookup.
    /// </summary>
    public class HeadRulesTests
    {
        [Fact]
        public void PhoneNumberIsStrippedAndFormattedWithUsRules()
        {
            var helper = new PhoneNumberFormatHelper();

            // Plus, parentheses and spaces are stripped. The leading 1 stays, followed by 3-3-4
            // groups.
            Assert.Equal("1 555-010-0199", helper.GetPhoneNumber("+1 (555) 010-0199"));
            // Input too short to group comes back unchanged.
            Assert.Equal("5", helper.GetPhoneNumber("5"));
        }

        [Fact]
        public void OlderScreensMapToTheirSharedUiTwinsAndBack()
        {
            var loader = new XFViewModelLoader();

            Assert.Equal(typeof(HelpViewXFViewModel), loader.LoadXFViewModel(typeof(HelpViewModel)));
            // GetKey runs the mapping backwards, from a shared-UI view model to the older screen
            // it replaces.
            Assert.Equal(typeof(StoreLocatorViewModel), loader.GetKey(typeof(StoreLocatorXFViewModel)));
            // Screens without a twin give null.
            Assert.Null(loader.LoadXFViewModel(typeof(LaunchViewModel)));
        }

        [Fact]
        public void CellsSharingALayoutGetTheirOwnViewTypes()
        {
            var selector = new ItemTemplateSelector();
            // GetUninitializedObject skips the constructors, so the cells need no dependencies.
            // The view type comes from the object's type.
            var detail = RuntimeHelpers.GetUninitializedObject(typeof(IconDetailCellViewModel));
            var navigation = RuntimeHelpers.GetUninitializedObject(typeof(IconDetailNavigationCellViewModel));

            var detailType = selector.GetItemViewType(detail);
            var navigationType = selector.GetItemViewType(navigation);

            // Two cell types on one layout still need distinct view types.
            Assert.NotEqual(detailType, navigationType);
            Assert.Equal(Solvonix.Droid.Resource.Layout.template_cell_icon_detail, selector.GetItemLayoutId(detailType));
            Assert.Equal(Solvonix.Droid.Resource.Layout.template_cell_icon_detail, selector.GetItemLayoutId(navigationType));
        }
    }
}
