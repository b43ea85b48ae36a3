using System.IO;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Saves a cropped pet photo, replacing the pet's previous image.
    /// </summary>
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
                // Falls back to the pet's thumbnail path, so Parameter must be set before first
                // read.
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

        public IMvxCommand SaveCommand => _saveCommand ??
            (_saveCommand = new MvxAsyncCommand(Save));


        public CropViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.pet_image;
            _ugcService = aggregatedServices.UGCService;
        }
        async Task Save()
        {
            await GetFromApi(async () =>
            {
                // The old image is deleted before the new upload, so a failed upload leaves the
                // pet without a stored image.
                if (!string.IsNullOrEmpty(Parameter.Pet.ImageUrl))
                {
                    var deleteFile = Path.GetFileName(Parameter.Pet.ImageUrl);
                    // Keeps the text after the first "?"; with no "?", IndexOf gives -1 and the
                    // whole name is kept.
                    deleteFile = deleteFile.Substring(deleteFile.IndexOf("?") + 1);
                    await _ugcService.DeleteImageAsync(deleteFile);
                }

                using(var stream = PathUtility.OpenFileAndGetStream(CroppedImagePath))
                {
                    var url = await _ugcService.UploadImage(stream, CroppedImagePath);
                    // The pet is only updated when the upload returns a URL; otherwise ImageUrl
                    // keeps the old value.
                    if (!string.IsNullOrEmpty(url))
                    {
                        Parameter.Pet.ImageUrl = url;
                        Parameter.Pet = await AccountService.PutPetAsync(Parameter.Pet);
                    }
                }
            });

            // Runs even if the upload or save failed, publishing whatever Parameter.Pet holds.
            await CloseAndPublish(new PetUpdatedMessage(this,
                                  Parameter.Pet,
                                  UpdateType.Edited));
        }

        protected override Task Init(CropParameter parameter)
        {
            ImageIsAbsolutePath = parameter.ImagePathIsAbsolute;
            ImageToCrop = parameter.ImageToCrop;

            return Task.FromResult(0);
        }
    }
}
