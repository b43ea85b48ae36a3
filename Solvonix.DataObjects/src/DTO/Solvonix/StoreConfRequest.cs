/*
 * Carries the list of store configuration keys sent in a request.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects.DTO.Solvonix
{
    public class StoreConfRequest
    {
        public IList<string> StoreconfKeys { get; set; }
    }
}
