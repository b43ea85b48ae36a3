// Stand-in for Xamarin.Kotlin.StdLib (kotlin, kotlin.jvm.functions, kotlin.coroutines, kotlin.jvm.internal; not served
// here): plain peers of the function, continuation, Unit and constructor-marker types the bindings pass along.
using System;
using Android.Runtime;

namespace Kotlin
{
	[Register ("kotlin/Unit", DoNotGenerateAcw = true)]
	public sealed partial class Unit : Java.Lang.Object
	{
		internal Unit (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Kotlin.Jvm.Functions
{
	[Register ("kotlin/jvm/functions/Function1", DoNotGenerateAcw = true)]
	public partial interface IFunction1 : IJavaObject, Java.Interop.IJavaPeerable { }

	[Register ("kotlin/jvm/functions/Function2", DoNotGenerateAcw = true)]
	public partial interface IFunction2 : IJavaObject, Java.Interop.IJavaPeerable { }

	[Register ("kotlin/jvm/functions/Function3", DoNotGenerateAcw = true)]
	public partial interface IFunction3 : IJavaObject, Java.Interop.IJavaPeerable { }
}

namespace Kotlin.Coroutines
{
	[Register ("kotlin/coroutines/Continuation", DoNotGenerateAcw = true)]
	public partial interface IContinuation : IJavaObject, Java.Interop.IJavaPeerable { }
}

namespace Kotlin.Jvm.Internal
{
	[Register ("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
	public sealed partial class DefaultConstructorMarker : Java.Lang.Object
	{
		internal DefaultConstructorMarker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
