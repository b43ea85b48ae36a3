using System;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.Data
{
    public class ShopLandingData : ICachedEntity
    {
        /// <summary>Kept in the local cache under one fixed key.</summary>
        public string CacheKey => "ShopLandingPageDataKey";

        public DateTime DateLastCached { get; set; }
    }
}
