/*
 * Single flag result telling whether the shown terms were accepted.
 */
namespace Solvonix.Core
{
    public class WagServicesLegalResult
    {
        public bool DidAccept { get; set; }
    }
}
