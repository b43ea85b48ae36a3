/*
 * Gives Settings.UniqueAnalyticsIdentifier a fresh random GUID the first time it is empty. Later
 * calls leave it unchanged.
 */
using System;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class UpdateAnalyticsIdService : IUpdateAnalyticsIdService
    {
        public UpdateAnalyticsIdService()
        {
        }

        public void UpdateAnalyticsId(string id)
        {
            if (Settings.UniqueAnalyticsIdentifier == Guid.Empty)
            {
                Settings.UniqueAnalyticsIdentifier = Guid.NewGuid();
            }
        }
    }
}
