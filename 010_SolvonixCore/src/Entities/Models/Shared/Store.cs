using System;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class Store : ICachedEntity
    {
        /// <summary>Kept in the local cache under one fixed key.</summary>
        public string CacheKey => "MyStoreKey";

        public DateTime DateLastCached { get; set; }

        public string TypeTitle { get; set; }

        public Address Address { get; set; }

        public string StoreHoursTextPart1 { get; set; }

        public string StoreHoursTextPart2 { get; set; }

        public int Id { get; set; }

        public string Title { get; set; }
    }
}
