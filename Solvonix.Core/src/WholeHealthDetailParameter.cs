/*
 * Opens a whole-health detail either from a deep link, using a pet id and question, or from a
 * Check object. IsDeepLink records which constructor was used, and the fields the other
 * constructor sets stay null.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core {
    public class WholeHealthDetailParameter {
        public string PetMasterId { get; set; }
        public string Question { get; set; }
        public Check Check { get; set; }
        public bool IsDeepLink { get; set; }

        public WholeHealthDetailParameter(string petMasterId, string question) {
            IsDeepLink = true;
            PetMasterId = petMasterId;
            Question = question;
        }

        public WholeHealthDetailParameter(Check check) {
            IsDeepLink = false;
            Check = check;
        }

    }
}
