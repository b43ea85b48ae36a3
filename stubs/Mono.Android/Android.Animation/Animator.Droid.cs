// Stand-in for Mono.Android (Android.Views, not served here): plain views without drawing. A view keeps its
// properties; FindViewById answers the child with that id and creates it on demand (of the type
// asked for) when the layout has none, so activity and fragment code runs through. Inflating a layout gives an empty
// FrameLayout; menus keep their items.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Animation
{
	public partial interface ITimeInterpolator : Android.Runtime.IJavaObject { float GetInterpolation (float input); }

	public abstract partial class Animator : Java.Lang.Object
	{
		public interface IAnimatorListener : Android.Runtime.IJavaObject
		{
			void OnAnimationCancel (Animator? animation);
			void OnAnimationEnd (Animator? animation);
			void OnAnimationRepeat (Animator? animation);
			void OnAnimationStart (Animator? animation);
		}
		public virtual void Start () { }
		public virtual void Cancel () { }
		public event EventHandler? AnimationEnd;
	}

	public partial class ValueAnimator : Animator
	{
		public static ValueAnimator OfFloat (params float [] values) => new ValueAnimator ();
		public static ValueAnimator OfInt (params int [] values) => new ValueAnimator ();
		public ValueAnimator SetDuration (long duration) => this;
		public event EventHandler<AnimatorUpdateEventArgs>? Update;
		public Java.Lang.Object? AnimatedValue => null;
		public class AnimatorUpdateEventArgs : EventArgs { public ValueAnimator? Animation { get; set; } }
	}

	public sealed partial class ObjectAnimator : ValueAnimator
	{
		public static ObjectAnimator OfFloat (Java.Lang.Object? target, string? propertyName, params float [] values) => new ObjectAnimator ();
	}
}
