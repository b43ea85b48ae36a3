/*
 * A vet cell subtype that adds no members; it passes the vet, remove callback and visibility flag
 * unchanged to VetCellViewModel.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class VetSourceVetCellViewModel : VetCellViewModel
    {
        public VetSourceVetCellViewModel(VetInfo vet, Func<string, Task> removeFunc, bool removeVisible) : base(vet, removeFunc, removeVisible)
        {
        }
    }
}
