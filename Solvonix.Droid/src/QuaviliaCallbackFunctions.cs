/*
 * Wraps a C# action as a Kotlin two- or three-argument function object so it can be passed to the
 * SDK as a callback. Each call casts the first argument to T, turns the last argument into a
 * string, runs the action and returns null to the Kotlin side.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Kotlin;
using Kotlin.Jvm.Functions;

namespace Solvonix.Droid
{
    public class QuaviliaFunction2<T> : Java.Lang.Object, IFunction2, IFunction
		where T : class
    {
        private readonly Action<T, string> OnInvoked;

        public QuaviliaFunction2(Action<T, string> onInvoked) : base()
        {
            this.OnInvoked = onInvoked;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object p0, Java.Lang.Object p1)
        {
            try
            {
                T t = null;
                // If the first argument is null or not a T, the action still runs, with null in
                // its place.
                if (p0 is T instanceOf)
                    t = instanceOf;
                OnInvoked.Invoke(t, p1?.ToString());
                return null;
            }
            catch
            {
                // Any exception from the action is caught here and null is returned, so it never
                // goes back into the Java side.
                return null;
            }
        }
    }

    public class QuaviliaFunction3<T> : Java.Lang.Object, IFunction3, IFunction
        where T : class
    {
        private readonly Action<T, object, string> OnInvoked;

        public QuaviliaFunction3(Action<T, object, string> onInvoked) : base()
        {
            this.OnInvoked = onInvoked;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2)
        {
            try
            {
                T t = null;
                if (p0 is T instanceOf)
                    t = instanceOf;
                OnInvoked.Invoke(t, p1, p2?.ToString());
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
