/*
 * A screen that waits for connectivity to return and then closes itself.
 */
using System;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class NoConnectionViewModel : BaseViewModel
    {
        public NoConnectionViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) { }

        public override async void Start()
        {
            base.Start();
            // Polls every quarter second until the connection is back.
            while (!ConnectivityHelper.IsConnected)
            {
                await Task.Delay(TimeSpan.FromSeconds(0.25));
            }
            await CheckIfNeedsDismissal();
        }

        public Task CheckIfNeedsDismissal()
        {
            // Closes only while connected; otherwise it does nothing.
            return ConnectivityHelper.IsConnected ? Close() : Task.CompletedTask;
        }
    }
}
