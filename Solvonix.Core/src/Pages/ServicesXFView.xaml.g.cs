namespace Solvonix.Core.Pages {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentationAttribute(WrapInNavigationPage=true)]
    public partial class ServicesXFView : MvvmCross.Forms.Views.MvxContentPage<ServicesXFViewModel> {
        
        public ServicesXFView() {
            this.InitializeComponent();
        }
    }
}
