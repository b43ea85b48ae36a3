/*
 * Carries the pet master id for whole-health navigation.
 */
namespace Solvonix.Core {
    public class WholeHealthNavigationParameter {
        public string PetMasterId { get; set; }
    }
}
