using System;
using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Extensions
{
    /// <summary>
    /// Pet types looked up by id in the static pet-type list, and the weight ranges offered for
    /// dogs and cats.
    /// </summary>
    public static class StaticDataObjectExtensions
    {
        /// <summary>
        /// Each Id is the lower bound of its range in pounds, as an exact integer string, since it
        /// is stored as the pet's WeightInLbs.
        /// </summary>
        public static List<StaticDataObject> DogWeightOptions => new List<StaticDataObject>
        {
            new StaticDataObject { Text = "Extra Small (0-10 LBS)", Id = "0" },
            new StaticDataObject { Text = "Small (11-25 LBS)", Id = "11" },
            new StaticDataObject { Text = "Medium (26-50 LBS)", Id = "26" },
            new StaticDataObject { Text = "Large (51-80 LBS)", Id = "51" },
            new StaticDataObject { Text = "Extra Large (81+ LBS)", Id = "81" },
        };

        public static List<StaticDataObject> CatWeightOptions => new List<StaticDataObject>
        {
            new StaticDataObject { Text = "Extra Small (0-5 LBS)", Id = "0" },
            new StaticDataObject { Text = "Small (6-10 LBS)", Id = "6" },
            new StaticDataObject { Text = "Medium (11-15 LBS)", Id = "11" },
            new StaticDataObject { Text = "Large (16-19 LBS)", Id = "16" },
            new StaticDataObject { Text = "Extra Large (20+ LBS)", Id = "20" },
        };

        /// <summary>
        /// True when the type with this id is named "Dog" (any case); an unknown id gives false.
        /// </summary>
        public static bool IsDog(this List<StaticDataObject> petTypes, string typeId) => IsType(petTypes, typeId, "dog");

        public static bool IsDogOrCat(this List<StaticDataObject> petTypes, string typeId) => IsDog(petTypes, typeId) || IsType(petTypes, typeId, "cat");

        private static bool IsType(List<StaticDataObject> petTypes, string typeId, string name) =>
            string.Equals(petTypes?.FirstOrDefault(t => t.Id == typeId)?.Text, name, StringComparison.OrdinalIgnoreCase);
    }
}
