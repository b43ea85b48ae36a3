/*
 * Holds a person's name parts under camel-case JSON keys. FullName derives a display string from
 * them and is excluded from serialization.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class Name
    {
        [JsonProperty ( "firstName" )]
        public string FirstName { get; set; }

        [JsonProperty ( "lastName" )]
        public string LastName { get; set; }

        [JsonProperty ( "middleInitial" )]
        public string MiddleInitial { get; set; }

        [JsonProperty ( "title" )]
        public string Title { get; set; }

        [JsonIgnore]
        public string FullName
        {
            // Builds the name as Title, first name, middle initial and last name, each separated
            // by one space. Title and MiddleInitial are skipped when blank. For example, Title
            // "Dr", FirstName "Ann", MiddleInitial "B" and LastName "Lee" give "Dr Ann B Lee".
            get
            {
                // Returns null only when both FirstName and LastName are null, even if Title is
                // set. A null first or last name adds no text, since C# string concatenation
                // treats null as empty.
                if ( FirstName != null || LastName != null )
                {
                    string fullName = "";
                    if ( !string.IsNullOrWhiteSpace ( Title ) )
                        fullName += $"{Title} ";

                    fullName += FirstName;

                    if ( !string.IsNullOrWhiteSpace ( MiddleInitial ) )
                        fullName += $" {MiddleInitial}";

                    fullName += $" {LastName}";

                    return fullName;
                }

                return null;
            }
        }

    }
}
