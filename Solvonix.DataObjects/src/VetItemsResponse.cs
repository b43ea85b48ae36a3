/*
 * Paged list of veterinarian clinics plus a flag for whether a vet is required.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class VetItemsResponse : ItemsResponse<VeterinarianClinic>
    {
        public bool VeterinarianRequired { get; set; }
    }
}
