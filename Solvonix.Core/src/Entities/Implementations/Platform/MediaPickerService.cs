/*
 * Gets photos from the camera or photo library, and files from the file picker, and turns each
 * into a MediaData holding the bytes plus name, identifier and any size error. Each public method
 * checks a permission, opens the picker, then hands the FileResult to one of two private
 * converters. If the permission is not granted, or the FileResult is null, the method returns
 * null; any exception is logged to the analytics service and also gives null. Images go through
 * the manipulation service to be rotated, or rotated and resized, while other files are copied
 * byte for byte.
 */
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Implementations.Configuration;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core.Entities.Implementations.Platform
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class MediaPickerService : ILocalMediaService
    {
        /// <summary>
        /// Used only by CheckImageSizeAsync; counted in decimal units, so 3,000,000 bytes rather
        /// than 3 MiB.
        /// </summary>
        private const int ThreeMegaBytes = 3000000;
        /// <summary>
        /// Checked against the processed image bytes, and only when the caller passes hasSizeLimit
        /// as true.
        /// </summary>
        private const int PhotoFileSizeLimit = 10000000;
        /// <summary>
        /// The limit for files that are not images; PickFileAsync always applies it.
        /// </summary>
        private const int OtherFileSizeLimit = 4500000;

        /// <summary>
        /// ContentType must match one of these exactly, so another image type such as GIF is
        /// handled as a plain file.
        /// </summary>
        private static readonly string[] ImageFileIdentifiers = { "image/png", "image/jpg", "image/jpeg" };

        private readonly IPermissionService _permissionService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IMediaManipulationService _mediaManipulationService;
        private readonly IPlatformService _platformService;

        public MediaPickerService(IPlatformService platformService, IAnalyticsService analyticsService, 
                                  IPermissionService permissionService, IMediaManipulationService mediaManipulationService)
        {
            _platformService = platformService;
            _analyticsService = analyticsService;
            _permissionService = permissionService;
            _mediaManipulationService = mediaManipulationService;
        }

        public bool IsCameraSupported => MediaPicker.IsCaptureSupported;

        public async Task<MediaData> TakePhotoAsync(MediaRequest request)
        {
            try
            {
                // A status other than Granted returns null before any capture UI opens.
                var cameraPermission = await _permissionService.CheckAPermissionAsync(new Permissions.Camera());

                if (cameraPermission != PermissionStatus.Granted)
                    return null;

                var mediaPickerOptions = new MediaPickerOptions { Title = request.Title };
                FileResult fileResult;
                // Android captures through Xamarin.Essentials, while other platforms hand the
                // capture to the platform service.
                if (Device.RuntimePlatform == "Android")
                {
                    fileResult = await MediaPicker.CapturePhotoAsync(mediaPickerOptions);
                }
                else
                {
                    fileResult = await _platformService.CapturePhotoAsync(mediaPickerOptions);
                }

                // Default flags apply, so the photo is rotated and resized.
                var mediaData = await GetMediaDataFromFileResultAsync(fileResult);

                return mediaData;
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }

            return null;
        }

        public async Task<MediaData> PickPhotoAsync(MediaRequest request)
        {
            try
            {
                // Checks the Photos permission, not Camera, despite the variable's name.
                var cameraPermission = await _permissionService.CheckAPermissionAsync(new Permissions.Photos());

                if (cameraPermission != PermissionStatus.Granted)
                    return null;

                var fileResult = await MediaPicker.PickPhotoAsync(new MediaPickerOptions { Title = request.Title });

                // Android rotates and resizes; other platforms only rotate and keep the original
                // resolution.
                if (Device.RuntimePlatform == "Android")
                {
                    return await GetMediaDataFromFileResultAsync(fileResult);
                }

                return await GetMediaDataFromFileResultAsync(fileResult,
                    shouldRotate: true,
                    shouldRotateAndResize: false);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the whole file into memory, then picks a manipulation. shouldRotateAndResize takes
        /// precedence over shouldRotate. If both are false, Content stays null.
        /// </summary>
        private async Task<MediaData> GetMediaDataFromFileResultAsync(FileResult fileResult,
                                                                      bool shouldRotate = true,
                                                                      bool shouldRotateAndResize = true,
                                                                      bool hasSizeLimit = false)
        {
            if (fileResult == null)
                return null;

            await using var stream = await fileResult.OpenReadAsync();
            using var streamReader = new StreamReader(stream);
            using var memStream = new MemoryStream();
            // BaseStream is the raw file stream, so the bytes are copied without any text decoding
            // by the StreamReader.
            await streamReader.BaseStream.CopyToAsync(memStream);
            byte[] imageBytes = null;

            if (shouldRotateAndResize)
            {
                // Applies scale 0.2 and quality 100, the same values CheckImageSizeAsync uses.
                imageBytes = await _mediaManipulationService.RotateAndResizeImageAsync(memStream, fileResult.FullPath, 0.2f, 100);
            }
            else if (shouldRotate)
            {
                imageBytes = await _mediaManipulationService.GetRotatedStreamAsync(memStream, fileResult.FullPath);
            }

            string errorMessage = null;
            // This is a nullable int. When imageBytes is null, the lifted comparison below is
            // false and no error is set.
            var fileSize = imageBytes?.Length;

            if (hasSizeLimit && fileSize > PhotoFileSizeLimit)
            {
                // The content is still returned alongside the error, so the caller decides whether
                // to reject it.
                errorMessage = AppResources.MaxFileSizeExceededErrorText;
            }

            return new MediaData
            {
                Content = imageBytes,
                MediaType = Enums.Shared.MediaType.Photo,
                FileName = fileResult.FileName,
                Identifier = ExtractIdentifier(fileResult.FullPath),
                Error = errorMessage
            };
        }

        private async Task<MediaData> GetFileDataFromFileResultAsync(FileResult fileResult, bool hasSizeLimit = false)
        {
            if (fileResult == null)
                return null;

            await using var stream = await fileResult.OpenReadAsync();
            using var streamReader = new StreamReader(stream);
            using var memStream = new MemoryStream();
            await streamReader.BaseStream.CopyToAsync(memStream);
            // ToArray copies the full buffer whatever the stream's position, so the copy leaving
            // the position at the end does no harm.
            var bytes = memStream.ToArray();
            string errorMessage = null;
            var fileSize = bytes.Length;

            // For example, 5,000,000 bytes is more than 4,500,000, so an error is set. Exactly
            // 4,500,000 passes.
            if (hasSizeLimit && fileSize > OtherFileSizeLimit)
            {
                errorMessage = AppResources.MaxFileSizeExceededErrorText;
            }

            return new MediaData
            {
                Content = bytes,
                MediaType = Enums.Shared.MediaType.File,
                FileName = fileResult.FileName,
                Identifier = ExtractIdentifier(fileResult.FullPath),
                ContentType = fileResult.ContentType,
                Error = errorMessage
            };
        }

        public async Task<MediaData> PickFileAsync(MediaRequest request)
        {
            try
            {
                // On Android 13 or later the storage read permission check is skipped, and the
                // picker opens directly.
                if (!AppSettings.IsAndroid13OrGreater)
                {
                    var filesPermission = await _permissionService.CheckAPermissionAsync(new Permissions.StorageRead());

                    if (filesPermission != PermissionStatus.Granted)
                        return null;
                }

                var fileResult = await FilePicker.PickAsync(new PickOptions
                {
                    PickerTitle = request.Title,
                    FileTypes = new FilePickerFileType(request.FileTypes)
                });

                // Image content types get rotation handling like PickPhotoAsync. On Android they
                // are also resized.
                if (IsImage(fileResult))
                {
                    return Device.RuntimePlatform == "Android" ?
                        await GetMediaDataFromFileResultAsync(fileResult) :
                        await GetMediaDataFromFileResultAsync(fileResult, shouldRotateAndResize: false);
                }

                // Other files keep their ContentType and are checked against OtherFileSizeLimit.
                return await GetFileDataFromFileResultAsync(fileResult, hasSizeLimit: true);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Resizes only when the array exceeds ThreeMegaBytes. For example, 3,500,000 bytes is
        /// shrunk with scale 0.2 and quality 100, while 3,000,000 bytes is returned unchanged.
        /// </summary>
        public async Task<byte[]> CheckImageSizeAsync(byte[] image)
        {
            if (image.IsNull())
                return null;

            var fileSize = image.Length;

            if (fileSize > ThreeMegaBytes)
            {
                image = await _mediaManipulationService.ResizeImageAsync(image, 0.2f, 100);
            }

            return image;
        }

        private string ExtractIdentifier(string sourceString)
        {
            // On Android the full path itself serves as the identifier.
            if (Device.RuntimePlatform == "Android")
                return sourceString;

            // Matches the first GUID-shaped run of uppercase hex digits, with optional braces or
            // hyphens. A path containing 3F2504E0-4F89-11D3-9A0C-0305E82C3301 yields that text.
            // The match is case sensitive, so lowercase hex gives null.
            Match match = new Regex(@"[{(]?[0-9A-F]{8}[-]?([0-9A-F]{4}[-]?){3}[0-9A-F]{12}[)}]?").Match(sourceString);
            return !match.Success ? null : match.Value;
        }

        /// <summary>
        /// This is an ordinal, case-sensitive comparison of the content type string.
        /// </summary>
        private bool IsImage(FileResult file) => ImageFileIdentifiers.Contains(file.ContentType);
    }
}
