/*
 * Code-behind for a XAML-defined content view whose markup is compiled at build time; its only
 * behaviour is loading that markup when the view is created.
 */
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using UserDialogs = Acr.UserDialogs.UserDialogs;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_solvonix_partner_login : BaseContentView
    {
        public fragment_solvonix_partner_login()
        {
            
            // Builds the child elements declared in the paired XAML file; without this call the
            // view would stay empty.
            InitializeComponent();
        }
        
    }

}
