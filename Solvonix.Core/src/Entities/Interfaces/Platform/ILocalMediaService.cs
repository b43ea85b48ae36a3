/*
 * Defines device media access: take or pick a photo, or pick a file, each turning a MediaRequest
 * into MediaData. It also has a camera-support flag and an image-size check on a byte array.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Interfaces.Platform
{
    public interface ILocalMediaService
    {
        bool IsCameraSupported { get; }
        Task<MediaData> TakePhotoAsync(MediaRequest request);
        Task<MediaData> PickPhotoAsync(MediaRequest request);
        Task<MediaData> PickFileAsync(MediaRequest request);
        Task<byte[]> CheckImageSizeAsync(byte[] image);
    }
}
