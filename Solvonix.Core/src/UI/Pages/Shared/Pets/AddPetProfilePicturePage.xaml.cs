/*
 * Lets the user frame a pet photo by dragging and pinching. Each running gesture update changes a
 * zoom factor and two offsets, then reapplies them to the image as a single crop transformation.
 * Pan and pinch share the _mX/_mY baseline, which takes the current offsets whenever either
 * gesture completes, so the next gesture continues from there. Saving renders the image as PNG
 * into the view model and runs its save command.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Transformations;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPetProfilePicturePage : BaseAppPage<AddPetProfilePictureViewModel>
    {
        /// <summary>
        /// Offsets as of the last completed gesture; running updates add to these rather than
        /// replace them.
        /// </summary>
        private double _mX;
        private double _mY;

        /// <summary>
        /// Negative, so the crop moves opposite to the finger; for example, TotalX 200 gives an
        /// offset of -0.3 plus the baseline.
        /// </summary>
        private const double MRatioPan = -0.0015f;
        private const double MRatioZoom = 0.8f;

        //Trackers for the zoom and pan factors
        private double _currentZoomFactor = 1;
        private double _currentXOffset = 0;
        private double _currentYOffset = 0;

        public AddPetProfilePicturePage()
        {
            InitializeComponent();
        }

        private void ReloadImage()
        {
            // Assigns a new one-element list, so only the latest crop is applied.
            PetImage.Transformations = new List<FFImageLoading.Work.ITransformation>
            {
                new CropTransformation(_currentZoomFactor, _currentXOffset, _currentYOffset, 1.0f, 1.0f)
            };
        }
        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Completed:
                    _mX = _currentXOffset;
                    _mY = _currentYOffset;
                    break;

                case GestureStatus.Running:

                    _currentXOffset = e.TotalX * MRatioPan + _mX;
                    _currentYOffset = e.TotalY * MRatioPan + _mY;

                    ReloadImage();

                    break;
            }
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            switch (e.Status)
            {
                case GestureStatus.Completed:
                    _mX = _currentXOffset;
                    _mY = _currentYOffset;
                    break;

                case GestureStatus.Running:
                    // Grows the zoom in proportion to its current value; Scale 1.1 at zoom 2 adds
                    // 0.1 × 2 × 0.8 = 0.16, and the next line keeps it at least 1.
                    _currentZoomFactor += (e.Scale - 1) * _currentZoomFactor * MRatioZoom;
                    _currentZoomFactor = Math.Max(1, _currentZoomFactor);

                    _currentXOffset = e.ScaleOrigin.X * MRatioPan + _mX;
                    _currentYOffset = e.ScaleOrigin.Y * MRatioPan + _mY;

                    ReloadImage();

                    break;
            }
        }

        private async void SavePhotoButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                var imageData = await PetImage.GetImageAsPngAsync();

                // Set before the command runs, so the save uses these freshly rendered bytes.
                Model.CroppedPhoto = imageData;

                await Model.SavePhotoCommand.ExecuteAsync();
            }
            catch (Exception)
            {                
            }
        }
    }
}
