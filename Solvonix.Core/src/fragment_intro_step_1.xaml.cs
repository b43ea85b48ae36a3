/*
 * Code-behind for a XAML view derived from BaseContentView and compiled with its markup; it adds
 * no logic beyond loading that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_intro_step_1 : BaseContentView
    {
        public fragment_intro_step_1()
        {
            InitializeComponent();
        }
    }
}
