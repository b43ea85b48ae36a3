/*
 * Accepts a SimplePet navigation parameter but ignores it: Init completes at once without storing
 * anything, so all behavior comes from BaseViewModel.
 */
using System.Threading.Tasks;
using Migration.Core.Attributes;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using MvvmCross.Navigation;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using System.Runtime.CompilerServices;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class ServicesSupportXFViewModel : BaseViewModel<Solvonix.DataObjects.SimplePet>
    {
        public ServicesSupportXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        protected override Task Init(Solvonix.DataObjects.SimplePet parameter)
        {
            return Task.FromResult(true);
        }
    }
}
