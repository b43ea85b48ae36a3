using System.Collections.Generic;

namespace Solvonix.Core
{
    /// <summary>
    /// Query-string values of a SAL request (name → value), e.g. zip_code, page and limit of a clinic
    /// search.
    /// </summary>
    public class QueryParameters : Dictionary<string, object>
    {
    }
}
