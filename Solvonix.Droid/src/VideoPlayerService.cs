/*
 * Plays a video by starting VideoPlayerActivity from the current top activity, passing the URL
 * under the "url" intent extra.
 */
using Android.Content;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class VideoPlayerService : IVideoPlayerService
    {
        public void Play(string url)
        {
            var context = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            var intent = new  Intent(context, typeof(VideoPlayerActivity));
            intent.PutExtra("url", url);
            context.StartActivity(intent);
        }
    }
}
