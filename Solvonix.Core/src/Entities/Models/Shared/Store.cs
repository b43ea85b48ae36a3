using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Enums.Shared;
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

        public StoreType StoreType { get; set; }

        public decimal Distance { get; set; }

        public bool CurbsideEnabled { get; set; }

        /// <summary>The product's availability at the store in a pickup search, e.g. "available".</summary>
        public string Availability { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>Null until the app marks it; true for the shopper's own store.</summary>
        public bool? IsMyStore { get; set; }

        public bool OnlineGroomingEnabled { get; set; }

        public List<StoreHours> StoreHours { get; set; }

        public List<StoreHours> GroomingSalonHours { get; set; }

        public List<Properties> Services { get; set; }
    }
}
