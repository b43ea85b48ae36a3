using MvvmCross;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Solvonix.Core;
using System;

namespace Solvonix.Droid
{
    /// <summary>
    /// Attribute class used to specify how a fragment view should be shown. Use this
    /// attribute when you have navigation within fragment container. When fragment view is pushed,
    /// previous ones are poped from the stack.
    /// 
    /// You should apply this attribute to classes which inherit from <see cref="MvxFragment"/>
    /// or <see cref="MvxFragment{TViewModel}"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PushPresentationAttribute : MvxFragmentPresentationAttribute
    {
        /// <summary>
        /// Every pushed screen goes into the main fragment container. Cached fragments are the
        /// default.
        /// </summary>
        public PushPresentationAttribute(Type activityHostViewModelType, bool isRoot = false, bool addToBackStack = true, bool isCacheableFragment = true) : base(activityHostViewModelType, Resource.Id.main_view_fragment_container, addToBackStack, isCacheableFragment: isCacheableFragment, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)
        {
            // Root screens fade in and out and hold on pop. Other screens use the fixed animation
            // resources for all four transitions.
            this.EnterAnimation = isRoot ? Android.Resource.Animation.FadeIn : 2130771998;
            this.ExitAnimation = isRoot ? Android.Resource.Animation.FadeOut : 2130772001;
            this.PopEnterAnimation = isRoot ? Resource.Animation.hold : 2130771997;
            this.PopExitAnimation = isRoot ? Resource.Animation.hold : 2130772002;
        }

        /// <summary>
        /// The other forms the fragments are marked with: the host and the back stack choice take
        /// effect as above; the remaining flags take no part in the presentation.
        /// </summary>
        public PushPresentationAttribute(Type activityHostViewModelType, bool addToBackStack, bool addClearBackStackForRoot = false, bool addClearBackStackForRootIfChanged = false, bool animated = true) : this(activityHostViewModelType, isRoot: false, addToBackStack: addToBackStack)
        {
        }

        public PushPresentationAttribute(Type activityHostViewModelType, bool addToBackstack, bool requiresAuthentication) : this(activityHostViewModelType, isRoot: false, addToBackStack: addToBackstack)
        {
        }

        public PushPresentationAttribute(Type viewModelType, bool useHamburger, bool addToBackStack, bool clearBackStackBefore, bool isRoot = false, bool isCacheableFragment = true) : this(viewModelType, isRoot: isRoot, addToBackStack: addToBackStack, isCacheableFragment: isCacheableFragment)
        {
        }

        public bool BackStackInclusive { get; set; }

        public bool Animated { get; set; }

        public bool WithToolbarTransition { get; set; }
    }

    /// <summary>
    /// Several attributes may sit on one class, one per host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class XF_PushPresentationAttribute : MvxFragmentPresentationAttribute
    {
        /// <summary>
        /// extending PushPresentationAttribute caused problems when VCs with secondary VMs closed and tab presentation broke
        /// </summary>
        public MvxFragmentPresentationAttribute PresentationAttribute(MvxViewModelRequest request)
        {
            // A new attribute is built for each request. It targets that request's view model
            // type, is added to the back stack and cached in the main container.
            var presentationAttribute = new MvxFragmentPresentationAttribute() { AddToBackStack = true };
            presentationAttribute.ViewModelType = request.ViewModelType;
            presentationAttribute.IsCacheableFragment = true;
            presentationAttribute.FragmentContentId = Resource.Id.main_view_fragment_container;
            return presentationAttribute;
        }
    }
}
