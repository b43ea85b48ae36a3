using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Models.Auth
{
    public class User : ICachedEntity
    {
        /// <summary>Kept in the local cache under one fixed key.</summary>
        public string CacheKey => "_UserDataId";

        public DateTime DateLastCached { get; set; }

        public string UserMasterId { get; set; }

        public LoyaltyCard LoyaltyCard { get; set; }

        public string Email { get; set; }

        public Name Name { get; set; }

        public List<Address> ListOfShippingAddresses { get; set; }
    }
}
