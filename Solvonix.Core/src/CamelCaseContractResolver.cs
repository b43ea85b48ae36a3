/*
 * Produces camelCase JSON property names, except that a member's JsonProperty attribute name is
 * applied as written.
 */
using System.Reflection;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Solvonix.Core
{
    public class CamelCaseContractResolver : CamelCasePropertyNamesContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            // The true argument also finds attributes inherited from base class members.
            var attributes = member.GetCustomAttributes(typeof(JsonPropertyAttribute), true);

            if (attributes.Any())
            {
                var jsonPropertyAttribute = attributes.First() as JsonPropertyAttribute;

                // An attribute without a name, such as [JsonProperty(Required = Required.Always)],
                // keeps the camelCase name. [JsonProperty("Zip_Code")] keeps "Zip_Code" unchanged.
                if (jsonPropertyAttribute?.PropertyName is object) property.PropertyName = jsonPropertyAttribute.PropertyName;
            }

            return property;
        }
    }
}
