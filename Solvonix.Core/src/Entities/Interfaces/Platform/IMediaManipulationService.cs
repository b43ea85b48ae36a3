/*
 * Declares image operations that return bytes: rotate and resize from a stream, rotate only, or
 * resize existing bytes. The scale factor defaults to 0.2 and quality defaults to 100.
 */
using System.IO;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Platform
{
	public interface IMediaManipulationService
	{
		Task<byte[]> RotateAndResizeImageAsync(Stream stream, string imgFilePath, float scaleFactor = 0.2f, int quality = 100);
		Task<byte[]> GetRotatedStreamAsync(Stream stream, string imgFilePath);
		Task<byte[]> ResizeImageAsync(byte[] sourceImageData, float scaleFactor = 0.2f, int quality = 100);
	}
}
