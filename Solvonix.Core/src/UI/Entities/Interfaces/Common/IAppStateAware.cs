/*
 * Async hooks that let a type react when the app starts, sleeps or resumes.
 */
using System.Threading.Tasks;

namespace Solvonix.Core.UI.Entities.Interfaces.Common
{
    public interface IAppStateAware
    {
        Task OnResumeApplicationAsync();

        Task OnStartApplicationAsync();

        Task OnSleepApplicationAsync();
    }
}
