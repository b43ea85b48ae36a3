/*
 * Returns the cropped photo synchronously as a byte array.
 */
namespace Solvonix.Core
{
    public interface IGetCroppedPhoto
    {
        byte[] GetCroppedPhoto();
    }
}
