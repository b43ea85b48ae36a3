/*
 * Drives a photo-picking step for a pet. It lists recent gallery photos as cells and lets the user
 * tap one, take a camera photo or choose one from the library. The gallery and library paths first
 * go through CheckPhotoAvailability, which requests the Photos permission, while camera capture
 * requests the Camera permission and blocks re-entry through IsTakingPhoto. Every assignment to
 * SelectedPhoto raises SelectedPhotoWasSet. DoGoNext reads cropped bytes from a container-resolved
 * IGetCroppedPhoto, stores them on the shared PetParameter, then either closes with a
 * PetImageSelectedMessage or navigates to IntroStep5ViewModel.
 */
using Acr.UserDialogs;
using Humanizer;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Plugin.Permissions.Abstractions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using PermissionException = Xamarin.Essentials.PermissionException;

namespace Solvonix.Core
{
    public class IntroStep4ViewModel : BaseIntroStepListViewModel
    {
        private bool _progressVisible;
        /// <summary>
        /// Unlike the SetProperty-based properties below, this setter raises PropertyChanged on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        public bool ProgressVisible
        {
            get { return _progressVisible; }
            set
            {
                _progressVisible = value;
                RaisePropertyChanged(() => ProgressVisible);
            }
        }

        public IntroStep4ViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ListItems = new MvxObservableCollection<BaseCellViewModel>();
        }

