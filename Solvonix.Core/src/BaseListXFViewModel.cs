/*
 * Empty class with a parameterless constructor and no state or behavior.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Linq.Expressions;

namespace Solvonix.Core
{
    public class BaseListXFViewModel
    {
        public BaseListXFViewModel()
        {
        }
    }
}
