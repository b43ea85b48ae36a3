using Android.Widget;
using FFImageLoading.Cross;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Maps the core ScaleType enum onto the cached image view, under the name "ScaleType".
    /// </summary>
    public class ScaleTypeTargetBinding : MvxAndroidTargetBinding<MvxCachedImageView, Solvonix.Core.ScaleType>
    {
        public ScaleTypeTargetBinding(MvxCachedImageView target) : base(target)
        {
        }

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;
        
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<MvxCachedImageView>("ScaleType", imageView => new ScaleTypeTargetBinding(imageView)));
        }

        protected override void SetValueImpl(MvxCachedImageView target, Solvonix.Core.ScaleType value)
        {
            // Only these two values change the view. Center maps to Android Center, which
            // does no scaling. Any other value leaves the current scale type as it is.
            switch (value)
            {
                case Core.ScaleType.Center:
                    target.SetScaleType(ImageView.ScaleType.Center);
                    break;
                case Core.ScaleType.Fill:
                    target.SetScaleType(ImageView.ScaleType.FitXy);
                    break;
            }
        }
    }
}