        public override bool HandleSelection => true;
        public event EventHandler SelectedPhotoWasSet;
        /// <summary>
        /// Copies the handler to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnSelectedPhotoWasSet(EventArgs e)
        {
            var handler = SelectedPhotoWasSet;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private GalleryPhoto _SelectedPhoto;
        public GalleryPhoto SelectedPhoto
        {
            get { return _SelectedPhoto; }
            set
            {
                // The event fires after every assignment, including a repeated value, and passes
                // null rather than EventArgs.Empty, so handlers must not dereference the args.
                SetProperty(ref _SelectedPhoto, value);
                OnSelectedPhotoWasSet(null);
            }
        }

        /// <summary>
        /// Multiplied by ScaleFactor to give the size requested from FetchPhoto, e.g. 320 * 3 =
        /// 960. Both stay 0 until set, which makes the requested size 0.
        /// </summary>
        private double _ConstrainingDimension;
        public double ConstrainingDimension
        {
            get { return _ConstrainingDimension; }
            set { SetProperty(ref _ConstrainingDimension, value); }
        }

        private double _ScaleFactor;
        public double ScaleFactor
        {
            get { return _ScaleFactor; }
            set { SetProperty(ref _ScaleFactor, value); }
        }

        private byte[] _CroppedImageBytes;
        public byte[] CroppedImageBytes
        {
            get { return _CroppedImageBytes; }
            set { SetProperty(ref _CroppedImageBytes, value); }
        }

        private string _SkipButtonText;
        public string SkipButtonText
        {
            get { return _SkipButtonText; }
            set { SetProperty(ref _SkipButtonText, value); }
        }

        private bool _IsTakingPhoto;
        public bool IsTakingPhoto
        {
            get { return _IsTakingPhoto; }
            set 
            { 
                SetProperty(ref _IsTakingPhoto, value);
                // Re-evaluates TakePhotoCommand's CanExecute so bound controls disable while a
                // capture runs. Reading the property here also creates the command if it does not
                // exist yet.
                TakePhotoCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Returns a delegate rather than a bool so the command re-reads IsTakingPhoto each time
        /// CanExecute is queried.
        /// </summary>
        private Func<bool> CanTakePhoto()
        {
            return () => { return !IsTakingPhoto; };
        }

        /// <summary>
        /// Tracking is posted only during onboarding. When offline it navigates to
        /// NoConnectionViewModel but still finishes initialization, and the connectivity
        /// subscription later dismisses that screen.
        /// </summary>
        protected override Task Init(PetParameter parameter)
        {
            if (Parameter.IsOnBoarding)
            {
                TrackingService.PostTrackingEvent("intro-step4");
            }

            SubscribeForMessage<ConnectivityChangedMessage>(OnConnectivityChanged);

            ProgressVisible = Parameter.IsOnBoarding;
            if (!ConnectivityHelper.IsConnected)
            {
                NavigationService.Navigate<NoConnectionViewModel>();
            }

            this.SkipButtonText = parameter.IsPetProfileImage ? "Cancel" : "Skip";

            return base.Init(parameter);
        }

        /// <summary>
        /// Any NetworkAccess other than Internet (for example Local or ConstrainedInternet) opens
        /// the no-connection screen again, once per such message. Regaining Internet closes it
        /// through the full-screen presentation hint.
        /// </summary>
        protected void OnConnectivityChanged(ConnectivityChangedMessage msg)
        {
            // dismiss no connection view
            if (msg.Parameter.NetworkAccess != NetworkAccess.Internet)
            {
                NavigationService.Navigate<NoConnectionViewModel>();
                return;
            }
            else
            {
                NavigationService.ChangePresentation(new CloseFullScreenPresentationHint());
            }
        }

        #region Commands and Selection
        /// <summary>
        /// Taps are ignored while busy. The item is expected to be a
        /// PhotoGalleryCollectionCellViewModel, and its photo is refetched at ConstrainingDimension
        /// * ScaleFactor. The finally clears IsBusy even if the fetch throws, and the base handler
        /// runs only after a successful fetch.
        /// </summary>
        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (this.IsBusy)
            {
                return;
            }

            this.IsBusy = true;
            try
            {
                this.SelectedPhoto = await PhotoGalleryService.FetchPhoto((item as PhotoGalleryCollectionCellViewModel).GalleryPhoto.Identifier, (ConstrainingDimension * ScaleFactor));            
            }
            finally
            {
                this.IsBusy = false;
            }

            await base.ItemSelectedAsync(item);
        }

        /// <summary>
        /// The constrainingDimension argument sizes the list photos only and is separate from the
        /// ConstrainingDimension property. Without Photos permission it returns with IsBusy reset
        /// and leaves the list untouched. Otherwise the list is cleared before the fetch, so a
        /// failed fetch leaves it empty.
        /// </summary>
        public async Task FetchRecentGalleryPhotos(double constrainingDimension = 500, int count = 100)
        {
            IsBusy = true;

            if (!await CheckPhotoAvailability())
            {
                IsBusy = false;
                return;
            }

            ListItems.Clear();

            var photoList = await PhotoGalleryService.FetchRecentPhotos(constrainingDimension, count);

            foreach (var photo in photoList)
            {
                ListItems.Add(new PhotoGalleryCollectionCellViewModel()
                {
                    GalleryPhoto = photo
                });
            }

            // Picks the first listed photo when nothing is selected yet.
            await UpdateSelectedPhotoIfNeeded();

            IsBusy = false;
        }

        /// <summary>
        /// Requests the Photos permission again, then fetches the first list item at full size. It
        /// does nothing if a photo is already selected or the list is empty.
        /// </summary>
        public async Task UpdateSelectedPhotoIfNeeded()
        {
            if (!await CheckPhotoAvailability())
            {
                return;
            }

            if (SelectedPhoto == null && ListItems.Any())
            {
                var item = (ListItems.First() as PhotoGalleryCollectionCellViewModel).GalleryPhoto;

                SelectedPhoto = await PhotoGalleryService.FetchPhoto(item.Identifier, (ConstrainingDimension * ScaleFactor));

            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each command is created lazily on first access and cached, so bindings always receive
        /// the same instance.
        /// </summary>
        private IMvxCommand _GoBackCommand;
        public IMvxCommand GoBackCommand
        {
            get { return _GoBackCommand ?? (_GoBackCommand = new MvxAsyncCommand(DoGoBack)); }
        }

        private IMvxCommand _SkipCommand;
        public IMvxCommand SkipCommand
        {
            get { return _SkipCommand ?? (_SkipCommand = new MvxCommand(DoSkip)); }
        }

        private IMvxCommand _GoNextCommand;
        public IMvxCommand GoNextCommand
        {
            get { return _GoNextCommand ?? (_GoNextCommand = new MvxAsyncCommand(DoGoNext)); }
        }

        private IMvxCommand _TakePhotoCommand;
        public IMvxCommand TakePhotoCommand
        {
            get { return _TakePhotoCommand ?? (_TakePhotoCommand = new MvxAsyncCommand(DoTakePhoto, CanTakePhoto())); }
        }

        private IMvxCommand _SelectPhotoFromLibrary;
        public IMvxCommand SelectPhotoFromLibrary
        {
            get { return _SelectPhotoFromLibrary ?? (_SelectPhotoFromLibrary = new MvxAsyncCommand(DoSelectPhotoFromLibrary)); }
        }

        private Task DoGoBack()
        {
            return Close();
        }

        /// <summary>
        /// Clearing NewPetImageData ensures later steps see no image. In profile-image mode it only
        /// closes, otherwise it moves to step 5 with the same parameter object.
        /// </summary>
        private void DoSkip()
        {
            Parameter.NewPetImageData = null;

            if (Parameter.IsPetProfileImage)
            {
                this.Close();
                return;
            }

            NavigationService.Navigate<PetParameter>(typeof(IntroStep5ViewModel), Parameter);
        }

        /// <summary>
        /// A null or empty crop leaves any earlier NewPetImageData in place rather than clearing
        /// it. The resampled bytes replace the crop only when resampling returns non-null. IsBusy
        /// is cleared before navigating, and in profile-image mode the published message carries
        /// CroppedImageBytes, which may be null or empty.
        /// </summary>
        private async Task DoGoNext()
        {
            if (this.IsBusy)
            {
                return;
            }

            this.IsBusy = true;

            CroppedImageBytes = Mvx.IoCProvider.Resolve<IGetCroppedPhoto>().GetCroppedPhoto();
            if (CroppedImageBytes != null && CroppedImageBytes.Length != 0)
            {
                var resampledImage = ImageManipulationService.ResampleImage(CroppedImageBytes, 0.2f);
                if (resampledImage != null)
                {
                    CroppedImageBytes = resampledImage;
                }

                Parameter.NewPetImageData = CroppedImageBytes;
            }
            this.IsBusy = false;

            if (Parameter.IsPetProfileImage)
            {
                await CloseAndPublish(new PetImageSelectedMessage(this, CroppedImageBytes));
            }
            else
            {
                await NavigationService.Navigate<PetParameter>(typeof(IntroStep5ViewModel), Parameter);
            }
        }

        private const string _permissionsRequiredMessage = "Camera and Photo permissions are required for pet profile images. After saving your pet, you can grant Solvonix access to Camera and Photos in your device settings, and add a photo later.";
        private const string _permissionsRequiredTitle = "Permissions Required";
        private async Task DoTakePhoto()
        {
            try
            {
                // Set before the permission request so the command disables at once. The early
                // returns below still pass through the finally, which re-enables it.
                IsTakingPhoto = true;

                var status = await PermissionHelper.RequestNonLocationPermission(Permission.Camera, true, _permissionsRequiredMessage, _permissionsRequiredTitle);
                if (status != PermissionStatus.Granted) return;

                if (!MediaPicker.IsCaptureSupported)
                {
                    // When capture is unsupported, the user is pointed to the app settings page
                    // with the same permission text.
                    await PermissionHelper.ShowSettingsMessage(Permission.Camera, _permissionsRequiredMessage, _permissionsRequiredTitle, PlatformSettingSection.ApplicationSettings);
                    return;
                }

                // capture a picture
                var capturedMedia = await MediaPicker.CapturePhotoAsync();
                await CompleteImageProcessing(capturedMedia);

            }
            catch (PermissionException ex)
            {
                // A PermissionException shows the permissions text, while any other failure shows
                // a generic camera alert.
                await UserDialogs.AlertAsync(_permissionsRequiredMessage, _permissionsRequiredTitle);
            }
            catch (Exception ex)
            {
                await UserDialogs.AlertAsync("An unexpected issue occurred while attempting to access your camera.", "Camera Access Failed");
            }
            finally
            {
                IsTakingPhoto = false;
            }
        }

        private async Task DoSelectPhotoFromLibrary()
        {
            // Passes a localized override so the settings prompt explains that picking is
            // unavailable.
            if (!await this.CheckPhotoAvailability(strings.photo_picking_is_unavailable)) return;

            try
            {
                // pick a file from device
                var pickedMedia = await MediaPicker.PickPhotoAsync();
                await CompleteImageProcessing(pickedMedia);
            }
            catch (PermissionException ex)
            {
                await UserDialogs.AlertAsync(_permissionsRequiredMessage, _permissionsRequiredTitle);
            }
            catch (Exception ex)
            {
                await UserDialogs.AlertAsync(ex.Message, strings.Error, strings.OK);
            }
        }

        /// <summary>
        /// Null media ends the method without changing the selection. The photo becomes the
        /// selection, and the crop is read back right after.
        /// </summary>
        private async Task CompleteImageProcessing(FileResult media)
        {
            if (media == null)
            {
                return;
            }

            byte[] imageData = null;
            using (var stream = await media.OpenReadAsync())
            {
                if (stream == null)
                {
                    await UserDialogs.AlertAsync("An unexpected issue occurred while attempting to process your image. If the problem persists, please choose 'Skip'.", "Image Processing Failed");
                    return;
                }

                // Fills the buffer in a loop because Read may return fewer bytes than asked. For a
                // 1000-byte stream, a first read of 600 leaves offset 600 and asks for 400 more. A
                // read of 0 stops early, leaving the tail zero-filled.
                imageData = new byte[stream.Length];
                int offset = 0;
                while (offset < imageData.Length)
                {
                    int read = stream.Read(imageData, offset, imageData.Length - offset);
                    if (read <= 0)
                    {
                        break;
                    }
                    offset += read;
                }
            }

            // The identifier comes from the file's full path, and the creation date is the local
            // time of processing, not the photo's own date.
            var cameraPhoto = new GalleryPhoto()
            {
                Data = imageData,
                Identifier = PhotoIdentifierExtractionService.ExtractIdentifier(media.FullPath),
                CreationDate = DateTime.Now
            };

            // Runs on the main thread because setting SelectedPhoto raises SelectedPhotoWasSet for
            // the view. The crop is read only after the selection is set.
            InvokeOnMainThread(async () =>
            {
                SelectedPhoto = cameraPhoto;
                CroppedImageBytes = Mvx.IoCProvider.Resolve<IGetCroppedPhoto>().GetCroppedPhoto();
            });
        }

        /// <summary>
        /// Starts as false, so a faulted permission request yields false without any prompt. The
        /// callback passed to the helper resets IsBusy.
        /// </summary>
        private async Task<bool> CheckPhotoAvailability(string overrideSettingsMessage = null)
        {
            bool returnValue = false;
            PermissionStatus status = PermissionStatus.Unknown;
            await PermissionHelper.RequestNonLocationPermission(Permission.Photos, true, _permissionsRequiredMessage, _permissionsRequiredTitle, () => { IsBusy = false; }).ContinueWith(async (t) =>
            {
                if(!t.IsFaulted)
                {
                    status = t.Result;
                        // Only Granted yields true. Any other status leads to the settings
                        // message, using the override text when one is given, and IsBusy is then
                        // forced off.
                        if (status == PermissionStatus.Granted)
                            returnValue = true;
                        else
                        {
                        ForceBusyIfPreviouslyWasBusy();
                            await PermissionHelper.ShowSettingsMessage(Permission.Photos, overrideSettingsMessage ?? _permissionsRequiredMessage, _permissionsRequiredTitle, PlatformSettingSection.ApplicationSettings);
                        }
                    
                    ForceNotBusy();
                }
            });

            return returnValue;
        }
        #endregion
    }
}
