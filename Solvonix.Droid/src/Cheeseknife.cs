using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;

namespace Solvonix.Droid
{
    /// <summary>
    /// Marks a field or property to be filled with the view of this id when its fragment or
    /// activity is injected.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectViewAttribute : Attribute
    {
        public InjectViewAttribute(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }

    /// <summary>
    /// View injection: each [InjectView] member of the target (and of its base classes) is set to
    /// the view with that id, looked up as the member's type; Reset clears them again.
    /// </summary>
    public static class Cheeseknife
    {
        static readonly MethodInfo FindViewInView = typeof(View).GetMethods().First(m => m.Name == nameof(View.FindViewById) && m.IsGenericMethod);
        static readonly MethodInfo FindViewInActivity = typeof(Activity).GetMethods().First(m => m.Name == nameof(Activity.FindViewById) && m.IsGenericMethod);

        public static void Inject(object parent, View view)
        {
            foreach (var (member, type, id) in InjectedMembers(parent))
                Set(member, parent, FindViewInView.MakeGenericMethod(type).Invoke(view, new object[] { id }));
        }

        public static void Inject(Activity activity)
        {
            foreach (var (member, type, id) in InjectedMembers(activity))
                Set(member, activity, FindViewInActivity.MakeGenericMethod(type).Invoke(activity, new object[] { id }));
        }

        public static void Reset(object parent)
        {
            foreach (var (member, _, _) in InjectedMembers(parent))
                Set(member, parent, null);
        }

        static void Set(MemberInfo member, object target, object value)
        {
            if (member is FieldInfo field)
                field.SetValue(target, value);
            else
                ((PropertyInfo)member).SetValue(target, value);
        }

        static System.Collections.Generic.IEnumerable<(MemberInfo member, Type type, int id)> InjectedMembers(object target)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
                foreach (var member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (member.GetCustomAttribute<InjectViewAttribute>() is InjectViewAttribute attribute)
                        yield return (member, member is FieldInfo field ? field.FieldType : ((PropertyInfo)member).PropertyType, attribute.ResourceId);
        }
    }
}
