/*
 * Adds storage to the prescriptions page's partial class: a typed view model reference and a
 * settable prescriptions category, with no logic here.
 */
using System.ComponentModel;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    /// <summary>
    /// MyPrescriptionsPage.xaml.cs
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPrescriptionsPage : BaseAppPage<MyPrescriptionsPageViewModel>
    {
        private MyPrescriptionsPageViewModel _viewModel;

        /// <summary>
        /// Plain auto-property that raises no change notification, so setting it does not by itself
        /// refresh bindings.
        /// </summary>
        public PrescriptionsCategory Category { get; set; }


    }
}
