/*
 * Fills MyPetsStack with a pet slider view and a pet sub-category view. On Android they are added
 * once in the constructor. On iOS the page waits until the view model's Pets changes to a
 * non-empty value, then rebuilds the section on the main thread.
 */
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets;
using System.ComponentModel;
using Solvonix.Core.Entities.Extensions;
using System.Threading.Tasks;

namespace Solvonix.Core.UI.Pages.MainTabs.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class HomePage : BaseAppPage<HomePageViewModel>
    {
        /// <summary>
        /// Stays true until the first iOS rebuild, so that rebuild skips clearing the stack.
        /// </summary>
        private bool _isFirstLoad;

        public HomePage()
        {
            _isFirstLoad = true;
            InitializeComponent();

            if (Device.RuntimePlatform == "Android")
            {
                MyPetsStack.Children.Add(new HomePetsSliderContentView());
                MyPetsStack.Children.Add(new HomePetsSubCategoryContentView());
            }

            if (Device.RuntimePlatform == "iOS")
            {
                // Only iOS subscribes; its pet views are added later in OnModelPropertyChanged.
                Model.PropertyChanged += OnModelPropertyChanged;
            }
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (Device.RuntimePlatform == "Android") return;
                if (e.PropertyName != nameof(Model.Pets)) return;
                if (Model.Pets.IsEmpty()) return;

                Task.Run(async () =>
                {
                    await Task.Delay(250);

                    // Task.Run continues on a thread-pool thread, so changes to the view's
                    // children are posted back to the UI thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (!_isFirstLoad)
                        {
                            // Later Pets changes clear the old views first, so the stack keeps one
                            // slider and one sub-category view instead of piling up duplicates.
                            MyPetsStack.Children.Clear();
                        }

                        MyPetsStack.Children.Add(new HomePetsSliderContentView());
                        MyPetsStack.Children.Add(new HomePetsSubCategoryContentView());
                        _isFirstLoad = false;
                    });
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
