/*
 * Carries a pet id and a subcategory id, which can be parsed from a single "pet|subcategory"
 * string.
 */
using System;

namespace Solvonix.Core
{
    public class CompleteCareParameter
    {
        public CompleteCareParameter()
        {
        }

        public CompleteCareParameter(string parameterString)
        {
            // Only a string with exactly one bar sets values: "7|12" gives PetId "7" and
            // SubCategoryId "12", while "7|12|3" or "712" leaves both null.
            if (parameterString.Contains("|"))
            {
                var parameterArray = parameterString.Split("|");
                if (parameterArray.Length == 2)
                {
                    this.PetId = parameterArray[0];
                    this.SubCategoryId = parameterArray[1];
                }
            }
        }

        public string PetId { get; set; }

        public string SubCategoryId { get; set; }
    }
}
