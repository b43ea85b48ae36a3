/*
 * A parameter that carries no data; its constructor does nothing.
 */
namespace Solvonix.Core
{
    public class PrescriptionInfoParameter
    {
        public PrescriptionInfoParameter()
        {
            
        }
    }
}
