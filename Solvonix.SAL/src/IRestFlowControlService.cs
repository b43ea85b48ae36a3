/*
 * Declares a wait gate that can be set, cleared, queried and awaited until clear.
 */
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IRestFlowControlService
    {
        Task WaitUntilClear();
        void SetWait();
        void ClearWait();
        bool IsWaiting { get; }
    }
}
