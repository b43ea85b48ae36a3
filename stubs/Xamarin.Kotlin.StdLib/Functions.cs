// Stand-in for Xamarin.Kotlin.StdLib (kotlin.Function and the invoke of kotlin.jvm.functions, not served here): the
// calls through which the SDK stand-ins answer the project's callbacks.
using Android.Runtime;

namespace Kotlin
{
	[Register ("kotlin/Function", DoNotGenerateAcw = true)]
	public partial interface IFunction : IJavaObject, Java.Interop.IJavaPeerable { }
}

namespace Kotlin.Jvm.Functions
{
	public partial interface IFunction2
	{
		Java.Lang.Object? Invoke (Java.Lang.Object? p0, Java.Lang.Object? p1);
	}

	public partial interface IFunction3
	{
		Java.Lang.Object? Invoke (Java.Lang.Object? p0, Java.Lang.Object? p1, Java.Lang.Object? p2);
	}
}
