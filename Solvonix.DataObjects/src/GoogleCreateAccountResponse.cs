/*
 * Response data object holding PalsID, UserID and AddressID strings.
 */
using Solvonix.DataObjects.DTO.Solvonix;

namespace Solvonix.DataObjects
{
    public class GoogleCreateAccountResponse
    {
        public string PalsID { get; set; }
        public string UserID { get; set; }
        public string AddressID { get; set; }
    }
}
