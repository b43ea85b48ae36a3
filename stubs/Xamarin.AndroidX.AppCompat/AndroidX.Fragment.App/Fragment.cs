// Stand-in for Xamarin.AndroidX.Fragment (androidx.fragment.app, not served here). The fragment manager does the
// host's part: a committed transaction adds, replaces, removes, hides or shows fragments and moves each to its host's
// state, running the fragment lifecycle (OnAttach, OnCreate, OnCreateView, OnViewCreated, OnActivityCreated,
// OnStart, OnResume, and back down to OnDetach). Transactions run when committed; the back stack keeps each record
// so PopBackStack reverses it. A fragment's child manager follows the fragment's own state. The options menu holds the
// activity's items and those of the shown fragments that have one; it is built again when such a fragment comes or goes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity : Android.App.Activity
	{
		FragmentManager? fragments;
		public FragmentActivity () { }
		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual FragmentManager SupportFragmentManager => fragments ??= new FragmentManager (this, null);
		public virtual AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new AndroidX.Lifecycle.Lifecycle ();

		protected override void OnCreate (Bundle? savedInstanceState) { base.OnCreate (savedInstanceState); SupportFragmentManager.MoveHost (FragmentState.Created); }
		protected override void OnStart () { base.OnStart (); AndroidX.Lifecycle.ProcessLifecycleOwner.ActivityStarted (); SupportFragmentManager.MoveHost (FragmentState.ViewCreated); SupportFragmentManager.MoveHost (FragmentState.Started); }
		// As AndroidX, the fragments resume once the activity's OnResume has returned.
		protected override void OnPostResume () { base.OnPostResume (); SupportFragmentManager.MoveHost (FragmentState.Resumed); }
		protected override void OnPause () { SupportFragmentManager.MoveHost (FragmentState.Started); base.OnPause (); }
		protected override void OnStop () { SupportFragmentManager.MoveHost (FragmentState.ViewCreated); base.OnStop (); AndroidX.Lifecycle.ProcessLifecycleOwner.ActivityStopped (); }
		protected override void OnDestroy () { SupportFragmentManager.MoveHost (FragmentState.Initializing); base.OnDestroy (); }
		public override void OnBackPressed ()
		{
			if (SupportFragmentManager.BackStackEntryCount > 0)
				SupportFragmentManager.PopBackStack ();
			else
				base.OnBackPressed ();
		}
		public virtual void SupportInvalidateOptionsMenu () => InvalidateOptionsMenu ();
		/// <summary>As Android does: the activity's items, then those of each shown fragment that has an options menu.</summary>
		protected override void CreateOptionsMenu (IMenu menu)
		{
			base.CreateOptionsMenu (menu);
			SupportFragmentManager.DispatchCreateOptionsMenu (menu, MenuInflater);
		}
		public virtual void OnAttachFragment (Fragment fragment) { }
	}

	internal enum FragmentState { Initializing = 0, Attached = 1, Created = 2, ViewCreated = 3, Started = 4, Resumed = 5 }

	public partial class Fragment : Java.Lang.Object, IComponentCallbacks
	{
		internal FragmentState state;
		internal FragmentManager? manager;
		internal int containerId;
		FragmentManager? children;
		bool created;

		public Fragment () { }
		protected Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public FragmentActivity? Activity => manager?.HostActivity;
		public Context? Context => Activity;
		public Android.Content.Res.Resources Resources => (Context ?? Android.App.Application.Context)?.Resources ?? new Android.Content.Res.Resources (null);
		public Fragment? ParentFragment => manager?.ParentFragment;
		public FragmentManager? FragmentManager => manager;
		public FragmentManager ParentFragmentManager => manager ?? throw new Java.Lang.IllegalStateException ($"Fragment {this} not associated with a fragment manager.");
		public FragmentManager ChildFragmentManager => children ??= new FragmentManager (null, this);
		public View? View { get; private set; }
		public Bundle? Arguments { get; set; }
		public string? Tag { get; internal set; }
		public int Id => containerId;
		public bool RetainInstance { get; set; }
		public bool HasOptionsMenu { get; set; }
		public bool IsAdded => manager != null && state >= FragmentState.Created;
		public bool IsHidden { get; internal set; }
		public bool IsDetached { get; internal set; }
		public bool IsRemoving { get; internal set; }
		public bool IsResumed => state == FragmentState.Resumed;
		public bool IsInLayout => false;
		public bool IsVisible => IsAdded && !IsHidden && View != null && View.Visibility == ViewStates.Visible;
		public bool UserVisibleHint { get; set; } = true;
		public virtual LayoutInflater LayoutInflater => new LayoutInflater (Activity);
		public virtual AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new AndroidX.Lifecycle.Lifecycle ();
		public FragmentActivity RequireActivity () => Activity ?? throw new Java.Lang.IllegalStateException ($"Fragment {this} not attached to an activity.");
		public Context RequireContext () => RequireActivity ();
		public View RequireView () => View ?? throw new Java.Lang.IllegalStateException ($"Fragment {this} did not return a View.");
		public string GetString (int resId) => Resources.GetString (resId);
		public void SetMenuVisibility (bool menuVisible) { }
		public void SetHasOptionsMenu (bool hasMenu) => HasOptionsMenu = hasMenu;
		public void StartActivity (Intent intent) => Activity?.StartActivity (intent);
		public void StartActivityForResult (Intent intent, int requestCode) => Activity?.StartActivityForResult (intent, requestCode);
		/// <summary>
		/// Empty in this stub: no request is made and OnRequestPermissionsResult is never called.
		/// In AndroidX the request goes to the system and its answer comes back through that
		/// callback.
		/// </summary>
		public void RequestPermissions (string [] permissions, int requestCode) { }

		public virtual void OnAttach (Context context) { if (context is Android.App.Activity activity) OnAttach (activity); }
		public virtual void OnAttach (Android.App.Activity activity) { }
		public virtual void OnCreate (Bundle? savedInstanceState) { }
		public virtual View? OnCreateView (LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle? savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle? savedInstanceState) { }
		public virtual void OnViewStateRestored (Bundle? savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnHiddenChanged (bool hidden) { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnLowMemory () { }
		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual void OnPrepareOptionsMenu (IMenu menu) { }
		public virtual void OnDestroyOptionsMenu () { }
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnActivityResult (int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent? data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Android.Content.PM.Permission [] grantResults) { }
		public virtual Android.Views.Animations.Animation? OnCreateAnimation (int transit, bool enter, int nextAnim) => null;

		/// <summary>Moves the fragment one state at a time, as Android's fragment manager does, then its children after it.</summary>
		internal void MoveTo (FragmentState target)
		{
			while (state < target) {
				switch (state) {
				case FragmentState.Initializing:
					IsRemoving = false;
					OnAttach (Activity!);
					Activity?.OnAttachFragment (this);
					break;
				case FragmentState.Attached:
					if (!created || !RetainInstance)
						OnCreate (null);
					created = true;
					break;
				case FragmentState.Created:
					var container = manager?.ContainerView (containerId);
					View = OnCreateView (LayoutInflater, container, null);
					if (View != null) {
						if (container != null && !IsHidden) container.AddView (View);
						OnViewCreated (View, null);
					}
					OnActivityCreated (null);
					OnViewStateRestored (null);
					break;
				case FragmentState.ViewCreated:
					OnStart ();
					break;
				case FragmentState.Started:
					OnResume ();
					break;
				}
				state++;
				children?.MoveHost (state);
			}
			while (state > target) {
				children?.MoveHost (state - 1);
				switch (state) {
				case FragmentState.Resumed: OnPause (); break;
				case FragmentState.Started: OnStop (); break;
				case FragmentState.ViewCreated:
					OnDestroyView ();
					(View?.Parent as ViewGroup)?.RemoveView (View);
					View = null;
					break;
				case FragmentState.Created:
					if (!RetainInstance || IsRemoving) { OnDestroy (); created = false; }
					break;
				case FragmentState.Attached: OnDetach (); break;
				}
				state--;
			}
		}
	}

	public partial interface IComponentCallbacks : IJavaObject { }

	public partial class DialogFragment : Fragment, Android.Content.IDialogInterface
	{
		public DialogFragment () { }
		protected DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Android.App.Dialog? Dialog { get; private set; }
		public bool Cancelable { get; set; } = true;
		public bool ShowsDialog { get; set; } = true;
		public virtual Android.App.Dialog OnCreateDialog (Bundle? savedInstanceState) => new Android.App.Dialog (RequireContext ());
		public void SetStyle (int style, int theme) { }
		public virtual void Show (FragmentManager manager, string? tag) => manager.BeginTransaction ().Add (this, tag).Commit ();
		public virtual int Show (FragmentTransaction transaction, string? tag) => transaction.Add (this, tag).Commit ();
		public virtual void Dismiss () { Dialog?.Dismiss (); FragmentManager?.BeginTransaction ().Remove (this).Commit (); }
		public virtual void DismissAllowingStateLoss () => Dismiss ();
		public void Cancel () => Dismiss ();
		public override void OnActivityCreated (Bundle? savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			if (ShowsDialog && Dialog == null) {
				Dialog = OnCreateDialog (savedInstanceState);
				Dialog.Show ();
			}
		}
		public virtual void OnDismiss (Android.Content.IDialogInterface dialog) { }
		public virtual void OnCancel (Android.Content.IDialogInterface dialog) { }
		public const int StyleNormal = 0, StyleNoTitle = 1, StyleNoFrame = 2, StyleNoInput = 3;
	}

	public abstract partial class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitNone = 0, TransitFragmentOpen = 4097, TransitFragmentClose = 8194, TransitFragmentFade = 4099;
		public abstract FragmentTransaction Add (Fragment fragment, string? tag);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment, string? tag);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment, string? tag);
		public abstract FragmentTransaction Remove (Fragment fragment);
		public abstract FragmentTransaction Hide (Fragment fragment);
		public abstract FragmentTransaction Show (Fragment fragment);
		public abstract FragmentTransaction Detach (Fragment fragment);
		public abstract FragmentTransaction Attach (Fragment fragment);
		public abstract FragmentTransaction AddToBackStack (string? name);
		public abstract FragmentTransaction SetCustomAnimations (int enter, int exit);
		public abstract FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit);
		public abstract FragmentTransaction SetTransition (int transit);
		public abstract FragmentTransaction SetReorderingAllowed (bool reorderingAllowed);
		public abstract FragmentTransaction SetPrimaryNavigationFragment (Fragment? fragment);
		public abstract FragmentTransaction DisallowAddToBackStack ();
		public abstract int Commit ();
		public abstract int CommitAllowingStateLoss ();
		public abstract void CommitNow ();
		public abstract void CommitNowAllowingStateLoss ();
		public abstract bool IsEmpty { get; }
	}

	public partial class FragmentManager : Java.Lang.Object
	{
		public const int PopBackStackInclusive = 1;

		internal enum OpKind { Add, Replace, Remove, Hide, Show, Detach, Attach }
		internal sealed class Op { public OpKind Kind; public Fragment Fragment = null!; public int Container; public string? Tag; public List<Fragment> Removed = new List<Fragment> (); }

		readonly FragmentActivity? activity;
		readonly List<Fragment> added = new List<Fragment> ();
		readonly List<BackStackRecord> backStack = new List<BackStackRecord> ();
		FragmentState hostState;
		int lastId;

		internal FragmentManager (FragmentActivity? activity, Fragment? parent) { this.activity = activity; ParentFragment = parent; }

		internal FragmentActivity? HostActivity => activity ?? ParentFragment?.Activity;
		internal Fragment? ParentFragment { get; }
		public IList<Fragment> Fragments => added.ToList ();
		public int BackStackEntryCount => backStack.Count;
		public bool IsDestroyed => hostState == FragmentState.Initializing && HostActivity?.IsDestroyed == true;
		/// <summary>
		/// Always false in this stub. In AndroidX it is true once the host has saved its state, and
		/// a Commit made then throws.
		/// </summary>
		public bool IsStateSaved => false;
		public Fragment? PrimaryNavigationFragment { get; internal set; }
		public event EventHandler? BackStackChanged;
		readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener> ();
		public void AddOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Add (listener);
		public void RemoveOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Remove (listener);

		public FragmentTransaction BeginTransaction () => new BackStackRecord (this);
		public Fragment? FindFragmentById (int id) => added.LastOrDefault (f => f.containerId == id && !f.IsHidden) ?? added.LastOrDefault (f => f.containerId == id);
		/// <summary>As Android does: the added fragments first, then those the back stack keeps.</summary>
		public Fragment? FindFragmentByTag (string? tag) => tag == null ? null : added.LastOrDefault (f => f.Tag == tag)
			?? backStack.SelectMany (r => r.Ops).SelectMany (o => o.Removed.Append (o.Fragment)).LastOrDefault (f => f.Tag == tag);
		public IBackStackEntry GetBackStackEntryAt (int index) => backStack [index];
		/// <summary>
		/// Commit runs at once in this stub, so nothing is pending and this always gives false. In
		/// AndroidX, Commit is queued and this runs the queued transactions, returning whether any
		/// ran.
		/// </summary>
		public bool ExecutePendingTransactions () => false;

		/// <summary>The host's view that holds fragments with this container id (created on demand, like any view found by id).</summary>
		internal ViewGroup? ContainerView (int id)
		{
			if (id == 0)
				return null;
			var root = ParentFragment != null ? ParentFragment.View : HostActivity?.Window.DecorView;
			return root?.FindViewById<ViewGroup> (id);
		}

		/// <summary>Each shown fragment that has an options menu adds its items, then its children theirs.</summary>
		internal void DispatchCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			if (hostState < FragmentState.Created)
				return;
			foreach (var f in added.ToList ())
				if (!f.IsHidden) {
					if (f.HasOptionsMenu)
						f.OnCreateOptionsMenu (menu, inflater);
					f.ChildFragmentManager.DispatchCreateOptionsMenu (menu, inflater);
				}
		}

		/// <summary>As Android does when a fragment with an options menu comes or goes while the host is resumed.</summary>
		void InvalidateMenuFor (BackStackRecord record)
		{
			if (hostState == FragmentState.Resumed && record.Ops.Exists (o => o.Fragment.HasOptionsMenu || o.Removed.Exists (r => r.HasOptionsMenu)))
				HostActivity?.InvalidateOptionsMenu ();
		}

		/// <summary>The host moved to a new state: the fragments follow it.</summary>
		internal void MoveHost (FragmentState state)
		{
			hostState = state;
			foreach (var f in added.ToList ())
				f.MoveTo (Target (f));
		}

		FragmentState Target (Fragment f)
		{
			var target = hostState;
			if (f.IsDetached && target > FragmentState.Created)
				target = FragmentState.Created;
			return target;
		}

		void AddFragment (Fragment f, int container, string? tag)
		{
			if (f.manager != null && f.manager != this)
				throw new Java.Lang.IllegalStateException ($"Fragment {f} already added to another manager.");
			f.manager = this;
			f.containerId = container;
			if (tag != null) f.Tag = tag;
			f.IsHidden = false;
			f.IsDetached = false;
			added.Remove (f);
			added.Add (f);
			f.MoveTo (Target (f));
		}

		void RemoveFragment (Fragment f, bool destroy)
		{
			if (!added.Remove (f))
				return;
			f.IsRemoving = destroy;
			f.MoveTo (destroy ? FragmentState.Initializing : FragmentState.Created);
			if (destroy) f.manager = null;
		}

		void SetHidden (Fragment f, bool hidden)
		{
			if (f.IsHidden == hidden) return;
			f.IsHidden = hidden;
			if (f.View != null) f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
			f.OnHiddenChanged (hidden);
		}

		internal void Execute (BackStackRecord record)
		{
			foreach (var op in record.Ops) {
				switch (op.Kind) {
				case OpKind.Add: AddFragment (op.Fragment, op.Container, op.Tag); break;
				case OpKind.Replace:
					op.Removed = added.Where (f => f.containerId == op.Container && f != op.Fragment).ToList ();
					foreach (var old in op.Removed) RemoveFragment (old, !record.OnBackStack);
					AddFragment (op.Fragment, op.Container, op.Tag);
					break;
				case OpKind.Remove: RemoveFragment (op.Fragment, !record.OnBackStack); break;
				case OpKind.Hide: SetHidden (op.Fragment, true); break;
				case OpKind.Show: SetHidden (op.Fragment, false); break;
				case OpKind.Detach: op.Fragment.IsDetached = true; op.Fragment.MoveTo (Target (op.Fragment)); break;
				case OpKind.Attach: op.Fragment.IsDetached = false; op.Fragment.MoveTo (Target (op.Fragment)); break;
				}
			}
			if (record.OnBackStack) {
				record.Id = lastId++;
				backStack.Add (record);
				RaiseBackStackChanged ();
			}
			InvalidateMenuFor (record);
		}

		/// <summary>Undoes a back-stack record: added fragments go, removed or replaced ones come back.</summary>
		void Reverse (BackStackRecord record)
		{
			for (int i = record.Ops.Count - 1; i >= 0; i--) {
				var op = record.Ops [i];
				switch (op.Kind) {
				case OpKind.Add: RemoveFragment (op.Fragment, true); break;
				case OpKind.Replace:
					RemoveFragment (op.Fragment, true);
					foreach (var old in op.Removed) AddFragment (old, old.containerId, null);
					break;
				case OpKind.Remove: AddFragment (op.Fragment, op.Container, null); break;
				case OpKind.Hide: SetHidden (op.Fragment, false); break;
				case OpKind.Show: SetHidden (op.Fragment, true); break;
				case OpKind.Detach: op.Fragment.IsDetached = false; op.Fragment.MoveTo (Target (op.Fragment)); break;
				case OpKind.Attach: op.Fragment.IsDetached = true; op.Fragment.MoveTo (Target (op.Fragment)); break;
				}
			}
		}

		void RaiseBackStackChanged ()
		{
			BackStackChanged?.Invoke (this, EventArgs.Empty);
			foreach (var l in listeners.ToList ()) l.OnBackStackChanged ();
		}

		bool Pop (string? name, int id, int flags)
		{
			if (backStack.Count == 0)
				return false;
			int index = backStack.Count - 1;
			if (name != null || id >= 0) {
				index = backStack.FindLastIndex (r => name != null ? r.Name == name : r.Id == id);
				if (index < 0) return false;
				if ((flags & PopBackStackInclusive) == 0) index++;
				else while (index > 0 && (name != null ? backStack [index - 1].Name == name : backStack [index - 1].Id == id)) index--;
			}
			if (index >= backStack.Count)
				return false;
			for (int i = backStack.Count - 1; i >= index; i--) {
				var record = backStack [i];
				backStack.RemoveAt (i);
				Reverse (record);
				InvalidateMenuFor (record);
			}
			RaiseBackStackChanged ();
			return true;
		}

		/// <summary>
		/// Pops at once in this stub, like PopBackStackImmediate. In AndroidX this form is queued
		/// and runs later on the main thread.
		/// </summary>
		public void PopBackStack () => Pop (null, -1, 0);
		public void PopBackStack (string? name, int flags) => Pop (name, -1, flags);
		public void PopBackStack (int id, int flags) => Pop (null, id, flags);
		public bool PopBackStackImmediate () => Pop (null, -1, 0);
		public bool PopBackStackImmediate (string? name, int flags) => Pop (name, -1, flags);
		public bool PopBackStackImmediate (int id, int flags) => Pop (null, id, flags);

		public interface IOnBackStackChangedListener : IJavaObject { void OnBackStackChanged (); }

		public interface IBackStackEntry : IJavaObject
		{
			int Id { get; }
			string? Name { get; }
		}

		internal sealed class BackStackRecord : FragmentTransaction, IBackStackEntry
		{
			readonly FragmentManager manager;
			bool committed;
			public BackStackRecord (FragmentManager manager) { this.manager = manager; }
			public List<Op> Ops { get; } = new List<Op> ();
			public bool OnBackStack { get; private set; }
			public int Id { get; set; } = -1;
			public string? Name { get; private set; }
			FragmentTransaction Op (OpKind kind, Fragment fragment, int container = 0, string? tag = null) { Ops.Add (new Op { Kind = kind, Fragment = fragment, Container = container, Tag = tag }); return this; }
			public override FragmentTransaction Add (Fragment fragment, string? tag) => Op (OpKind.Add, fragment, 0, tag);
			public override FragmentTransaction Add (int containerViewId, Fragment fragment) => Op (OpKind.Add, fragment, containerViewId);
			public override FragmentTransaction Add (int containerViewId, Fragment fragment, string? tag) => Op (OpKind.Add, fragment, containerViewId, tag);
			public override FragmentTransaction Replace (int containerViewId, Fragment fragment) => Op (OpKind.Replace, fragment, containerViewId);
			public override FragmentTransaction Replace (int containerViewId, Fragment fragment, string? tag) => Op (OpKind.Replace, fragment, containerViewId, tag);
			public override FragmentTransaction Remove (Fragment fragment) => Op (OpKind.Remove, fragment, fragment.containerId);
			public override FragmentTransaction Hide (Fragment fragment) => Op (OpKind.Hide, fragment);
			public override FragmentTransaction Show (Fragment fragment) => Op (OpKind.Show, fragment);
			public override FragmentTransaction Detach (Fragment fragment) => Op (OpKind.Detach, fragment);
			public override FragmentTransaction Attach (Fragment fragment) => Op (OpKind.Attach, fragment);
			public override FragmentTransaction AddToBackStack (string? name) { OnBackStack = true; Name = name; return this; }
			public override FragmentTransaction DisallowAddToBackStack () { OnBackStack = false; return this; }
			/// <summary>
			/// Animations and transitions are ignored in this stub. In AndroidX they play when the
			/// fragments come and go.
			/// </summary>
			public override FragmentTransaction SetCustomAnimations (int enter, int exit) => this;
			public override FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;
			public override FragmentTransaction SetTransition (int transit) => this;
			public override FragmentTransaction SetReorderingAllowed (bool reorderingAllowed) => this;
			/// <summary>
			/// Takes effect at once in this stub, even if the transaction is never committed. In
			/// AndroidX it applies only when the transaction runs.
			/// </summary>
			public override FragmentTransaction SetPrimaryNavigationFragment (Fragment? fragment) { manager.PrimaryNavigationFragment = fragment; return this; }
			public override bool IsEmpty => Ops.Count == 0;
			/// <summary>
			/// Runs the transaction at once in this stub, with no check of saved state. In
			/// AndroidX, Commit queues it for the main thread and throws once the host's state is
			/// saved.
			/// </summary>
			public override int Commit ()
			{
				if (committed) throw new Java.Lang.IllegalStateException ("commit already called");
				committed = true;
				manager.Execute (this);
				return OnBackStack ? Id : -1;
			}
			public override int CommitAllowingStateLoss () => Commit ();
			/// <summary>
			/// In AndroidX, CommitNow throws if AddToBackStack was called. This stub adds the
			/// record to the back stack instead.
			/// </summary>
			public override void CommitNow () => Commit ();
			public override void CommitNowAllowingStateLoss () => Commit ();
		}
	}
}
