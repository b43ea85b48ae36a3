/*
 * A plain view whose background is a left-to-right gradient with three color stops, built from
 * System.Drawing colors. Each color setter stores its value and rebuilds the whole gradient from
 * all three stored colors, so the background changes after every single assignment. Colors not yet
 * assigned keep their default value in the gradient.
 */
using System.Drawing;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using AndroidX.Core.Content;
using AndroidX.Lifecycle;
using Microsoft.Extensions.Logging;
using MvvmCross;

namespace Solvonix.Droid
{
    [global::Android.Runtime.Register("solvonix.droid.GradientBackgroundView")]
    public class GradientBackgroundView : global::Android.Views.View
    { 
        private Color _startColor;
        private Color _centerColor;
        private Color _endColor;


        public GradientBackgroundView(Context context) : base(context)
        {
            Initialize();
        }

        public GradientBackgroundView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public GradientBackgroundView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            

        }

        public Color StartColor {
            get { return _startColor; }
            set { 
                _startColor = value;
                SetBackgroundGradient();
            }
        }
        public Color CenterColor {
            get { return _centerColor; }
            set {
                _centerColor = value;
                SetBackgroundGradient();
            }
        }
        public Color EndColor {
            get { return _endColor; }
            set {
                _endColor = value;
                SetBackgroundGradient();
            }
        }

        /// <summary>
        /// Reads the three properties and turns each into a packed int through ToUIColor and
        /// ToArgb. It then replaces Background with a new drawable each time, without reusing the
        /// previous one.
        /// </summary>
        private void SetBackgroundGradient()
        {
            var startColor = StartColor;
            var centerColor = CenterColor;
            var endColor = EndColor;

            // The array order sets the stop positions: the first color at the left edge, the
            // second at the centre, the last at the right edge.
            var gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.LeftRight, new int[]
               {
                StartColor.ToUIColor().ToArgb(),
                CenterColor.ToUIColor().ToArgb(),
                EndColor.ToUIColor().ToArgb()
            });
            Background = gradientDrawable;
        }
    }
}
