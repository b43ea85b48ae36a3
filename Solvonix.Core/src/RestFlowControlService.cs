/*
 * Keeps one wait flag that SetWait raises and ClearWait lowers, and that IsWaiting reads.
 * WaitUntilClear returns an already completed task, so awaiting it never pauses, whatever the flag
 * holds.
 */
using System.Threading;
using System.Threading.Tasks;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class RestFlowControlService : IRestFlowControlService
    {
        private bool _shouldWait;
        private SemaphoreSlim _waitTask = new SemaphoreSlim(1, 1);

        public RestFlowControlService()
        {
        }

        public bool IsWaiting => _shouldWait;

        public void ClearWait()
        {
            _shouldWait = false;
        }

        public void SetWait()
        {
            _shouldWait = true;
        }

        public Task WaitUntilClear()
        {           
          return Task.CompletedTask;          
        }
    }
}
