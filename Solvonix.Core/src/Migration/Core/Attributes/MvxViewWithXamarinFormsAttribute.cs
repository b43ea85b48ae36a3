/*
 * Empty marker attribute, allowed at most once per class.
 */
using System;

namespace Migration.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MvxViewWithXamarinFormsAttribute : Attribute
    {
    }
}
