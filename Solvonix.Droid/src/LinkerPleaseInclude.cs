/*
 * Holds code that references events, properties and constructors of widget, binding and image-view
 * types that MvvmCross reaches only through reflection during data binding. Static references like
 * these keep the Xamarin linker from stripping those members from a linked build. For the linker,
 * the references matter rather than what each handler would do.
 */
using System;
using Android.OS;
using Android.Widget;
using Google.Ads.Identifier;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;

namespace Solvonix.Droid
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // Subscribing to Click and reading and writing Text keeps the event's add accessor and
            // the property's getter and setter, which are the members a click or text binding
            // uses.
            button.Click += (s, e) => {
                button.Text = button.Text + "";
            };
        }

        public void Include(AdvertisingIdClient advertisingIdClient)
        {
            // Calling GetAdvertisingIdInfo and reading IsLimitAdTrackingEnabled keeps that static
            // method and property of the Google advertising ID client in the build.
            var info = AdvertisingIdClient.GetAdvertisingIdInfo(Android.App.Application.Context);
            var adTrackingEnabled = info.IsLimitAdTrackingEnabled;
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(Android.Views.View view)
        {
            view.Click += (s, e) => {
                view.ContentDescription = view.ContentDescription + "";
            };
        }

        public void Include(TextView text)
        {
            // AfterTextChanged and Hint are kept along with Text, since bindings may target any of
            // them.
            text.AfterTextChanged += (sender, args) => {
                text.Text = text.Text + "";
            };
            text.Hint = text.Hint + "";
        }

        public void Include(CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) => {
                text.Text = text.Text + "";
            };
            text.Hint = text.Hint + "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb)
        {
            // The ProgressChanged event and the Progress getter and setter are what a SeekBar
            // progress binding needs.
            sb.ProgressChanged += (sender, args) => {
                sb.Progress = sb.Progress + 1;
            };
        }

        public void Include(RadioGroup radioGroup)
        {
            radioGroup.CheckedChange += (sender, args) => {
                radioGroup.Check(args.CheckedId);
            };
        }

        public void Include(RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) => {
                radioButton.Checked = args.IsChecked;
            };
        }

        public void Include(Android.App.Activity act)
        {
            act.Title = act.Title + ""; 
        }

        public void Include(System.Collections.Specialized.INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) => {
                // Reading every NotifyCollectionChangedEventArgs property keeps each of their
                // getters.
                var test = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
            };
        }

        public void Include(System.Windows.Input.ICommand command)
        {
            command.CanExecuteChanged += (s, e) => {
                // References CanExecuteChanged, CanExecute and Execute, the three ICommand members
                // a command binding calls.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        /// <summary>
        /// Constructing MvxPropertyInjector keeps its parameterless constructor available for
        /// reflective creation.
        /// </summary>
        public void Include(MvxPropertyInjector injector)
        {
            injector = new MvxPropertyInjector();
        }

        public void Include(System.ComponentModel.INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => {
                var test = e.PropertyName + "";
            };
        }

        public void Include(MvxTaskBasedBindingContext context)
        {
            context.Dispose();
            // Both Dispose and the parameterless constructor of MvxTaskBasedBindingContext are
            // referenced here.
            var context2 = new MvxTaskBasedBindingContext();
            context2.Dispose();
        }

        public void Include(FFImageLoading.Cross.MvxCachedImageView imageView)
        {
            imageView.ImagePath = imageView.ImagePath + "";
        }

        public void Include(MvxLazyImageLoadingView imageView)
        {
            imageView.ImagePath = imageView.ImagePath + "";
        }

        public void Include(RatingBar ratingBar)
        {
            // Visibility and RatingBarChange are referenced as well as Rating.
            ratingBar.Visibility = Android.Views.ViewStates.Gone;
            ratingBar.RatingBarChange += (sender, args) => {
                ratingBar.Rating = 0f + ratingBar.Rating;
            };
        }
    }
}
