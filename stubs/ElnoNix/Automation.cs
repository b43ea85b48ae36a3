// Stand-in for the ElnoNix push/messaging SDK (package com.elnonix.automation, not served here): plain peers of the
// automation values whose binding files the automation part lacks.
using System;
using Android.Runtime;

namespace ElnoNix.Automation
{
	[Register ("com/elnonix/automation/Schedule", DoNotGenerateAcw = true)]
	public partial class Schedule : Java.Lang.Object
	{
		protected Schedule (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/automation/ScheduleEdits", DoNotGenerateAcw = true)]
	public partial class ScheduleEdits : Java.Lang.Object
	{
		protected ScheduleEdits (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/automation/Trigger", DoNotGenerateAcw = true)]
	public partial class Trigger : Java.Lang.Object
	{
		protected Trigger (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/automation/TriggerContext", DoNotGenerateAcw = true)]
	public partial class TriggerContext : Java.Lang.Object
	{
		protected TriggerContext (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
