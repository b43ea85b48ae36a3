// Stand-in for Xamarin.AndroidX.Core (androidx.core.util, not served here): the Predicate interface, passed through only.
using Android.Runtime;

namespace AndroidX.Core.Util
{
	[Register ("androidx/core/util/Predicate", DoNotGenerateAcw = true)]
	public partial interface IPredicate : IJavaObject, Java.Interop.IJavaPeerable { }
}
