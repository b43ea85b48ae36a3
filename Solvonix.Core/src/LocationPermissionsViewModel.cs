/*
 * Location permission prompt whose two commands each close it with a LocationPermissionsResults.
 * Allow sets DoAllow to true and cancel sets it to false.
 */
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class LocationPermissionsViewModel : BaseResultViewModel<LocationPermissionsResults>
    {
        private IMvxCommand _doAllowCommand;
        /// <summary>
        /// Each command is created on first read and reused after that.
        /// </summary>
        public IMvxCommand DoAllowCommand => _doAllowCommand ?? (_doAllowCommand = new MvxAsyncCommand(DoAllowAsync));

        private IMvxCommand _doCancelCommand;
        public IMvxCommand DoCancelCommand => _doCancelCommand ?? (_doCancelCommand = new MvxAsyncCommand(DoCancelAsync));

        public LocationPermissionsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        private Task DoAllowAsync()
        {
            return Close(new LocationPermissionsResults
            {
                DoAllow = true
            });
        }

        /// <summary>
        /// Cancel still closes with a result object, so a declined prompt reads as DoAllow false.
        /// </summary>
        private Task DoCancelAsync()
        {
            return Close(new LocationPermissionsResults
            {
                DoAllow = false
            });
        }
    }
}
