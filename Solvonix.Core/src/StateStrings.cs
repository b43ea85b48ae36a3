using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core
{
    /// <summary>
    /// US states by name with their postal abbreviation: the state picker shows the names and
    /// stores the abbreviation.
    /// </summary>
    public static class StateStrings
    {
        /// <summary>
        /// Keys are full names and values the two-letter abbreviations; with the District of
        /// Columbia there are 51 entries. Both lookups below ignore case.
        /// </summary>
        public static readonly Dictionary<string, string> States = new Dictionary<string, string>
        {
            { "Alabama", "AL" }, { "Alaska", "AK" }, { "Arizona", "AZ" }, { "Arkansas", "AR" },
            { "California", "CA" }, { "Colorado", "CO" }, { "Connecticut", "CT" }, { "Delaware", "DE" },
            { "District of Columbia", "DC" }, { "Florida", "FL" }, { "Georgia", "GA" }, { "Hawaii", "HI" },
            { "Idaho", "ID" }, { "Illinois", "IL" }, { "Indiana", "IN" }, { "Iowa", "IA" },
            { "Kansas", "KS" }, { "Kentucky", "KY" }, { "Louisiana", "LA" }, { "Maine", "ME" },
            { "Maryland", "MD" }, { "Massachusetts", "MA" }, { "Michigan", "MI" }, { "Minnesota", "MN" },
            { "Mississippi", "MS" }, { "Missouri", "MO" }, { "Montana", "MT" }, { "Nebraska", "NE" },
            { "Nevada", "NV" }, { "New Hampshire", "NH" }, { "New Jersey", "NJ" }, { "New Mexico", "NM" },
            { "New York", "NY" }, { "North Carolina", "NC" }, { "North Dakota", "ND" }, { "Ohio", "OH" },
            { "Oklahoma", "OK" }, { "Oregon", "OR" }, { "Pennsylvania", "PA" }, { "Rhode Island", "RI" },
            { "South Carolina", "SC" }, { "South Dakota", "SD" }, { "Tennessee", "TN" }, { "Texas", "TX" },
            { "Utah", "UT" }, { "Vermont", "VT" }, { "Virginia", "VA" }, { "Washington", "WA" },
            { "West Virginia", "WV" }, { "Wisconsin", "WI" }, { "Wyoming", "WY" }
        };

        /// <summary>
        /// "Texas" or "tx" gives "TX"; a value that is neither a state name nor an abbreviation is
        /// returned as it is.
        /// </summary>
        public static string GetStateAbbreviation(string state)
        {
            // Null, empty or whitespace-only input comes back unchanged, not trimmed.
            if (string.IsNullOrWhiteSpace(state))
            {
                return state;
            }

            var trimmed = state.Trim();
            var byName = States.FirstOrDefault(s => string.Equals(s.Key, trimmed, StringComparison.OrdinalIgnoreCase));
            // With no matching name, FirstOrDefault yields a default pair whose Value is null, so
            // a null Value means "not a name".
            if (byName.Value != null)
            {
                return byName.Value;
            }

            var byAbbreviation = States.Values.FirstOrDefault(a => string.Equals(a, trimmed, StringComparison.OrdinalIgnoreCase));
            // When nothing matches, the untrimmed input is returned, spaces included.
            return byAbbreviation ?? state;
        }
    }
}
