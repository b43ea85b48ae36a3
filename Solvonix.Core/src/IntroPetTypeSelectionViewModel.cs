/*
 * Holds a tap counter and a forward-navigation command for one screen. ClickMeCommand raises
 * ClickCount by one per run, and ClickNextCommand asks the navigation service to open a view model
 * of this same type.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class IntroPetTypeSelectionViewModel : BasePetProfileViewModel
    {
        private IMvxCommand _ClickMeCommand;
        private IMvxCommand _ClickNextCommand;
        private int _ClickCount;

        public IntroPetTypeSelectionViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Created lazily on first read and then reused, so bindings always get the same command
        /// instance.
        /// </summary>
        public IMvxCommand ClickMeCommand => _ClickMeCommand ?? (_ClickMeCommand = new MvxCommand(DoClick));

        public IMvxCommand ClickNextCommand => _ClickNextCommand ?? (_ClickNextCommand = new MvxAsyncCommand(DoClickNext));

        public int ClickCount
        {
            get => _ClickCount;
            set => SetProperty(ref _ClickCount, value);
        }

        void DoClick()
        {
            ClickCount++;
        }
        Task DoClickNext()
        {
            return NavigationService.Navigate<IntroPetTypeSelectionViewModel>();
        }
    }
}
