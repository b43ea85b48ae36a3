/*
 * MvvmCross Forms application root that loads its XAML and holds static screen size;
 * ProgressGenerator returns 0 while ScreenWidth is not positive.
 */
using Migration.Core.Presenters;
using MvvmCross.Forms.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class FormsApp : MvxFormsApplication
    {
        public static int ScreenHeight { get; set; }
        public static int ScreenWidth { get; set; }
        public FormsApp()
        {
            InitializeComponent();
        }
    }
}
