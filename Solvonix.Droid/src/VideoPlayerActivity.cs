/*
 * Plays a full-screen video from the "url" intent extra with a media controller, and closes when
 * playback completes or Back is pressed. OnPause records the playback position and whether the
 * user had paused. OnResume registers for the prepared callback, where OnPrepared seeks back and
 * then either starts or stays paused. Orientation and screen-size changes are declared as handled,
 * so rotation doesn't recreate the activity or reset playback.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Widget;

using AndroidX.AppCompat.App;

using System;

namespace Solvonix.Droid
{
    [Activity(Theme = "@style/MyTheme.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class VideoPlayerActivity : AppCompatActivity, MediaPlayer.IOnCompletionListener, MediaPlayer.IOnPreparedListener
    {
        /// <summary>
        /// True when the player was already paused at OnPause, meaning the user had paused it;
        /// OnPrepared then keeps it paused and clears the flag.
        /// </summary>
        private bool _manualPause;
        private VideoView _videoPlayer;
        private int _currentPosition = 0;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.view_videoplayer);

            _videoPlayer = FindViewById<VideoView>(Resource.Id.videoView);

            string url = string.Empty;

            if (Intent.Extras != null)
            {
                url = Intent.Extras.GetString("url");

                if (!string.IsNullOrEmpty(url))
                {
                    MediaController mediaController = new MediaController(this);
                    _videoPlayer.SetMediaController(mediaController);
                    _videoPlayer.SetOnCompletionListener(this);
                    _videoPlayer.SetVideoURI(Android.Net.Uri.Parse(url));
                }
            }

            // Reached only when an extras bundle exists but holds no url string; with no extras at
            // all, url stays empty and nothing is thrown.
            if (url == null)
            {
                throw new Java.Lang.IllegalArgumentException("Must set url extra paremeter in intent.");
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Example: a video playing at 42000 ms is paused here, the flag stays false and 42000
            // is recorded, so OnPrepared seeks there and starts again.
            if (_videoPlayer != null && _videoPlayer.IsPlaying)
            {
                _videoPlayer.Pause();
                _manualPause = false;
            }
            else if (_videoPlayer != null)
            {
                _manualPause = true;
            }
            _currentPosition = _videoPlayer.CurrentPosition;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Registered on each resume so that a re-prepared video is positioned from the saved
            // state.
            _videoPlayer.SetOnPreparedListener(this);
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        public void OnCompletion(MediaPlayer mp)
        {
            Finish();
        }

        public void OnPrepared(MediaPlayer mp)
        {
            _videoPlayer.SeekTo(_currentPosition);
            if (_manualPause)
            {
                _videoPlayer.Pause();
                _manualPause = false;
            }
            else
            {
                _videoPlayer.Start();
            }
        }

        public override void OnBackPressed()
        {
            Finish();
        }
    }
}
