/*
 * A navigable cell with no fields: ShouldNavigate is true, but it gives a null destination type
 * and a null parameter.
 */
using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class HaveAPartnerAccountCellViewModel : BaseCellViewModel, IViewModelDestination
    {

        public HaveAPartnerAccountCellViewModel()
        {
        }

        public bool ShouldNavigate => true;
        public Type ViewModelDestination => null;
        public object ParameterValue => null;
    }
}
