namespace Solvonix.Core.Pages.Services {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentationAttribute(WrapInNavigationPage=true)]
    public partial class HospitalWebViewXFView : MvvmCross.Forms.Views.MvxContentPage<HospitalWebViewXFViewModel> {
        
        public HospitalWebViewXFView() {
            this.InitializeComponent();
        }
    }
}
