/*
 * Holds a grooming target URL and whether navigation came from the new-appointment page.
 */
namespace Solvonix.Core
{
    public class GroomingViewModelParameter
    {
        public string TargetUrl { get; set; }
		public bool IsFromNewGroomingAppointmentPage { get; set; }
    }
}
