/*
 * Declares generic check and request calls constrained to Xamarin.Essentials BasePermission types.
 * AuthorizationStatus is an alias for PermissionStatus, so both return that enum.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using AuthorizationStatus = Xamarin.Essentials.PermissionStatus;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IPermissionService
    {
        Task<AuthorizationStatus> CheckAPermissionAsync<T>(T permission) where T : Permissions.BasePermission;

        Task<AuthorizationStatus> RequestAPermissionAsync<T>(T permission) where T : Permissions.BasePermission;

    }
}
