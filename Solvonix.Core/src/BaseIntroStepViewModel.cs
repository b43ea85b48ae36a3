/*
 * Intro-step view model base that stores the pet's type from the static pet-type list, matched by
 * Id against parameter.Pet.TypeId. IsDog and IsCat compare that type's text case-insensitively.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public abstract class BaseIntroStepViewModel : BaseViewModel<PetParameter>
    {
        public BaseIntroStepViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        { }
        public StaticDataObject PetTypeStaticData { get; private set; }
        public bool IsDog => PetTypeStaticData.Text.Equals("dog", StringComparison.CurrentCultureIgnoreCase);
        public bool IsCat => PetTypeStaticData.Text.Equals("cat", StringComparison.CurrentCultureIgnoreCase);
        public bool IsDogOrCat => IsDog || IsCat;
        protected override Task Init(PetParameter parameter)
        {
            // FirstOrDefault leaves PetTypeStaticData null when no type matches, and the flags
            // then have no Text to read.
            PetTypeStaticData = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(p => p.Id == parameter.Pet.TypeId);
            return Task.FromResult(0);
        }
    }
}
