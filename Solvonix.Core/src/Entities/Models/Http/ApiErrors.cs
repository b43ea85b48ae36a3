using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Http
{
    /// <summary>The error body of a failed API call.</summary>
    public class ApiErrors
    {
        public List<ApiError> Errors { get; set; }
    }

    public class ApiError
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
