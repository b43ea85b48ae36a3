/*
 * A settings cache with synchronous Reset and Sync, async InitAsync and UpdateAsync, a current
 * Settings getter and a HasMigrated flag.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface ICachedSettingsService
    {
        void Reset();
        CachedSettings Settings { get; }
        Task UpdateAsync(CachedSettings settings);
        Task InitAsync();
        bool HasMigrated { get; }
        void Sync();
    }
}
