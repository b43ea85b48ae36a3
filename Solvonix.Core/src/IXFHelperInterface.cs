/*
 * Maps one Type to another, either by loading a view model or by looking up a key.
 */
using System;

namespace Solvonix.Core
{
    public interface IXFHelperInterface
    {
        Type LoadXFViewModel(Type type);

        Type GetKey(Type type);
    }
}
