/*
 * Saves a cropped pet image. Init records the image to crop and whether its path is absolute. The
 * save command uploads the file at CroppedImagePath, puts the returned URL on the pet and saves
 * the pet through the account service. Only after both of those succeed does it delete the pet's
 * previous image from content storage and close the view with an edited-pet message.
 * CroppedImagePath falls back lazily to the pet's thumbnail path, so Parameter must be set before
 * that property is first read.
 */
using System.IO;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CropViewModel : BaseViewModel<CropParameter>
    {
        readonly IUserGeneratedContentService _ugcService;

        string _croppedImagePath;
        string _imageToCrop;
        bool _ImageIsAbsolutePath;
        IMvxCommand _saveCommand;

        public string CroppedImagePath
        {
            get
            {
                // An assigned null or empty value is also replaced by the thumbnail path on the
                // next read.
                if (string.IsNullOrEmpty(_croppedImagePath))
                {
                    _croppedImagePath = PathUtility.PetThumbnailPath(Parameter.Pet.Id);
                }
                return _croppedImagePath;
            }
            set
            {
                SetProperty(ref _croppedImagePath, value);
            }
        }

        public string ImageToCrop
        {
            get => _imageToCrop;
            set => SetProperty(ref _imageToCrop, value);
        }

        public bool ImageIsAbsolutePath
        {
            get => _ImageIsAbsolutePath;
            set => SetProperty(ref _ImageIsAbsolutePath, value);
        }

        /// <summary>
        /// Built on first access and cached, so bindings always get the same command instance.
        /// </summary>
        public IMvxCommand SaveCommand => _saveCommand ??
            (_saveCommand = new MvxAsyncCommand(Save));


        public CropViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.pet_image;
            _ugcService = aggregatedServices.UGCService;
        }
        async Task Save()
        {
            // Set inside the delegate passed to GetFromApi and read after it, so the view closes
            // only when the upload and the pet save both completed.
            var saved = false;
            await GetFromApi(async () =>
            {
                // The old image is deleted only after the new upload and the pet save succeed.
                var oldImageUrl = Parameter.Pet.ImageUrl;
                string url;

                // The stream stays open across the upload and the pet save and is disposed after
                // both.
                using(var stream = PathUtility.OpenFileAndGetStream(CroppedImagePath))
                {
                    url = await _ugcService.UploadImage(stream, CroppedImagePath);
                    if (!string.IsNullOrEmpty(url))
                    {
                        Parameter.Pet.ImageUrl = url;
                        // The pet instance returned by the service replaces the local one, so the
                        // published message carries the saved state.
                        Parameter.Pet = await AccountService.PutPetAsync(Parameter.Pet);
                        saved = true;
                    }
                }

                // Comparing against the new URL keeps the code from deleting the image that was
                // just uploaded when the service returns the same URL.
                if (saved && !string.IsNullOrEmpty(oldImageUrl) && oldImageUrl != url)
                {
                    var deleteFile = Path.GetFileName(oldImageUrl);
                    // This keeps the text after the first "?", so "a.jpg?key" yields "key". With
                    // no "?", IndexOf gives -1 and Substring(0) keeps the whole file name.
                    deleteFile = deleteFile.Substring(deleteFile.IndexOf("?") + 1);
                    await _ugcService.DeleteImageAsync(deleteFile);
                }
            });

            // Runs only when the upload and save succeeded.
            if (!saved)
                return;

            await CloseAndPublish(new PetUpdatedMessage(this,
                                  Parameter.Pet,
                                  UpdateType.Edited));
        }

        /// <summary>
        /// Only copies the parameter's values and completes synchronously. CroppedImagePath is left
        /// to its lazy default.
        /// </summary>
        protected override Task Init(CropParameter parameter)
        {
            ImageIsAbsolutePath = parameter.ImagePathIsAbsolute;
            ImageToCrop = parameter.ImageToCrop;

            return Task.FromResult(0);
        }
    }
}
