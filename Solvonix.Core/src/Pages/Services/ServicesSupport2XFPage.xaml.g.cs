namespace Solvonix.Core.Pages.Services {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentationAttribute(WrapInNavigationPage=true)]
    public partial class ServicesSupport2XFPage : MvvmCross.Forms.Views.MvxContentPage<ServicesSupport2XFViewModel> {
        
        public ServicesSupport2XFPage() {
            this.InitializeComponent();
        }
    }
}
