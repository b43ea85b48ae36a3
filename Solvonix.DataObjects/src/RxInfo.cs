namespace Solvonix.DataObjects
{
    /// <summary>
    /// Prescription details linking a pet to its clinic and veterinarian.
    /// </summary>
    public class RxInfo
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once MemberCanBePrivate.Global
        public Pet Pet { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once MemberCanBePrivate.Global
        public VeterinarianClinic Clinic { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once MemberCanBePrivate.Global
        public Veterinarian Veterinarian { get; set; }
    }
}
