namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public partial class HomePetsSliderContentView : global::Xamarin.Forms.ContentView
    {
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets.HomePetsSliderContentView));
            CategoryView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets.HomePetsCategoryView>((global::Xamarin.Forms.Element)this, "CategoryView");
            SelectedSubCategoryNameLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>((global::Xamarin.Forms.Element)this, "SelectedSubCategoryNameLabel");
        }

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets.HomePetsCategoryView CategoryView;
        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Label SelectedSubCategoryNameLabel;
    }
}
