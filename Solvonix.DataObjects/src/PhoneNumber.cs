/*
 * Phone number whose Number text is read and written through JsonPhoneNumberConverter, plus a
 * curbside extension.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects;

public class PhoneNumber
{
    [JsonConverter(typeof(JsonPhoneNumberConverter))]
    public string Number { get; set; }

    public string CurbsideExtension { get; set; }
}
