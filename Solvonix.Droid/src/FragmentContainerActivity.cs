/*
 * Hosts fragment content for FragmentContainerViewModel and adds photo picking, camera capture and
 * a PayPal return path. Each external activity is started with a fixed request code.
 * OnActivityResult turns the result into a picked image URI, a captured file path or a PayPal url
 * extra. The image goes to ViewModel.OnPetImageSelected and the url to PayPalCallback. For camera
 * capture, the target file path is kept in a field between starting the camera and receiving its
 * result.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using Android.Webkit;
using Java.IO;
using MvvmCross;
using Solvonix.Core;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;
using Android.Graphics;
using Android.Runtime;
using Android.Media;
using META = Android.Media.ExifInterface;
using ORIENT = Android.Media.Orientation;
using static Xamarin.Essentials.Platform;
using Android.Views;
using Android.Widget;
using Android.Database;
using Solvonix.DataObjects;
using Plugin.Permissions;
using Acr.UserDialogs;

namespace Solvonix.Droid
{
    /// <summary>
    /// Locks the screen to portrait.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
    public class FragmentContainerActivity : BaseMvxActivity<FragmentContainerViewModel>, IImageHandlerActivity
    {
        private string CapturedPhotoPath;
        /// <summary>
        /// These codes pick the branch in OnActivityResult.
        /// </summary>
        public const int PHOTO_PICKER  = 1111;
        public const int PHOTO_CAPTURE = 2222;
        public const int PAY_PAL = 3333;

        protected override int ContentFrameId => Resource.Id.fragment_container;

        protected override int LayoutId => Resource.Layout.fragment_container_view;

        protected override bool ShouldShowTitle => false;

        /// <summary>
        /// Receives the url extra from a successful PAY_PAL result. Nothing happens when it is
        /// unset.
        /// </summary>
        public  Action<string > PayPalCallback { get;  set; }

        protected override void OnResume()
        {
            base.OnResume();
            Presenter.Current.CurrentActivity = this;
        }

        public override void OnBackPressed()
        {
            // The content fragment gets the first chance to handle back. The base then checks for
            // a container fragment or the back stack.
            var contentFragment = SupportFragmentManager.FindFragmentById(ContentFrameId) as BaseFragment;
            if (contentFragment != null)
            {
                if (contentFragment.OnBackPressed())
                {
                    return;
                }
            }


            base.OnBackPressed();
        }

        //This is reached by returning from outside apps (maps, web browser, photo picker)
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // The base runs first, so registered result callbacks and the PayPal profile handler
            // run even for canceled results, which stop here.
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Canceled)
                return;

            switch (requestCode)
            {
                // The picked content URI is passed as a string, with false to mark it as not a
                // camera capture.
                case PHOTO_PICKER:
                    //Chosen image URI returned
                    var imgPath = data.Data.ToString();
                    if (ViewModel != null)
                    {
                        ViewModel.OnPetImageSelected(imgPath, false);
                    }
                    else
                        MvxLoggerWrapper.Warning("Unable to show selected image. FragmentContainerActivity ViewModel was null");
                    break;
                case PHOTO_CAPTURE:
                    //Returned after image capture
                    if (resultCode != Result.Ok)
                        return;

                    if (ViewModel != null)
                    {
                        ViewModel.OnPetImageSelected(CapturedPhotoPath, true);
                        // Cleared only after handing over. If ViewModel is null the path stays
                        // set.
                        CapturedPhotoPath = null;
                    }
                    else
                        MvxLoggerWrapper.Warning("Unable to show selected image. FragmentContainerActivity ViewModel was null");
                    break;
                case PAY_PAL:
                    if (resultCode != Result.Ok)
                        return;

                    string newToken = data.GetStringExtra("url");
                    PayPalCallback?.Invoke(newToken);
                    break;
            }
        }

        //Camera Image Capture code
        private File CreateImageFile()
        {
            // The name is JPEG_, the capture time and an underscore. CreateTempFile adds a unique
            // suffix and the .jpg extension.
            var timeStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            var imageFileName = "JPEG_" + timeStamp + "_";
            var storageDir = GetExternalFilesDir(Environment.DirectoryPictures);
            var image = File.CreateTempFile(imageFileName, ".jpg", storageDir);

            // This stores the path read when the PHOTO_CAPTURE result arrives.
            CapturedPhotoPath = image.AbsolutePath;

            return image;
        }

        public void StartImageCapture()
        {
            try
            {
                var intent = new Intent(MediaStore.ActionImageCapture);
                // Nothing starts when no camera app can handle the intent.
                if (intent.ResolveActivity(PackageManager) != null)
                {
                    //Create the file the camera will save the image to
                    var imageFile = CreateImageFile();
                    // The authority must match the FileProvider the app declares. The content URI
                    // lets the camera app write the file.
                    var fileUri = FileProvider.GetUriForFile(this, ApplicationContext.PackageName + ".fileprovider", imageFile);
                    //Pass into intent to tell camera where to save
                    intent.PutExtra(MediaStore.ExtraOutput, fileUri);

                    StartActivityForResult(intent, PHOTO_CAPTURE);
                }
            }
            catch (Exception e)
            {
                e.Data["method"] = "StartImagePicker";
                UserDialogs.Instance.Alert("Error StartImagePicker StartImagePicker" + e.Message, null);
                Mvx.IoCProvider.Resolve<ILogger>().Error(e);
            }
        }

        //Photo Utils code
        public void StartImagePicker()
        {
            try
            {
                Intent intent;
                // API 19 and later use the document picker with openable content. Older versions
                // use ActionPick.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                {
                    intent = new Intent(Intent.ActionOpenDocument);
                    intent.AddCategory(Intent.CategoryOpenable);
                }
                else
                {
                    intent = new Intent(Intent.ActionPick);
                }

                intent.SetType("image/*");
                StartActivityForResult(intent, PHOTO_PICKER);
            }
            catch (Exception e)
            {
                e.Data["method"] = "StartImagePicker";
                UserDialogs.Instance.Alert("Error StartImagePicker StartImagePicker" + e.Message, null);
                Mvx.IoCProvider.Resolve<ILogger>().Error(e);
            }
        }
    }
}
