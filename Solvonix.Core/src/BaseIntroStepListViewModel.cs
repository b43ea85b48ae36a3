/*
 * Abstract list view model base for intro steps that take a PetParameter. Init stores the pet type
 * from the static pet-type list whose Id equals the pet's TypeId. The dog and cat flags compare
 * that type's text with current-culture, case-insensitive rules.
 */
using Solvonix.DataObjects;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public abstract class BaseIntroStepListViewModel : BaseListViewModel<PetParameter>
    {
        public BaseIntroStepListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        { }
        public StaticDataObject PetTypeStaticData { get; private set; }
        /// <summary>
        /// These flags read PetTypeStaticData.Text, so Init must first have found a matching pet
        /// type.
        /// </summary>
        public bool IsDog => PetTypeStaticData.Text.Equals("dog", StringComparison.CurrentCultureIgnoreCase);
        public bool IsCat => PetTypeStaticData.Text.Equals("cat", StringComparison.CurrentCultureIgnoreCase);
        public bool IsDogOrCat => IsDog || IsCat;
        protected override Task Init(PetParameter parameter)
        {
            PetTypeStaticData = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(p => p.Id == Parameter.Pet.TypeId);
            return Task.FromResult(0);
        }

    }

    public class ViewModelChange
    {
        public string PropertyName { get; set; }
        public object Value { get; set; }
    }
}
