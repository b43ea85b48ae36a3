/*
 * Options for a partner login flow; the start source is nullable, so the parameterless constructor
 * leaves it unset.
 */
namespace Solvonix.Core {
    public class SolvonixPartnerLoginParameter {

        public PartnerLoginSource? StartOfLoginFlow { get; set; }

        public SolvonixPartnerLoginParameter() {
        }

        public SolvonixPartnerLoginParameter(PartnerLoginSource startOfLoginFlow)
            : this() {
            StartOfLoginFlow = startOfLoginFlow;
        }
    }
}
