/*
 * Shows the final intro step: a title built from the pet's name and a password entry whose masking
 * follows the view model. OnCreateView reads the display metrics first so the title can drop its
 * line break on small screens. It then lets the base class inflate the layout, sets the title,
 * stores the password EditText and binds ShowPassword to the view model's
 * PasswordEntry.SecureTextEntry. The binding must come after _passwordTextEntry is stored, because
 * each set of ShowPassword calls TogglePassword, which writes to that field.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class IntroStep5Fragment : BaseFragment<IntroStep5ViewModel>
    {
        const double SMALL_SCREEN_SCALE_FACTOR = 0.8;
        protected override int FragmentId => Resource.Layout.IntroStep5Fragment;
        public override bool ShowToolBar => false;
        bool _showPassword = false;

        EditText _passwordTextEntry = null;

        public bool ShowPassword
        {
            get => this._showPassword;

            set
            {
                this._showPassword = value;

                this.TogglePassword();
            }
        }     

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var display = Activity.WindowManager.DefaultDisplay;
            DisplayMetrics outMetrics = new DisplayMetrics();
            display.GetMetrics(outMetrics);

            // A screen counts as small when it is under 1000 pixels tall at density 1.5 or lower:
            // 800 px at 1.5 is small, while 960 px at 2.0 is not.
            bool isSmallScreen = outMetrics.HeightPixels < 1000 && outMetrics.Density <= 1.5;

            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.title);
            var petName = this.ViewModel.Parameter.Pet.Name;
            // A name ending in a lower-case "s" gets only an apostrophe. For example, "Chris" on a
            // small screen gives "Chris' Profile Complete!", while "Max" on a larger screen gives
            // "Max's " followed by a line break and then "Profile Complete!".
            string labelText = petName + "'" + ((petName.Substring(petName.Length-1, 1) == "s") ? "" : "s") + " " + (isSmallScreen ? "" : "\n") + "Profile Complete!";

            title.Text = labelText;

            _passwordTextEntry = view.FindViewById<EditText>(Resource.Id.entryCell);

            _passwordTextEntry.Hint = "Password*";

            var bindingSet = this.CreateBindingSet<IntroStep5Fragment, IntroStep5ViewModel>();
            bindingSet.Bind(this).For(p => p.ShowPassword).To(vm => vm.PasswordEntry.SecureTextEntry);
            bindingSet.Apply();

            return view;
        }        

        private void TogglePassword()
        {
            // ShowPassword carries the SecureTextEntry value, so false shows the text in plain
            // form and true masks it.
            if (!this.ShowPassword)
            {
                _passwordTextEntry.TransformationMethod = global::Android.Text.Method.HideReturnsTransformationMethod.Instance;
            }
            else
            {
                _passwordTextEntry.TransformationMethod = global::Android.Text.Method.PasswordTransformationMethod.Instance;
            }
        }

        public override bool OnBackPressed()
        {
            ViewModel.GoBackCommand.Execute();

            return true;
        }
    }
}
