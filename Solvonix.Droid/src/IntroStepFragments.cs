using Android.OS;
using Android.Views;
using MvvmCross;
using Solvonix.Core;

namespace Solvonix.Droid
{
    // Views of the onboarding steps 1 to 4 (step 5 is IntroStep5Fragment). The first step opens the
    // modal screen; each later step is pushed on its back stack. Their layouts are the
    // fragment_intro_step_* resources.

    [ModalPresentation(false)]
    public class IntroStep1Fragment : BaseFragment<IntroStep1ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_intro_step_1;
    }

    [ModalPresentation(true)]
    public class IntroStep2Fragment : BaseFragment<IntroStep2ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_intro_step_2;
    }

    [ModalPresentation(true)]
    public class IntroStep3Fragment : BaseFragment<IntroStep3ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_intro_step_3;
    }

    [ModalPresentation(true)]
    public class IntroStep4Fragment : BaseFragment<IntroStep4ViewModel>, IGetCroppedPhoto
    {
        protected override int FragmentId => Resource.Layout.fragment_intro_step_4;

        RawImageViewWithScaler CropView => View.FindViewById<RawImageViewWithScaler>(Resource.Id.crop_view);

        // The crop view shows each photo picked, and the step reads its crop through IGetCroppedPhoto.
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            Mvx.IoCProvider.RegisterSingleton<IGetCroppedPhoto>(this);
            ViewModel.SelectedPhotoWasSet += (sender, e) => CropView.Photo = ViewModel.SelectedPhoto;
        }

        public byte[] GetCroppedPhoto() => CropView.CroppedImage;
    }
}
