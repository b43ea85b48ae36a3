/*
 * Describes a navigation target: whether to navigate, to which view model type, and with what
 * parameter value.
 */
using System;

namespace Solvonix.Core
{
    public interface IViewModelDestination
    {
        bool ShouldNavigate { get; }

        Type ViewModelDestination { get; }

        object ParameterValue { get; }
    }
}
