using System;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.CompleteCare
{
    /// <summary>
    /// The member's complete care data, kept in the local cache under one fixed key; none of its
    /// other members is read here.
    /// </summary>
    public class CompleteCareResponse : ICachedEntity
    {
        public string CacheKey => "CompleteCareData";

        public DateTime DateLastCached { get; set; }
    }
}
