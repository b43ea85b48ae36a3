/*
 * Data object whose two strings serialize with Json.NET under the short keys fn and bv.
 */
namespace Solvonix.DataObjects
{
    public class Filter
    {
        [Newtonsoft.Json.JsonProperty("fn")]
        public string Fn { get; set; }
        [Newtonsoft.Json.JsonProperty("bv")]
        public string Bv { get; set; }
    }
}
