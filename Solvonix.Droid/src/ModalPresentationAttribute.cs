using System;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ModalPresentationAttribute : MvxFragmentPresentationAttribute
    {
        /// <summary>
        /// Cached fragment in the main container. Popping back removes the target entry as well.
        /// </summary>
        public ModalPresentationAttribute(bool addToBackStack) : base(typeof(FragmentContainerViewModel), Resource.Id.main_view_fragment_container, addToBackStack, isCacheableFragment: true, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)
        {

        }

        /// <summary>
        /// The other forms the fragments are marked with; they add to the back stack as
        /// ModalPresentation(true) does, and the flags take no part in the presentation.
        /// </summary>
        public ModalPresentationAttribute(bool fullscreen = false, bool isModal = true, bool useTransparentBackground = false, bool withAnimation = true) : this(addToBackStack: true)
        {
        }
    }
}
