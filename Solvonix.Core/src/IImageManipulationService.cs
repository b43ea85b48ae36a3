namespace Solvonix.Core
{
    /// <summary>
    /// Service that manages things like re-sizing an image or blurring it, primarily
    /// used during Image Zoom operation
    /// </summary>
    public interface IImageManipulationService
    {
        /// <summary>
        /// scaleFactor resizes the image, e.g. 0.5 halves each side.
        /// </summary>
        byte[] ResampleImage(byte[] sourceImageData, float scaleFactor);
    }
}
