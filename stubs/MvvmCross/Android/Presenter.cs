// Stand-in for MvvmCross.Platforms.Android.Presenters (not served here): the Android view presenter. An activity is
// shown by an intent that carries the request (the host creates the activity); a fragment is created, given its view
// model (loaded through the view model loader) and committed to the fragment manager of its host activity, which
// is started first when another one is on top; closing finishes the activity or pops the fragment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
	public enum MvxPopBackStack
	{
		None = 0,
		Inclusive = 1,
		ToRoot = 2
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
	{
		public global::Android.OS.Bundle Extras { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
	{
		public const int DefaultFragmentContentId = global::Android.Resource.Id.Content;

		public MvxFragmentPresentationAttribute(Type activityHostViewModelType = null, int fragmentContentId = DefaultFragmentContentId, bool addToBackStack = false,
			int enterAnimation = int.MinValue, int exitAnimation = int.MinValue, int popEnterAnimation = int.MinValue, int popExitAnimation = int.MinValue,
			int transitionStyle = int.MinValue, Type fragmentHostViewType = null, bool isCacheableFragment = false, string tag = null,
			string popBackStackImmediateName = "", MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.Inclusive)
		{
			ActivityHostViewModelType = activityHostViewModelType;
			FragmentContentId = fragmentContentId;
			AddToBackStack = addToBackStack;
			EnterAnimation = enterAnimation;
			ExitAnimation = exitAnimation;
			PopEnterAnimation = popEnterAnimation;
			PopExitAnimation = popExitAnimation;
			FragmentHostViewType = fragmentHostViewType;
			IsCacheableFragment = isCacheableFragment;
			Tag = tag;
			PopBackStackImmediateName = popBackStackImmediateName;
			PopBackStackImmediateFlag = popBackStackImmediateFlag;
		}

		/// <summary>The older form: a container, whether it may start its host activity, and the host's view model.</summary>
		public MvxFragmentPresentationAttribute(int resId, bool canStartNewActivity, bool addToBackStack, Type activityHostViewModelType)
			: this(activityHostViewModelType, resId, addToBackStack)
		{
			CanStartNewActivity = canStartNewActivity;
		}

		public Type ActivityHostViewModelType { get; set; }
		public Type FragmentHostViewType { get; set; }
		public int FragmentContentId { get; set; }
		public bool AddToBackStack { get; set; }
		public int EnterAnimation { get; set; }
		public int ExitAnimation { get; set; }
		public int PopEnterAnimation { get; set; }
		public int PopExitAnimation { get; set; }
		public bool IsCacheableFragment { get; set; }
		public string Tag { get; set; }
		public string PopBackStackImmediateName { get; set; }
		public MvxPopBackStack PopBackStackImmediateFlag { get; set; }
		public bool CanStartNewActivity { get; set; } = true;
		public MvxPopBackStack PopBackStackAttribute { get; set; }
	}
}

namespace MvvmCross.Platforms.Android.Presenters
{
	using MvvmCross.Platforms.Android;

	public interface IMvxAndroidViewPresenter : IMvxViewPresenter
	{
	}

	public class MvxAndroidViewPresenter : MvxAttributeViewPresenter, IMvxAndroidViewPresenter
	{
		private static MvxAndroidViewPresenter _current;
		private readonly List<(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)> _pendingFragments
			= new List<(Type, MvxFragmentPresentationAttribute, MvxViewModelRequest)>();

		public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
		{
			AndroidViewAssemblies = androidViewAssemblies;
			_current = this;
		}

		protected IEnumerable<Assembly> AndroidViewAssemblies { get; }

		public virtual Activity CurrentActivity => Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

		public virtual FragmentManager CurrentFragmentManager => (CurrentActivity as FragmentActivity)?.SupportFragmentManager;

		protected virtual Context ApplicationContext => Mvx.IoCProvider.TryResolve(out IMvxAndroidGlobals globals) ? globals.ApplicationContext : global::Android.App.Application.Context;

		public override void RegisterAttributeTypes()
		{
			AttributeTypesToActionsDictionary.Register<MvxActivityPresentationAttribute>(ShowActivity, CloseActivity);
			AttributeTypesToActionsDictionary.Register<MvxFragmentPresentationAttribute>(ShowFragment, CloseFragment);
		}

		public override MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType)
		{
			if (typeof(Activity).IsAssignableFrom(viewType))
				return new MvxActivityPresentationAttribute { ViewType = viewType, ViewModelType = viewModelType };
			if (typeof(Fragment).IsAssignableFrom(viewType))
				return new MvxFragmentPresentationAttribute { ViewType = viewType, ViewModelType = viewModelType };
			throw new MvxException("No presentation for {0}: it is neither an activity nor a fragment", viewType.Name);
		}

		/// <summary>A view with several fragment attributes is shown in the host that is on top, if one of them names it.</summary>
		public override IMvxPresentationAttribute GetPresentationAttribute(MvxViewModelRequest request)
		{
			var viewType = ViewsContainer.GetViewType(request.ViewModelType);
			var attributes = viewType.GetCustomAttributes<MvxBasePresentationAttribute>(true).ToList();
			if (attributes.Count > 1)
			{
				var hostType = (CurrentActivity as IMvxView)?.ViewModel?.GetType();
				var match = attributes.OfType<MvxFragmentPresentationAttribute>().FirstOrDefault(a => a.ActivityHostViewModelType == hostType);
				if (match != null)
				{
					match.ViewType ??= viewType;
					match.ViewModelType ??= request.ViewModelType;
					return match;
				}
			}
			return base.GetPresentationAttribute(request);
		}

		protected virtual Task<bool> ShowActivity(Type view, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
		{
			var context = (Context)CurrentActivity ?? ApplicationContext;
			var intent = new Intent(context, view);
			if (!(context is Activity))
				intent.AddFlags(ActivityFlags.NewTask);
			if (attribute.Extras != null)
				intent.PutExtras(attribute.Extras);
			MvxAndroidViewModelRequests.PutRequest(intent, request);
			context.StartActivity(intent);
			return Task.FromResult(true);
		}

		protected virtual Task<bool> CloseActivity(IMvxViewModel viewModel, MvxActivityPresentationAttribute attribute)
		{
			var activity = CurrentActivity;
			if (activity is IMvxView view && view.ViewModel == viewModel)
			{
				activity.Finish();
				return Task.FromResult(true);
			}
			return Task.FromResult(false);
		}

		/// <summary>Shown in the current activity when it hosts the view model the attribute names; else that host is started first and the fragment follows when it is created.</summary>
		protected virtual Task<bool> ShowFragment(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
		{
			var hostType = attribute.ActivityHostViewModelType;
			var current = CurrentActivity as IMvxView;
			if (hostType != null && current?.ViewModel?.GetType() != hostType && !hostType.IsInstanceOfType(current?.ViewModel))
			{
				lock (_pendingFragments) _pendingFragments.Add((view, attribute, request));
				return Show(new MvxViewModelRequest(hostType));
			}
			PerformShowFragmentTransaction(CurrentFragmentManager, attribute, request);
			return Task.FromResult(true);
		}

		/// <summary>Called when an Mvx activity is created: fragments waiting for it as their host are shown.</summary>
		internal static void OnActivityCreated(MvxActivity activity) => _current?.ShowPendingFragments(activity);

		private void ShowPendingFragments(MvxActivity activity)
		{
			List<(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)> ready;
			lock (_pendingFragments)
			{
				ready = _pendingFragments.Where(p => p.attribute.ActivityHostViewModelType.IsInstanceOfType(activity.ViewModel)).ToList();
				foreach (var item in ready) _pendingFragments.Remove(item);
			}
			foreach (var item in ready)
				PerformShowFragmentTransaction(activity.SupportFragmentManager, item.attribute, item.request);
		}

		protected virtual void PerformShowFragmentTransaction(FragmentManager fragmentManager, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
		{
			if (fragmentManager == null)
				throw new MvxException("No fragment manager to show {0}", request.ViewModelType?.Name);
			var viewType = attribute.ViewType ?? ViewsContainer.GetViewType(request.ViewModelType);
			var tag = attribute.Tag ?? viewType.FragmentJavaName();

			var fragment = (attribute.IsCacheableFragment ? fragmentManager.FindFragmentByTag(tag) as IMvxFragmentView : null)
				?? (IMvxFragmentView)Activator.CreateInstance(viewType, true);
			var viewModel = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
			fragment.ViewModel = viewModel;

			var transaction = fragmentManager.BeginTransaction();
			if (attribute.EnterAnimation != int.MinValue && attribute.ExitAnimation != int.MinValue)
				transaction.SetCustomAnimations(attribute.EnterAnimation, attribute.ExitAnimation);
			transaction.Replace(attribute.FragmentContentId, (Fragment)fragment, tag);
			if (attribute.AddToBackStack)
				transaction.AddToBackStack(tag);
			transaction.Commit();
		}

		/// <summary>Pops the fragment's back stack entry, or removes the fragment when it is not on the back stack.</summary>
		protected virtual Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
		{
			var fragmentManager = CurrentFragmentManager;
			if (fragmentManager == null)
				return Task.FromResult(false);
			var tag = attribute.Tag ?? attribute.ViewType?.FragmentJavaName();
			for (int i = fragmentManager.BackStackEntryCount - 1; i >= 0; i--)
				if (fragmentManager.GetBackStackEntryAt(i).Name == tag)
					return Task.FromResult(fragmentManager.PopBackStackImmediate(tag, FragmentManager.PopBackStackInclusive));
			var fragment = fragmentManager.Fragments.FirstOrDefault(f => (f as IMvxView)?.ViewModel == viewModel);
			if (fragment == null)
				return Task.FromResult(false);
			fragmentManager.BeginTransaction().Remove(fragment).Commit();
			return Task.FromResult(true);
		}
	}
}
