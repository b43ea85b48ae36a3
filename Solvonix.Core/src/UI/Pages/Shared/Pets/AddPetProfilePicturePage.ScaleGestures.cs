/*
 * Lets the user zoom the pet image by pinching and drag it by panning, and closes the modal page
 * when Save is clicked. Pinching scales the image about its top-left corner, never below 1, and
 * stores the final scale in xScale. Panning moves the image within limits set by the current
 * scale, and keeps where it stops in panX and panY so the next pan continues from there.
 */
using System;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class AddPetProfilePicturePage : BaseAppPage<AddPetProfilePictureViewModel>
    {
        private double startScale;
        private double xScale;
        private double panX;
        private double panY;

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status.Equals(GestureStatus.Started))
            {
                startScale = PetImage.Scale;
                // With the anchor at the top-left the image grows right and down, so panning only
                // needs offsets of zero or less.
                PetImage.AnchorX = 0;
                PetImage.AnchorY = 0;
            }

            if (e.Status.Equals(GestureStatus.Running))
            {
                // Each new pinch continues from the current zoom: for example, a start scale of
                // 1.5 and a pinch factor of 1.2 give 1.7.
                double current = e.Scale + (startScale - 1);
                PetImage.Scale = Math.Max(1, current);
            }

            if (e.Status.Equals(GestureStatus.Completed))
            {
                xScale = PetImage.Scale;

                if (PetImage.Scale <= 1)
                {
                    PetImage.TranslateTo(0, 0);
                }
            }
        }

        private async void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            // Pans are ignored only while startScale is exactly 1 and no pinch has completed yet.
            if (startScale == 1 && xScale == 0)
                return;

            const double luft = 8;

            // Handle the pan
            switch (e.StatusType)
            {
                case GestureStatus.Running:
                    // For example, width 200 at scale 1.5 allows an offset from -100 to 0. The pan
                    // distance is multiplied by the scale and added to the stored offset.
                    double maxXTrans = PetImage.Width * (PetImage.Scale - 1);
                    double calculatedXTrans = panX + (e.TotalX * PetImage.Scale);
                    double xTrans = Math.Max(Math.Min(0, calculatedXTrans), -maxXTrans);

                    double maxYTrans = PetImage.Height * (PetImage.Scale - 1);
                    double calculatedYTrans = panY + (e.TotalY * PetImage.Scale);
                    double yTrans = Math.Max(Math.Min(0, calculatedYTrans), -maxYTrans);

                    await PetImage.TranslateTo(xTrans, yTrans, 100, Easing.Linear);
                    break;

                case GestureStatus.Completed:
                    if (PetImage.Scale <= 1)
                    {
                        await PetImage.TranslateTo(0, 0, 100, Easing.Linear);
                    }

                    // Store the translation delta's of the wrapped view.
                    panX = PetImage.TranslationX;
                    panY = PetImage.TranslationY;

                    // luft gives 8 units of slack before an offset past the vertical limit snaps
                    // the image back to the origin.
                    if (PetImage.TranslationY > (PetImage.Height * (PetImage.Scale - 1)) + luft)
                    {
                        panY = 0;
                        await PetImage.TranslateTo(0, 0, 100, Easing.Linear);
                    }

                    break;
            }
        }

        private async void SavePhotoButton_OnClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
