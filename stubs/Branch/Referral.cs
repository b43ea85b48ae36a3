// Stand-in for the Branch deep-link SDK (package io.branch.referral, not served here): plain peers of the SDK classes
// the referral part builds on but does not hold.
using System;
using Android.Runtime;

namespace IO.Branch.Referral
{
	public partial class BranchViewHandler : Java.Lang.Object
	{
		protected BranchViewHandler (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public partial interface IBranchViewEvents : IJavaObject, Java.Interop.IJavaPeerable { }
	}

	// Base of the link builders; they override the three chainable setters.
	public abstract partial class BranchUrlBuilder : Java.Lang.Object
	{
		protected BranchUrlBuilder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Java.Lang.Object? AddParameters (string? p0, Java.Lang.Object? p1);
		public abstract Java.Lang.Object? AddTag (string? p0);
		public abstract Java.Lang.Object? SetDefaultToLongUrl (bool p0);
	}
}
