/*
 * A view model with no data whose only behavior is CloseCommand, which asks the navigation service
 * to close this view model. Initialize, Init and Start add nothing to the base behavior.
 */
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class ServicesSupport2XFViewModel : MvvmCross.ViewModels.MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;

        public ServicesSupport2XFViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;

            // The command captures this instance, so running it closes the view that presents this
            // view model.
            CloseCommand = new MvxAsyncCommand(async () => await _navigationService.Close(this));
        }

        public override Task Initialize()
        {
            return base.Initialize();
        }

        public void Init()
        {
        }

        public override void Start()
        {
            base.Start();
        }

        public IMvxAsyncCommand CloseCommand { get; private set; }
    }
}
