/*
 * Exposes a tracking tag and a settable map of extra string parameters that go with it.
 */
using System.Collections.Generic;

namespace Solvonix.Core
{
    public interface ITrackable
    {
        string TrackingTag { get; }

        Dictionary<string, string> AdditionalParams { get; set; }
    }
}
