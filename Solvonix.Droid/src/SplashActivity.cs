/*
 * Shows the splash theme, then launches MainActivity from a background task and finishes itself
 * once that task completes.
 */
using Android.App;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.AppCompat.App;
using Android.Content.PM;

namespace Solvonix.Droid
{
    [Activity(Theme = "@style/MainTheme.SplashScreen", MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : AppCompatActivity
    {
        protected override void OnResume()
        {
            base.OnResume();

            var task = new Task(StartMainActivity);
            // NoHistory keeps the splash off the back stack, and Finish ends it after the launch
            // call runs.
            task.ContinueWith((t) => { Finish(); });
            task.Start();
        }

        private void StartMainActivity()
        {
            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
        }
    }
}
