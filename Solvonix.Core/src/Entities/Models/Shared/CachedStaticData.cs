using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.Shared
{
    /// <summary>
    /// One static data list as it is kept in the local cache, under the key of that list, with
    /// the time it was cached.
    /// </summary>
    public class CachedStaticData : ICachedEntity
    {
        public string CacheKey { get; set; }

        public DateTime DateLastCached { get; set; }

        public List<StaticDataObject> StaticData { get; set; }
    }
}
