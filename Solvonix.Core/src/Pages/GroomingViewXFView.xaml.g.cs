namespace Solvonix.Core.Pages {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentationAttribute(WrapInNavigationPage=true)]
    public partial class GroomingViewXFView : MvvmCross.Forms.Views.MvxContentPage<GroomingViewXFViewModel> {
        
        public GroomingViewXFView() {
            this.InitializeComponent();
        }
        protected override bool OnBackButtonPressed(){

            return base.OnBackButtonPressed();
        }
    }
}
