/*
 * Holds the parts of a person's name and builds FullName from them; Json.NET ignores FullName.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class Name
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleInitial { get; set; }
        public string Title { get; set; }
        [JsonIgnore]
        public string FullName
        {
            get
            {
                // Returns null only when both the first and the last name are null. Empty strings
                // still produce a result.
                if(FirstName == null && LastName == null)
                {
                    return null;
                }
                // Example: Title "Dr", FirstName "Ann", MiddleInitial "B", LastName "Lee" gives
                // "Dr Ann B Lee". With a null FirstName and LastName "Lee" the result is " Lee",
                // with a leading space.
                string full = "";
                if (!string.IsNullOrWhiteSpace(Title))
                {
                    full += Title + " ";
                }
                full += FirstName;
                if (!string.IsNullOrWhiteSpace(MiddleInitial))
                {
                    full += " " + MiddleInitial;
                }
                full += " " + LastName;
                return full;
            }
        }
    }
}
