using System.Reflection;
using System.Runtime.CompilerServices;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Solvonix.Core.Tests.SAL;
using Solvonix.Droid;
using Xunit;

namespace Solvonix.Core.Tests.Droid
{
    /// <summary>
    /// Rules of the Android head that run without a device: phone number formatting, the shared-UI twins the presenter
    /// shows instead of older screens, and the recycler template lookup.
    /// </summary>
    [Collection(EnvironmentCollection.Name)]
    public class HeadRulesTests
    {
        [Fact]
        public void PhoneNumberIsStrippedAndFormattedWithUsRules()
        {
            var helper = new PhoneNumberFormatHelper();

            Assert.Equal("1 555-010-0199", helper.GetPhoneNumber("+1 (555) 010-0199"));
            Assert.Equal("5", helper.GetPhoneNumber("5"));
        }

        [Fact]
        public void OlderScreensMapToTheirSharedUiTwinsAndBack()
        {
            var loader = new XFViewModelLoader();

            Assert.Equal(typeof(HelpViewXFViewModel), loader.LoadXFViewModel(typeof(HelpViewModel)));
            Assert.Equal(typeof(StoreLocatorViewModel), loader.GetKey(typeof(StoreLocatorXFViewModel)));
            Assert.Null(loader.LoadXFViewModel(typeof(LaunchViewModel)));
        }

        [Fact]
        public void CellsSharingALayoutGetTheirOwnViewTypes()
        {
            var selector = new ItemTemplateSelector();
            var detail = RuntimeHelpers.GetUninitializedObject(typeof(IconDetailCellViewModel));
            var navigation = RuntimeHelpers.GetUninitializedObject(typeof(IconDetailNavigationCellViewModel));

            var detailType = selector.GetItemViewType(detail);
            var navigationType = selector.GetItemViewType(navigation);

            Assert.NotEqual(detailType, navigationType);
            Assert.Equal(Solvonix.Droid.Resource.Layout.template_cell_icon_detail, selector.GetItemLayoutId(detailType));
            Assert.Equal(Solvonix.Droid.Resource.Layout.template_cell_icon_detail, selector.GetItemLayoutId(navigationType));
        }

        [Fact]
        public void ASharedUiTwinIsAskedForWithTheParameterOfTheScreenItReplaces()
        {
            if (!Mvx.IoCProvider.CanResolve<IMvxJsonConverter>())
                Mvx.IoCProvider.RegisterSingleton<IMvxJsonConverter>(new MvxJsonConverter());
            var message = (InboxMessageDetailViewModel)RuntimeHelpers.GetUninitializedObject(typeof(InboxMessageDetailViewModel));
            message.Prepare("m-7");
            var request = new MvxViewModelInstanceRequest(message);

            // No view is known here, so the base presenter stops once the request is prepared.
            Record.Exception(() => { new Presenter(new Assembly[0]) { ViewsContainer = new MvxViewsContainer() }.Show(request); });
            Assert.Equal("\"m-7\"", request.ParameterValues["parameter"]);
        }
    }
}
