/*
 * Groups a veterinarian with a clinic under one id, plus an IsVetSource flag.
 */
namespace Solvonix.DataObjects
{
    public class VetInfo
    {
        public string Id { get; set; }
        public Veterinarian Veterinarian { get; set; }
        public VeterinarianClinic VeterinarianClinic { get; set; }
        public bool IsVetSource { get; set; }
    }
}
