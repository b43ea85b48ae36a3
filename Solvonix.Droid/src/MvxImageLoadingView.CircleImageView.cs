/*
 * An image view that crops each loaded image to a circle, with a border when XML attributes supply
 * one. Only the attribute-set constructor reads the border size and color; the other constructors
 * use a plain circle. It also turns off the base class's loading placeholder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Util;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
namespace Solvonix.Droid
{
    [Android.Runtime.Register("solvonix.droid.MvxCircleImageLoadingView")]
    public sealed class MvxCircleImageLoadingView : BindableImageLoadingView
    {
        public MvxCircleImageLoadingView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Configure();
        }

        public MvxCircleImageLoadingView(Context context) : base(context)
        {
            Configure();
        }

        public MvxCircleImageLoadingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The size falls back to 0 when the attribute is absent, and a missing color comes
            // back null.
            var ta = context.ObtainStyledAttributes(attrs, Resource.Styleable.MvxCircleImageLoadingView);
            var borderSize = ta.GetFloat(Resource.Styleable.MvxCircleImageLoadingView_border_size, 0);
            var borderColor = ta.GetString(Resource.Styleable.MvxCircleImageLoadingView_border_color);
            Configure(borderSize, borderColor);
        }

        protected override bool _shouldSetLoadingImage => false;

        /// <summary>
        /// A border is applied only when a color is given and the size is positive. For example,
        /// size 2 with no color, or a color with size 0, both give a borderless circle. Assigning
        /// Transformations replaces any earlier list.
        /// </summary>
        private void Configure(float borderSize = 0, string borderColor = "")
        {
            if (!string.IsNullOrEmpty(borderColor) && borderSize > 0)
            {
                Transformations = new List<ITransformation>
                {
                    new CircleTransformation((double)borderSize, borderColor)
                };
            }
            else
            {
                Transformations = new List<ITransformation>
                {
                    new CircleTransformation()
                };
            }
        }
    }
}
